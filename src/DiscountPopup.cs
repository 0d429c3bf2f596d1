/*
 * Registers itself as Instance on Awake; Open writes a title and message into its texts, then
 * shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopup : MonoBehaviour {

	public static DiscountPopup Instance;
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
