/*
 * On each click of this object's Button, plays the shared button sound if Voice.GetVoice() is true
 * and type is Nomal.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundEffect : MonoBehaviour {

	public enum ButtonType {
		Nomal
	};
	public ButtonType type;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(delegate {
			if (!Voice.GetVoice())
				return;

			if ( type == ButtonType.Nomal )
				Common.PlaySoundEffect("Common:sound_button");
		});
	}
}
