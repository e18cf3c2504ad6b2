/*
 * Builds the room-purchase list once in Awake: the first MissionTemplate fills the existing Div
 * row, and each further template fills a copy of Div parented under List.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public class UIAddRoomSubPanel : UIElement
	{
		[SerializeField] private Sprite[] icons;
		[SerializeField]  public  RectTransform  List;
		[SerializeField]  public  DivClone  Div;

		
		
		private void Awake()
		{
			var templates = MissionTemplate.Lis();
			var count     = templates.Count;
			// Icons are offset by one, so template i uses icons[i+1]. With 3 templates, icons[1]
			// to icons[3] are used.
			Div.InitData(templates[0],icons[1]);
			for (int i = 1; i < count; i++)
			{
				var gameObject = Instantiate(Div.gameObject);
				
				if (gameObject != null)
				{
					var component = gameObject.transform;
					component.SetParent(List);
					component.localScale = Vector3.one;
					var divClone = gameObject.GetComponent<DivClone>();
					
					divClone.InitData(templates[i],icons[i+1]);
				}
			}
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName
		{
			get { return "UIAddRoomSubPanel"; }
		} 
		
		public void Clear()
		{
			List = null;
			Div  = null;
		}
	}
}
