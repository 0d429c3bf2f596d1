using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Music plays when the key is 0 and its clip is cleared when it is 1, as in Settings; both
/// classes read the same PlayerPrefs keys.
/// </summary>
public class SettingsScript : MonoBehaviour {
	
	public Image MusicBtn;
	public Image SoundBtn;
	
	public bool SoundBool;
	public bool MusicBool;
	
	public GameObject SoundObj;
	
	public AudioClip BgSound;
	
	void Start () {
		SoundBool = true;
		MusicBool = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape leaves to the scene named Menu from any state.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene("Menu");
		}
		
		if (PlayerPrefs.GetInt ("SoundBool") == 1) {
			// Each toggle moves its image between two fixed x positions, and y stays at -173.
			SoundBtn.transform.localPosition = new Vector3 (-198.0f, -173.0f, 0.0f);
		}
		
		if (PlayerPrefs.GetInt ("SoundBool") == 0) {
			SoundBtn.transform.localPosition = new Vector3 (-138.4f, -173.0f, 0.0f);
		}
		
		if (PlayerPrefs.GetInt ("MusicBool") == 0) {
			MusicBtn.transform.localPosition = new Vector3 (187.7f, -173.0f, 0.0f);
			
		}
		
		
		if (PlayerPrefs.GetInt ("MusicBool") == 1) {
			// The clip is cleared every frame while music is off, so nothing plays until the
			// button assigns BgSound again.
			SoundObj.gameObject.GetComponent<AudioSource>().clip = null;
			MusicBtn.transform.localPosition = new Vector3 (245.7f, -173.0f, 0.0f);
		}
		
	}
		
	public void SettingsButtonAction(string Button) {
		if (Button == "MusicBtn") {

			// Read before the toggle below changes the key, so the click plays only when switching
			// music back on, from 1 to 0.
			if (PlayerPrefs.GetInt ("MusicBool") == 1) {
				SoundController.Static.PlayClickSound ();
			}

			// Clearing MusicBool here keeps the next branch from undoing this toggle in the same
			// click. It is restored after 0.5 s.
			if (PlayerPrefs.GetInt ("MusicBool") == 1 && MusicBool) {
				SoundObj.gameObject.GetComponent<AudioSource>().clip = BgSound;
				SoundObj.gameObject.GetComponent<AudioSource>().Play();
				Debug.Log ("On");
				PlayerPrefs.SetInt ("MusicBool", 0);
				MusicBool = false;
				Invoke ("MakeMusicTrue", 0.5f);
				MusicBtn.transform.localPosition = new Vector3 (187.7f, -173.0f, 0.0f);
			}
			
			if (PlayerPrefs.GetInt ("MusicBool") == 0 && MusicBool) {
				Debug.Log ("Off");
				PlayerPrefs.SetInt("MusicBool", 1);
				MusicBool = false;
				Invoke ("MakeMusicTrue", 0.5f);
				MusicBtn.transform.localPosition = new Vector3 (245.7f, -173.0f, 0.0f);
			}
		}
		
		if (Button == "SoundBtn") {

			// The click plays while sound is on, before the toggle below changes the key.
			if (PlayerPrefs.GetInt ("SoundBool") == 0) {
				SoundController.Static.PlayClickSound ();
			}

			if (PlayerPrefs.GetInt ("SoundBool") == 0 && SoundBool) {
				Debug.Log ("Off");
				PlayerPrefs.SetInt ("SoundBool", 1);
				SoundBool = false;
				Invoke ("MakeSoundTrue", 0.5f);
				SoundBtn.transform.localPosition = new Vector3 (-198.0f, -173.0f, 0.0f);
			}
			
			if (PlayerPrefs.GetInt ("SoundBool") == 1 && SoundBool) {
				Debug.Log ("On");
				PlayerPrefs.SetInt("SoundBool", 0);
				SoundBool = false;
				Invoke ("MakeSoundTrue", 0.5f);
				SoundBtn.transform.localPosition = new Vector3 (-138.4f, -173.0f, 0.0f);
			}
		}

		if (Button == "BackBtn") {
			if (PlayerPrefs.GetInt ("SoundBool") == 0) {
				SoundController.Static.PlayClickSound ();
			}
			SceneManager.LoadScene("Menu");
		}
		
	}
	
	private void MakeMusicTrue() {
		MusicBool = true;
	}
	
	private void MakeSoundTrue() {
		SoundBool = true;
	}
}
