/*
 * Keeps one persistent CrossPromoObj component, created by Init, whose Start builds the feed-list
 * implementation that Show, Hide and IsReady forward to. Until Start has run, IsReady returns
 * false and Show and Hide do nothing. Only the feed-list path acts: it turns a normalized anchor
 * point into pixel offsets and passes them through WJUtils.CallAction_Void with action code 7000,
 * or 7001 to hide.
 */
using UnityEngine;
using System;

public class CrossPromoView : MonoBehaviour {

	private abstract class CrossPromoInterface {
		public abstract void Show(float x, float y, float width, float height, float rotation );
		public abstract void Hide();
		public abstract void ShowFeedList(float x, float y, float width, float height, string titleFontColor);
		public abstract void HideFeedList();
		public abstract bool IsReady();
	}

	private class CrossPromoViewToutiao : CrossPromoInterface {
		public CrossPromoViewToutiao() {
			Debug.Log("Toutiao FeedList View Start.");
		}

		public override bool IsReady() {
			return true;
		}

		public override void Hide() {
		}

		public override void Show(float x, float y, float width, float height, float rotation ) {
		}

		public override void ShowFeedList(float x, float y, float width, float height, string titleFontColor) {
			// x and y are fractions of the screen and mark the view's center, while width and
			// height are pixels; y is flipped so the offset counts from the top. Example: a
			// 1080x1920 screen, x 0.5, y 0.25 and a 600x200 view give 540-300=240 and
			// 1440-100=1340.
			float screenX = Screen.width * x - width / 2;
			float screenY = Screen.height * (1 - y) - height / 2;

			//Convert to Toutiao config
			string config = Convert.ToInt32(screenX).ToString() + "," +
				Convert.ToInt32(screenY).ToString() + "," +
				Convert.ToInt32(width).ToString() + "," +
				Convert.ToInt32(height).ToString();

			// That example yields "240,1340,600,200", with the color added as a fifth field only
			// when it is non-empty; Convert.ToInt32 rounds each value to the nearest integer.
			if (titleFontColor.Length > 0) {
				config = config + "," + titleFontColor;
			}

			WJUtils.CallAction_Void(ACTION_SHOW_FEEDLIST, config);
		}

		public override void HideFeedList() {
			WJUtils.CallAction_Void(ACTION_HIDE_FEEDLIST, string.Empty);
		}
	}
	
	private static readonly int ACTION_SHOW_FEEDLIST = 7000;
	private static readonly int ACTION_HIDE_FEEDLIST = 7001;

	public static CrossPromoView _instance = null;

	private CrossPromoInterface _crossPromoImpl;

	public static void Init() {
		// Unity's object test is false for a destroyed component, so Init creates a new holder in
		// that case; otherwise repeated calls do nothing.
		if (_instance)
			return;
		
		_instance = new GameObject("CrossPromoObj").AddComponent<CrossPromoView>();
		DontDestroyOnLoad(_instance.gameObject);
	}

	// Use this for initialization
	void Start () {
		_crossPromoImpl = new CrossPromoViewToutiao();
	}

	// Update is called once per frame
	void Update () {
	}

	public bool IsReady() {
		if ( _crossPromoImpl == null)
			return false;
		return _crossPromoImpl.IsReady();
	}

	public void Show(float x, float y, float width, float height, float rotation, bool feedList = false, string titleFontColor = "") {
		if ( _crossPromoImpl == null )
			return;
		if (feedList) {
			_crossPromoImpl.ShowFeedList (x, y, width, height, titleFontColor);
		} else {
			_crossPromoImpl.Show (x, y, width, height, rotation);
		}
	}

	public void Hide(bool feedList = false) {
		if ( _crossPromoImpl == null )
			return;
		if (feedList) {
			_crossPromoImpl.HideFeedList ();
		} else {
			_crossPromoImpl.Hide ();
		}
	}
}
