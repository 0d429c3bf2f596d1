/*
 * Runs a settings screen's music and sound toggles, storing each in PlayerPrefs as an int where 0
 * means on and 1 means off. Update redraws the on and off icons from those keys every frame.
 * ButtonActions flips a key, swaps its icons and, for music, stops or restarts the background
 * track. A half-second Invoke re-enables the matching bool, which blocks a second flip. Back and
 * Home play a click and load MenuNew half a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
	
	public bool SoundBool;
	public bool MusicBool;
	
	public GameObject MusicOn;
	public GameObject MusicOff;
	public GameObject SoundOn;
	public GameObject SoundOff;

    public AudioClip BgSound;
    public GameObject BgImage;
    public GameObject HomeBtn;
    public GameObject BackBtn;
		
	void Start () {
		SoundBool = true;
		MusicBool = true;
		
		SoundController.Static.PlayBg ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (PlayerPrefs.GetInt ("SoundBool") == 1) {
			SoundOff.gameObject.SetActive (true);
			SoundOn.gameObject.SetActive (false);
		}
		
		// A missing key reads as 0 here and in the check above, so on first run the screen shows
		// sound as on.
		if (PlayerPrefs.GetInt ("SoundBool", 0) == 0) {
			SoundOff.gameObject.SetActive (false);
			SoundOn.gameObject.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("MusicBool") == 1) {
			MusicOff.gameObject.SetActive (true);
			MusicOn.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("MusicBool", 0) == 0) {
			MusicOff.gameObject.SetActive (false);
			MusicOn.gameObject.SetActive (true);
		}
		
	}
		
	public void ButtonActions(string ClickedBtn) {
		
		if(ClickedBtn == "MusicBtn") {
			Debug.Log("Music");
			if (PlayerPrefs.GetInt ("MusicBool") == 0 && MusicBool) {
				Debug.Log ("off");
				PlayerPrefs.SetInt ("MusicBool", 1);
				// The key now reads 1, so clearing MusicBool makes the next if fail; without this
				// step, one click would turn music off and then straight back on.
				MusicBool = false;
				// MakeMusicTrue re-enables the toggle after 0.5 s, so further clicks within that
				// window are ignored.
				Invoke ("MakeMusicTrue", 0.5f);

				MusicOff.gameObject.SetActive (true);
				MusicOn.gameObject.SetActive (false);

                SoundController.Static.Stopsound ();

			}
			
			if (PlayerPrefs.GetInt ("MusicBool") == 1 && MusicBool) {
				Debug.Log ("on");
				PlayerPrefs.SetInt("MusicBool", 0);
				MusicBool = false;
				Invoke ("MakeMusicTrue", 0.5f);

				MusicOff.gameObject.SetActive (false);
				MusicOn.gameObject.SetActive (true);

				SoundController.Static.PlayBg();

            }
		}
		
		if(ClickedBtn == "SoundBtn") {
			Debug.Log("Sound");
			
			if (PlayerPrefs.GetInt ("SoundBool") == 0 && SoundBool) {
				Debug.Log ("Off");
				PlayerPrefs.SetInt("SoundBool", 1);
				// This is the same guard as for music: without it, the following if would switch
				// sound straight back on in the same click.
				SoundBool = false;
				Invoke ("MakeSoundTrue", 0.5f);

				SoundOff.gameObject.SetActive (true);
				SoundOn.gameObject.SetActive (false);
			}
			
			if(PlayerPrefs.GetInt("SoundBool") == 1 && SoundBool) {
				Debug.Log("On");
				PlayerPrefs.SetInt("SoundBool", 0);
				SoundBool = false;
				Invoke ("MakeSoundTrue", 0.5f);

				SoundOff.gameObject.SetActive (false);
				SoundOn.gameObject.SetActive (true);
			}
		}
		
		if(ClickedBtn == "Back") {
			// The scene loads 0.5 s later, after the click sound below has already started.
			Invoke("BackBtnAction", 0.5f);
            SoundController.Static.PlayClickSound();
		}

        if (ClickedBtn == "Home")
        {
            Invoke("HomeBtnAction", 0.5f);
            SoundController.Static.PlayClickSound();
        }

    }

	private void BackBtnAction() {
		SceneManager.LoadScene ("MenuNew");
	}

    public void OnStoreBtnClicked()
    {
        SceneManager.LoadScene("Store");
    }

    private void HomeBtnAction()
    {
        SceneManager.LoadScene("MenuNew");
    }

    private void MakeMusicTrue() {
		MusicBool = true;
	}
	
	private void MakeSoundTrue() {
		SoundBool = true;
	}
}
