/*
 * Registers itself as Instance on Awake; ShowMenuAd puts a texture in its raw image, then shows
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdPopup : MonoBehaviour {

	public static MenuAdPopup Instance;
	public GameObject popup;
	public RawImage adImage;

	void Awake () {
		Instance = this;
	}

	public void ShowMenuAd (Texture2D tex) {
		adImage.texture = tex;
		popup.SetActive (true);
	}
}
