// Stand-in for the QFramework UI kit's UIMgr and its UI root (the real kit is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
	/// <summary>
	/// Opens panels from Resources/UI/Panels/&lt;class name&gt; under a UI root ("UIRoot", kept across scenes) that holds
	/// an orthographic camera and one child per UILevel. At most one panel of each class is open.
	/// </summary>
	public static class UIMgr
	{
		private static readonly Dictionary<Type, UIPanel> s_open = new Dictionary<Type, UIPanel>();
		private static Transform s_root;
		private static Camera s_camera;

		static UIMgr()
		{
			UnityEngine.Player.OnReset += () =>
			{
				s_open.Clear();
				s_root = null;
				s_camera = null;
			};
		}

		/// <summary>The UI root (made on first use).</summary>
		public static Transform Root
		{
			get
			{
				EnsureRoot();
				return s_root;
			}
		}

		/// <summary>The UI root's orthographic camera: screen pixels map to the root's plane, screen centre at its origin.</summary>
		public static Camera Camera
		{
			get
			{
				EnsureRoot();
				return s_camera;
			}
		}

		public static T OpenPanel<T>(IUIData uiData = null) where T : UIPanel
		{
			return OpenPanel<T>(UILevel.Common, uiData);
		}

		public static T OpenPanel<T>(UILevel level, IUIData uiData = null) where T : UIPanel
		{
			var open = GetPanel<T>();
			if (open != null)
			{
				open.Open(uiData);
				return open;
			}

			string name = typeof(T).Name;
			var view = Resources.Load<GameObject>("UI/Panels/" + name);
			if (view == null)
			{
				Debug.LogError("UIMgr: no view UI/Panels/" + name);
				return null;
			}
			var go = UnityEngine.Object.Instantiate(view, Root.Find(level.ToString()));
			go.name = name;
			var panel = go.GetComponent<T>();
			if (panel == null)
			{
				Debug.LogError("UIMgr: view UI/Panels/" + name + " has no " + name + " component");
				UnityEngine.Object.Destroy(go);
				return null;
			}
			s_open[typeof(T)] = panel;
			panel.RunFirstOpen(uiData);
			return panel;
		}

		public static void ClosePanel<T>() where T : UIPanel
		{
			var panel = GetPanel<T>();
			if (panel != null) panel.CloseSelf();
		}

		/// <summary>The open panel of class T, or null.</summary>
		public static T GetPanel<T>() where T : UIPanel
		{
			if (s_open.TryGetValue(typeof(T), out var panel) && panel != null) return (T)panel;
			s_open.Remove(typeof(T));
			return null;
		}

		internal static void Forget(UIPanel panel)
		{
			if (s_open.TryGetValue(panel.GetType(), out var cur) && ReferenceEquals(cur, panel))
			{
				s_open.Remove(panel.GetType());
			}
		}

		private static void EnsureRoot()
		{
			if (s_root != null) return;
			s_open.Clear();
			var root = new GameObject("UIRoot");
			UnityEngine.Object.DontDestroyOnLoad(root);
			s_root = root.transform;

			var camGo = new GameObject("UICamera");
			camGo.transform.SetParent(s_root);
			camGo.transform.localPosition = new Vector3(0f, 0f, -100f);
			s_camera = camGo.AddComponent<Camera>();
			s_camera.orthographic = true;
			s_camera.orthographicSize = Screen.height / 2f;

			foreach (UILevel level in Enum.GetValues(typeof(UILevel)))
			{
				var child = new GameObject(level.ToString());
				child.transform.SetParent(s_root);
			}
		}
	}
}
