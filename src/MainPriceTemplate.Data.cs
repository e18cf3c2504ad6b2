using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Rows "1001".."1500" (price levels 1..500), built in a loop: coins per visitor and the cost
/// of the next level for each room.
/// </summary>
public partial class MainPriceTemplate
{
    public static Dictionary<string, MainPriceTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            // Coins per visitor at level 1 for rooms 1..5 (reception, wash, beauty, leisure, SPA).
            double[] basePrice = new double[] { 4, 6, 20, 60, 150 };
            // Whole coins below 1000, else three significant digits (every value up to 1e9 is then
            // an exact float).
            Func<double, double> unit = v => Math.Pow(10, Math.Floor(Math.Log10(v)) - 2);
            Func<double, float> plain = v => v < 1000 ? (float)Math.Round(v)
                : (float)(Math.Round(v / unit(v)) * unit(v));
            for (int level = 1; level <= 500; level++)
            {
                // Growth = level x 1.01^(level-1): linear, 1% compounding (about 72000 at 500).
                double grow = level * Math.Pow(1.01, level - 1);
                // Visitors whose price pays the next level: 2.5 at level 1, about 65 at 500.
                double visitors = 2.5 * (1 + (level - 1) / 20.0);
                float[] price = new float[5];
                float[] godlen = new float[5];
                for (int r = 0; r < 5; r++)
                {
                    // Price = base x growth.
                    price[r] = plain(basePrice[r] * grow);
                    // Cost of the next level = unrounded price x visitors.
                    godlen[r] = plain(basePrice[r] * grow * visitors);
                }
                MainPriceTemplate row = new MainPriceTemplate();
                row.key = (1000 + level).ToString();
                row.level_min = level;
                row.room01_price = price[0];
                row.room02_price = price[1];
                row.room03_price = price[2];
                row.room04_price = price[3];
                row.room05_price = price[4];
                row.room01_price_godlen = godlen[0];
                row.room02_price_godlen = godlen[1];
                row.room03_price_godlen = godlen[2];
                row.room04_price_godlen = godlen[3];
                row.room05_price_godlen = godlen[4];
                msData.Add(row.key, row);
            }
        }
        return msData;
    }

    public static MainPriceTemplate Tem(params object[] keys)
    {
        Dic();
        // Parts joined with ":" for an exact match; null when missing.
        string keyStr = keys[0].ToString();
        for (int i = 1; i < keys.Length; i++)
        {
            keyStr = keyStr + ":" + keys[i].ToString();
        }
        MainPriceTemplate item;
        if (msData.TryGetValue(keyStr, out item))
        {
            return item;
        }
        return null;
    }

    protected static Dictionary<string, MainPriceTemplate> msData = new Dictionary<string, MainPriceTemplate>();
    protected static bool msIsInit = false;
}
