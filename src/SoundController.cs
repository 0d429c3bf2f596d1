using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController Static;

	// The background music loops on this object's AudioSource; every other clip plays once.
	public AudioClip BgSound;
	public AudioClip ClickSound, LevelSelSound, CharAppearSound, CharDisappearSound;
	public AudioClip LevelCompleteSound, Kidnap1Clip, Star1Sound, Star2Sound, Star3Sound, FinalLcSound;
	public AudioClip WeaponSwingSound, PunchSound, KickSound, CarHitSound, CarExplosionSound;
	public AudioClip HealthCollectedSound, DestEnabledSound, KeyCollectedSound;

	void Awake () {
		// One object for the whole game: it lives on through every scene load.
		Static = this;
		DontDestroyOnLoad (gameObject);
	}

	// "MusicBool" 1 means music off; a missing key reads 0, so music plays on first launch.
	public void PlayBg () {
		if (PlayerPrefs.GetInt ("MusicBool") == 1)
			return;
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = BgSound;
		source.loop = true;
		// Already playing music carries on instead of starting over.
		if (!source.isPlaying)
			source.Play ();
	}

	public void Stopsound () {
		GetComponent<AudioSource> ().Stop ();
	}

	// "SoundBool" 1 means sound off.
	void PlayOnce (AudioClip clip) {
		if (PlayerPrefs.GetInt ("SoundBool") == 1)
			return;
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}

	public void PlayClickSound () { PlayOnce (ClickSound); }
	public void LevelSelBtn () { PlayOnce (LevelSelSound); }
	public void CharAppear () { PlayOnce (CharAppearSound); }
	public void CharDisppear () { PlayOnce (CharDisappearSound); }
	public void LevelComplete () { PlayOnce (LevelCompleteSound); }
	public void Kidnap1Sound () { PlayOnce (Kidnap1Clip); }
	public void PlayStar1 () { PlayOnce (Star1Sound); }
	public void PlayStar2 () { PlayOnce (Star2Sound); }
	public void PlayStar3 () { PlayOnce (Star3Sound); }
	public void PlayFinalLc () { PlayOnce (FinalLcSound); }
	public void WeaponSwig () { PlayOnce (WeaponSwingSound); }
	public void PlayPunchSound () { PlayOnce (PunchSound); }
	public void PlayKickSound () { PlayOnce (KickSound); }
	public void PlayCarHitSound () { PlayOnce (CarHitSound); }
	public void PlayCarExplosionSound () { PlayOnce (CarExplosionSound); }
	public void PlayHealthCollectedSound () { PlayOnce (HealthCollectedSound); }
	public void PlayDestEnabledSound () { PlayOnce (DestEnabledSound); }
	public void PlayKeyollectedSound () { PlayOnce (KeyCollectedSound); }
}
