using UnityEngine;
using UnityEngine.UI;

public class TweenLoop : MonoBehaviour {

	public Color colr;
	public bool needColor;

	void Start () {
		// Pulses the button for as long as it has this component (NewUI stops the iTween when it removes it).
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 0.5f, "looptype", "pingPong"));
		Image image = GetComponent<Image> ();
		if (needColor && image != null)
			image.color = colr;
	}
}
