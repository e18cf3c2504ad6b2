// Stand-in for UnityEngine.U2D.SpriteAtlas and TMPro.TextMeshPro (the Unity engine and TextMesh Pro are not
// available here). An atlas is a list of sprite names; its sprites are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

		internal SpriteAtlas(string name, IEnumerable<string> spriteNames)
		{
			this.name = name;
			foreach (string n in spriteNames)
				m_Sprites[n] = null;
		}

		/// <summary>A blank Sprite of that name (the same one each time), or null when the atlas lacks it.</summary>
		public Sprite GetSprite(string name)
		{
			if (name == null || !m_Sprites.TryGetValue(name, out Sprite sprite)) return null;
			if (sprite == null)
				m_Sprites[name] = sprite = new Sprite { name = name };
			return sprite;
		}
	}
}

namespace TMPro
{
	public class TextMeshPro : UnityEngine.MonoBehaviour
	{
		public string text = "";
	}
}
