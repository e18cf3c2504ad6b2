// Stand-in for UnityEngine.UI graphics (Graphic, Image, RawImage, Text, BaseMeshEffect, VertexHelper) and
// UnityEngine.UIVertex (the Unity engine is not available here). Art is blank; Text builds a real vertex list.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	[Serializable]
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
	}
}

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		readonly List<UIVertex> m_Vertices = new List<UIVertex>();

		public int currentVertCount => m_Vertices.Count;
		public void Clear() { m_Vertices.Clear(); }
		public void AddVert(UIVertex v) { m_Vertices.Add(v); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Vertices[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { m_Vertices[i] = vertex; }
		internal List<UIVertex> ToList() { return new List<UIVertex>(m_Vertices); }
	}

	/// <summary>Base of everything drawn. Rebuild() makes the vertex list (OnPopulateMesh), then lets every
	/// enabled BaseMeshEffect on the object modify it; the result stays in `vertices`.</summary>
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] Material m_Material;
		public List<UIVertex> vertices = new List<UIVertex>();

		public virtual Color color { get { return m_Color; } set { m_Color = value; Rebuild(); } }
		public virtual Material material { get { return m_Material; } set { m_Material = value; } }

		protected virtual void OnPopulateMesh(VertexHelper vh) { }

		// Effects check IsActive, so the mesh is built again when the object comes into the scene.
		internal override void OnLiveChanged(bool live) { if (live) Rebuild(); }

		public void Rebuild()
		{
			var vh = new VertexHelper();
			OnPopulateMesh(vh);
			foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>())
				if (effect.enabled)
					effect.ModifyMesh(vh);
			vertices = vh.ToList();
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Math.Clamp(value, 0f, 1f); } }
		/// <summary>Placeholder sprites carry no pixel size, so there is nothing to resize to.</summary>
		public void SetNativeSize() { }
	}

	public class RawImage : MaskableGraphic { }

	/// <summary>Lays the text out as one quad (4 vertices) per visible character, left to right, one unit
	/// wide and one high; a newline starts a new line 1.2 units lower.</summary>
	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value ??= "";
				if (value == m_Text) return;
				m_Text = value;
				Rebuild();
			}
		}

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			Color32 c = color;
			float x = 0f, y = 0f;
			foreach (char ch in m_Text)
			{
				if (ch == '\n') { x = 0f; y -= 1.2f; continue; }
				if (!char.IsWhiteSpace(ch))
				{
					vh.AddVert(new UIVertex { position = new Vector3(x, y, 0), color = c });
					vh.AddVert(new UIVertex { position = new Vector3(x, y + 1f, 0), color = c });
					vh.AddVert(new UIVertex { position = new Vector3(x + 1f, y + 1f, 0), color = c });
					vh.AddVert(new UIVertex { position = new Vector3(x + 1f, y, 0), color = c });
				}
				x += 1f;
			}
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
