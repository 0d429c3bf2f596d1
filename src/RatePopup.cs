/*
 * Registers itself as Instance on Awake; Open fills its title and message texts and then makes the
 * popup active.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour {

	public static RatePopup Instance;
	public GameObject popup;
	public Text titleText;
	public Text messageText;

	void Awake () {
		Instance = this;
	}

	public void Open (string title, string message) {
		titleText.text = title;
		messageText.text = message;
		popup.SetActive (true);
	}
}
