// Stand-in for the PlistCS reader (PlistCS.Plist), handed on to the plist-cil package.
using System;
using System.Collections.Generic;
using System.IO;
using Claunia.PropertyList;

namespace PlistCS
{
	/// <summary>Reads XML or binary plists into plain .NET values: List&lt;object&gt;, Dictionary&lt;string, object&gt;,
	/// string, long, double, bool, DateTime, byte[].</summary>
	public static class Plist
	{
		public static object readPlist(string path)
		{
			return Convert(PropertyListParser.Parse(File.ReadAllBytes(path)));
		}

		public static object readPlist(byte[] data)
		{
			return Convert(PropertyListParser.Parse(data));
		}

		private static object Convert(NSObject o)
		{
			switch (o)
			{
				case null:
					return null;
				case NSArray a:
					var list = new List<object>(a.Count);
					foreach (var item in a) list.Add(Convert(item));
					return list;
				case NSDictionary d:
					var dict = new Dictionary<string, object>(d.Count);
					foreach (var kv in d) dict[kv.Key] = Convert(kv.Value);
					return dict;
				case NSString s:
					return s.Content;
				case NSNumber n:
					if (n.isBoolean()) return n.ToBool();
					if (n.isInteger()) return n.ToLong();
					return n.ToDouble();
				case NSDate t:
					return t.Date;
				case NSData b:
					return b.Bytes;
				default:
					throw new FormatException("Unsupported plist element " + o.GetType().Name);
			}
		}
	}
}
