/*
 * Recolors each vertex of the Text mesh by its height, blending from the bottom color to the top
 * color. ModifyMesh copies the vertices out, finds the lowest and highest y, and passes each
 * vertex's height fraction to CenterColor. CenterColor places the half-way blend at center instead
 * of the middle.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 渐变Text，添加在UGUI组件之外
/// </summary>
[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(UnityEngine.UI.Text))]
public class UICustomTextGradient : UnityEngine.UI.BaseMeshEffect
{
    //渐变的顶部颜色
    public Color32 topColor = (Color32)Color.white;
    //渐变的底部颜色
    public Color32 bottomColor = Color.black;
    /// <summary>
    /// 渐变颜色中心点(0,1)
    /// </summary>
    [Range(0f, 1f)]
    public float center = 0.5f;

    public override void ModifyMesh(UnityEngine.UI.VertexHelper vh)
    {
        if (IsActive() == false)
        {
            return;
        }
        int vCount = vh.currentVertCount;
        if (vCount == 0)
            return;


        // Vertices are copied first because the full y range must be known before any color is
        // set.
        List<UIVertex> vertexList = new List<UIVertex>();
        for (int i = 0; i < vCount; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexList.Add(vertex);
        }
        float topY = vertexList[0].position.y;
        float bottomY = vertexList[0].position.y;
        for (int i = 1; i < vCount; i++)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }
        float height = topY - bottomY;

        for (int i = 0; i < vCount; i++)
        {
            UIVertex uiVertex = vertexList[i];
            uiVertex.color = CenterColor(bottomColor, topColor, (uiVertex.position.y - bottomY) / height);

            vh.SetUIVertex(uiVertex, i);
        }
    }
    /// <summary>
    /// 获取渐变色，不均匀分布的渐变色
    /// </summary>
    /// <param name="bc"></param>
    /// <param name="tc"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    private Color32 CenterColor(Color32 bc, Color32 tc, float time)
    {
        // A center of 0 or 1 makes every vertex the bottom or top color.
        if (center == 0f)
        {
            return bc;
        }
        else if (center == 1f)
        {
            return tc;
        }

        Color32 cc = Color32.Lerp(bottomColor, topColor, 0.5f);
        Color32 c = tc;
        // With center 0.25, a fraction of 0.125 gives half-way between bottom and the midpoint
        // color. A fraction of 0.625 gives (0.625 - 0.25) / 0.75 = 0.5, half-way between the
        // midpoint color and top.
        if (time < center)
        {
            c = Color32.Lerp(bottomColor, cc, time / center);
        }
        else
        {
            c = Color32.Lerp(cc, topColor, (time - center) / (1f - center));
        }
        return c;
    }
}
