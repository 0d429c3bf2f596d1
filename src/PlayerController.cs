/*
 * Drives the player fighter in a Unity scene. Start resets a set of PlayerPrefs keys that act as
 * flags shared with other scripts, and AssignAnimator picks the animator controller from the
 * selected character and weapon keys. Update polls keyboard attacks, lift and throw, watches
 * health to start the death and level-fail sequence, and fills the super-power meter held in the
 * "PunchValue" key. The public Kick, Punch, SuperPower, LiftUp and Throw functions repeat the
 * keyboard paths with cooldowns for UI buttons. OnTriggerEnter handles enemy hits, smashed props
 * and cars, pickups and scene triggers. Timed steps use Invoke by method name, so renaming a
 * callback silently stops its timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Fetched in Awake from this GameObject. AssignAnimator later swaps its runtime controller, so
	/// every state name used here must exist in each controller that can be loaded.
	/// </summary>
	public Animator m_Animator;

	/// <summary>
	/// Combo index, turned into state names "Punch0" to "Punch5". It wraps to 0 after Punch5 is
	/// requested.
	/// </summary>
	public int PunchingValue;
	/// <summary>
	/// Combo index for "Kick0" to "Kick3". It wraps to 0 after Kick3 is requested.
	/// </summary>
	public int KickValue;
	/// <summary>
	/// Cooldown gate shared by the button kick, punch and super power. Each of them clears it, and
	/// MakeCanClickKickTrue sets it again.
	/// </summary>
	public bool CanClickKick;
	public GameObject EnemyObj;
	public Animator EnemyAnimator;
	/// <summary>
	/// Clamped to 100 in Update, and at or below 0 it starts the death sequence. A pickup can push
	/// it above 100 for one frame: 90 plus 30 gives 120, and the next Update cuts it to 100.
	/// </summary>
	public float HealthOfThePlayer;
	public bool TempBoolForHit;
	public GameObject LiftObjRef;
	public GameObject LiftObjPos;
	/// <summary>
	/// The object being carried. It is set by a lift and stays non-null until MakeColliderTrue
	/// clears it, and a throw needs it to be set.
	/// </summary>
	public GameObject TempForStoringLiftedObj;
	public GameObject CameraObj;
	public GameObject RightLeg;
	public GameObject LeftLeg;
	public float StaminaOfThePlayer;
	public bool TempForMakingSuperPunch;
	public bool TempForMakingStamina;
	public GameObject LiftObjImg;
	public GameObject ThrowObjImg;
	public Material transMatForLEvel6;
	public Material transMat1ForLEvel6;
	public Material lampOrg;
	/// <summary>
	/// While this is false, MakeSuperPunch adds TimeToIncreasePower to the meter once per second.
	/// </summary>
	public bool CanIncreasePower;
	public int TimeToIncreasePower;
	public bool IsDestructionLevel;
	/// <summary>
	/// One-second cooldown on destruction scoring from contact hits. MakeDestructionTrue sets it
	/// again.
	/// </summary>
	public bool TempBoolForDestruction;
	/// <summary>
	/// Destruction score. MakePlusAmountFalse shows it times 100, so three lamp hits give 30 and
	/// show "$3000".
	/// </summary>
	public int CountForDestrruction;
	public GameObject[] EnemyObjects;
	public GameObject KeyObject;
	public bool Throwlevel;
	public GameObject SuperPowerEffect;
	public GameObject FinalPosObj;
	public GameObject HudObj1;
	public GameObject HudObj2;
	public GameObject HealthObj;
	public GameObject Keyobj;
	public GameObject SuperPowerObj;
	public GameObject Level5TaskObj;
	public GameObject Level5Cam;
	public float TimeToMakeTimeScale;
	public GameObject PlusAmount;
	public GameObject PlusAmount1;
	public Text DestroyedAmount;
	public Text TempText;
	public GameObject TaskObj1;
	public GameObject TaskObj2;
	public GameObject HomeObj;
	public GameObject NewTaskObj;
	public GameObject Level3CarExplosion;
	public bool Level3TempBool;
	public GameObject HudObj;
	public GameObject MapHud;
	public bool TempBoolForLevelFail;
	public bool TempBoolForLevelFail2;
	public bool TempBoolForLevelFail3;
	public bool TempBoolForLevelFail4;
	/// <summary>
	/// Throttles hit sounds so overlapping trigger contacts play one sound per short window.
	/// </summary>
	public bool TempBoolForSound;
	public bool IsIntroLevel;
	
	/// <summary>
	/// Assigned in Start rather than Awake, so it is not yet set while other scripts run their
	/// Awake.
	/// </summary>
	public static PlayerController Instance;
	public GameObject SaveMeObj;
	/// <summary>
	/// Latch that lets the death block in Update run once. SaveMe re-arms it two seconds after a
	/// revive.
	/// </summary>
	public bool LevelFailHealthBool;
	public GameObject ExclamObj;


	/// <summary>
	/// The animator is fetched here so it exists before Start calls AssignAnimator.
	/// </summary>
	void Awake()
	{
		m_Animator = GetComponent<Animator>();
	}



	// Use this for initialization
	void Start()
	{ 
		// Forces character 1 every time the scene starts. AssignAnimator and the punch weapon
		// sound therefore take the character-1 branch.
		PlayerPrefs.SetInt("SelectedChar",1);
		LevelFailHealthBool = true;
		Instance = this;
		TempBoolForSound = true;
		TempBoolForLevelFail = true;
		TempBoolForLevelFail2 = true;
		TempBoolForLevelFail3 = true;
		TempBoolForLevelFail3 = true;
		TempBoolForLevelFail4 = true;
		Level3TempBool = true;
		TempBoolForDestruction = true;
		PunchingValue = 0;
		KickValue = 0;
		CanClickKick = true;
		TempBoolForHit = true;
		// PlayerPrefs persist across scenes and sessions, so these shared flags are reset here and
		// values left from an earlier level do not leak in.
		PlayerPrefs.SetInt("CanAttack", 0);
		PlayerPrefs.SetInt("PlayerAttacking", 0);
		PlayerPrefs.SetInt("LiftedTheObject", 0);
		PlayerPrefs.SetInt("PunchValue", 0);
		PlayerPrefs.SetInt("HaveTheExplosion", 0);
		PlayerPrefs.SetInt("StrengthOfPlayer", 100);
		PlayerPrefs.SetInt("CanShowkey", 0);
		TempForMakingSuperPunch = true;
		TempForMakingStamina = true;
		// Popup flags are reset so each popup can appear again in this scene.
		PlayerPrefs.SetInt("TempForKeyPopup", 0);
		PlayerPrefs.SetInt("TempForSuperPowerPopup", 0);
		PlayerPrefs.SetInt("NoOfHealthBoxexCollected", 0);
		//Load Animator
		AssignAnimator();
	}
	
	/// <summary>
	/// Runs once per scaled second through InvokeRepeating from Update. With TimeToIncreasePower at
	/// 5, the meter climbs from 0 to 100 in 20 calls, which is about 20 seconds of unpaused play.
	/// </summary>
	void MakeSuperPunch()
	{
		if(!CanIncreasePower)
		PlayerPrefs.SetInt("PunchValue", PlayerPrefs.GetInt ("PunchValue") + TimeToIncreasePower );
	}
	void MakeStamina()
	{
	}
	/// <summary>
	/// Shows the explosion, detaches it from its parent and then hides the parent. Detaching first
	/// keeps the explosion visible after the parent object is deactivated.
	/// </summary>
	void CallExplosion()
	{
		if (Level3CarExplosion)
		{
			Level3CarExplosion.gameObject.SetActive(true);
		}

		var tempObj = Level3CarExplosion.gameObject.transform.parent;
		Level3CarExplosion.transform.parent = null;
		tempObj.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (SceneManager.GetActiveScene().name == "Level3")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level4")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level6")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level8")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level10")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level12")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level14")
		{

		}
		if (SceneManager.GetActiveScene().name == "Level16")
		{
		}
		if (SceneManager.GetActiveScene().name == "Level18")
		{
		}
		// Death sequence, guarded by the latch so it fires once rather than every frame while
		// health stays at or below 0.
		if (HealthOfThePlayer <= 0 && LevelFailHealthBool)
		{
			if (HudObj)
			{
				// The joystick input and knob position are zeroed so that hiding the HUD does not
				// leave the character moving on stale input.
				NewTouch.InputVector = Vector3.zero;
				NewTouch.joystickImage.rectTransform.anchoredPosition = Vector3.zero;
				HudObj.gameObject.SetActive(false);
			}
			NewTouch.InputVector = Vector3.zero;
			NewTouch.joystickImage.rectTransform.anchoredPosition = Vector3.zero;
			// DeadValue 1 drives the death animation, and SaveMe sets it to 2 to revive.
			m_Animator.SetInteger("DeadValue", 1);
			// The save-me panel offers a revive; SaveMe() undoes this.
			if (SaveMeObj)
			{
				SaveMeObj.gameObject.SetActive(true);
				StartingCamMove.instance.MainButtonsObj.SetActive(false);
			}
				// The 3.1 second delay lets the death animation play before the LevelFail scene
				// loads.
				Invoke("CallLevelFail",3.1f);
				// Clearing the latch here stops later frames from scheduling more CallLevelFail
				// timers.
				LevelFailHealthBool = false;



		}
		if (HealthOfThePlayer >= 100)
		{
			HealthOfThePlayer = 100;
		}
		// When the meter reaches 0 or less and the latch is set, a once-per-second fill starts.
		// Clearing the latch stops a second InvokeRepeating from stacking on the first.
		if (PlayerPrefs.GetInt("PunchValue") <= 0 && TempForMakingSuperPunch == true)
		{
			InvokeRepeating("MakeSuperPunch", 0, 1);
			TempForMakingSuperPunch = false;
		}
		// At 100 or more the fill stops and the latch is set again. In the "IntroLevel" scene this
		// branch is skipped, so the fill keeps running and the meter keeps climbing past 100.
		if (PlayerPrefs.GetInt("PunchValue") >= 100 && TempForMakingSuperPunch == false)
		{
			if (SceneManager.GetActiveScene().name != "IntroLevel")
			{
				CancelInvoke("MakeSuperPunch");
				TempForMakingSuperPunch = true;
				if (SuperPowerObj)
				 {
					// The super-power popup pauses the game with timeScale 0. Invoke timers are
					// scaled, so they are frozen until NewGameMAnager's Resume restores timeScale.
					if(PlayerPrefs.GetInt("TempForSuperPowerPopup") == 0)
					{
						// Sets the shared CanShowPause flag to 0 before showing the popup, as the
						// health popup also does.
						PlayerPrefs.SetInt("CanShowPause", 0);
						SuperPowerObj.gameObject.SetActive(true);
						Time.timeScale = 0f;
					}

				}
			}
		}


		// Publishes every frame whether the base layer is in "Grounded". Any other state counts as
		// attacking, and that includes hit reactions and lifting.
		if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
		{
			PlayerPrefs.SetInt("PlayerAttacking", 0);
		}
		else
		{
			PlayerPrefs.SetInt("PlayerAttacking", 1);
		}
		// Sampled once per frame for the combo checks below.
		AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
		if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
		{

		}
		// The combo advances only when the current clip is past its halfway point. With
		// PunchingValue at 2, a press at 0.7 of the clip crossfades to Punch3, while a press at
		// 0.3 replays Punch2.
		if (Input.GetKeyDown(KeyCode.Z) && PlayerPrefs.GetInt("CanAttack") == 0)
		{
			if (currentBaseState.normalizedTime > 0.5)
			{
				PunchingValue++;
			}
			m_Animator.CrossFade("Punch" + PunchingValue, 0.25f);
			if (PunchingValue >= 5)
			{
				PunchingValue = 0;
			}
		}
		// Same scheme as the punch, with three kicks. After Kick3 the index wraps to 0, so the
		// next advancing press requests Kick1.
		if (Input.GetKeyDown(KeyCode.X) && PlayerPrefs.GetInt("CanAttack") == 0)
		{
			if (currentBaseState.normalizedTime > 0.5)
			{
				KickValue++;
			}
			m_Animator.CrossFade("Kick" + KickValue, 0.25f);
			if (KickValue >= 3)
			{
				KickValue = 0;
			}
		}
		if (Input.GetKeyDown(KeyCode.C) && PlayerPrefs.GetInt("CanLift") == 1)
		{
			if (PlayerPrefs.GetInt("CanLift") == 1)
			{

				PlayerPrefs.SetInt("LiftedTheObject", 1);
				m_Animator.SetInteger("LiftValue", 1);
				// The target comes from the CheckingWhichObjToLift component on LiftObjRef, which
				// must hold a non-null object with a Rigidbody whenever "CanLift" is 1.
				TempForStoringLiftedObj = LiftObjRef.gameObject.GetComponent <CheckingWhichObjToLift >().LiftableObj;
				// The object is made kinematic and its colliders are turned off so it rides the
				// hand without physics pushing it or colliding with the player.
				TempForStoringLiftedObj.gameObject.GetComponent<Rigidbody>().isKinematic = true;

				if (TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>().enabled = false;
				}
				if (TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				// MoveChar is switched off so the object's own movement stops while it is carried.
				// Nothing in this file switches it back on.
				if (TempForStoringLiftedObj.gameObject.GetComponent<MoveChar>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<MoveChar>().enabled = false;
				}
                // Parenting to LiftObjPos makes the object follow the carry point.
                LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.parent = LiftObjPos.transform;




            }
			// After 1.4 seconds, Test switches the animator to the carry pose.
			Invoke("Test",1.4f);


        }
		// One throw a carry: a press while a release is pending, or before MakeColliderTrue ends the
		// carry, does nothing.
		if (Input.GetKeyDown(KeyCode.V) && TempForStoringLiftedObj && !IsInvoking("MakeLiftedObjThrow") && !IsInvoking("MakeColliderTrue"))
		{
			// LiftValue 2 and TestForLift 2 select the throw, and the carry layer's weight is
			// dropped.
			m_Animator.SetInteger("LiftValue", 2);
			m_Animator.SetLayerWeight(1, 0f);
			m_Animator.SetInteger("TestForLift", 2);

			// The throw releases the object 1.1 seconds later, to line up with the throw clip.
			Invoke("MakeLiftedObjThrow", 1.1f);

			// Car throws raise the shared explosion flag. MakeExplosionFAlse clears it 1.5 seconds
			// after the release.
			if (TempForStoringLiftedObj.gameObject.tag=="CarObj")
            {
				Debug.Log("CanHaveTheExplosionEffect");
				PlayerPrefs.SetInt("HaveTheExplosion", 1);
			}
		}
	}
	/// <summary>
	/// Turns the carry pose on by setting TestForLift to 1 and giving layer 1 full weight.
	/// </summary>
	void Test()
    {
		m_Animator.SetInteger("TestForLift", 1);
		m_Animator.SetLayerWeight(1, 1f);
    }
	/// <summary>
	/// Revive: hides the panel, cancels the pending level-fail load, restores health to 50 and
	/// plays the revive state with DeadValue 2.
	/// </summary>
	public void SaveMe()
    {
		if (SaveMeObj)
		{
			SaveMeObj.gameObject.SetActive(false);
			StartingCamMove.instance.MainButtonsObj.SetActive(true);
		}
		// This must run before the 3.1 second timer fires, or the LevelFail scene loads anyway.
		CancelInvoke("CallLevelFail");
		HealthOfThePlayer = 50;
		if (HudObj)
		{
			HudObj.gameObject.SetActive(true);
		}
		m_Animator.SetInteger("DeadValue", 2);
		// Until this fires, health falling to 0 again does not start a new death sequence.
		Invoke("MakeLevelFAilBoolTrue", 2);


	}
	void MakeLevelFAilBoolTrue()
    {
		LevelFailHealthBool = true;
    }
	void CallLevelFail()
	{
		SceneManager.LoadScene("LevelFail");
	}

	/// <summary>
	/// Releases the carried object. It clears the lift flags, hands the object back to physics,
	/// unparents it and pushes it along the player's forward direction.
	/// </summary>
	void MakeLiftedObjThrow()
	{
		// The car explosion sound plays on every throw, whatever the object is.
		SoundController.Static.PlayCarExplosionSound();
		PlayerPrefs.SetInt("LiftedTheObject", 0);
		PlayerPrefs.SetInt("CanLift", 0);
		m_Animator.SetLayerWeight(1, 0f);
		// Colliders come back 0.35 seconds after the release, so the object flies without
		// colliding during that window.
		Invoke("MakeColliderTrue", 0.35f);
		TempForStoringLiftedObj.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		TempForStoringLiftedObj.transform.parent = null;
		// The impulse is scaled by mass, so every object gets the same change in speed of 20 units
		// per second. A mass of 1500 gets an impulse of 30000, and 30000 / 1500 = 20.
		TempForStoringLiftedObj.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * TempForStoringLiftedObj.gameObject.GetComponent<Rigidbody>().mass * 20, ForceMode.Impulse);
		Invoke("MakeExplosionFAlse", 1.5f);
	}
	void MakeExplosionFAlse()
    {
		PlayerPrefs.SetInt("HaveTheExplosion", 0);
    }
	/// <summary>
	/// Turns the colliders back on and clears the carried reference. That ends the carry, which
	/// lets the throw guards pass again and lets a new lift take over.
	/// </summary>
	void MakeColliderTrue()
    {
		if(TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>())
        {
			TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>().enabled = true;
        }
		if (TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>())
		{
			TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		TempForStoringLiftedObj = null;
    }
	void MakeTempBoolTrue()
	{
		TempBoolForHit = true;
	}

	/// <summary>
	/// Button version of the C-key lift, with extra positioning on throw levels.
	/// </summary>
	public void LiftUpFunction()
    {
		if (PlayerPrefs.GetInt("CanLift") == 1 )
		{
			if (PlayerPrefs.GetInt("CanLift") == 1)
			{

				PlayerPrefs.SetInt("LiftedTheObject", 1);
				m_Animator.SetInteger("LiftValue", 1);
				TempForStoringLiftedObj = LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj;
				TempForStoringLiftedObj.gameObject.GetComponent<Rigidbody>().isKinematic = true;

				if (TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<MeshCollider>().enabled = false;
				}
				if (TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				if (TempForStoringLiftedObj.gameObject.GetComponent<MoveChar>())
				{
					TempForStoringLiftedObj.gameObject.GetComponent<MoveChar>().enabled = false;
				}

				LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.parent = LiftObjPos.transform;

				// On throw levels the object's local x is snapped to LiftObjPos's local x, while
				// its own y and z stay as they are.
				if(Throwlevel == true)
                {
					LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition = new Vector3(LiftObjPos.transform.localPosition.x,LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition.y, LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition.z);
					Invoke("MakeYPosSet", 0.5f);
				}



			}
			Invoke("Test", 1.4f);
		}
	}
	/// <summary>
	/// Runs 0.5 seconds after a throw-level lift. It only acts when IsIntroLevel is set, realigning
	/// x and lowering the object by 0.0099.
	/// </summary>
	void MakeYPosSet()
    {
		if(IsIntroLevel)
		{
			LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition = new Vector3(LiftObjPos.transform.localPosition.x, LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition.y-0.0099f, LiftObjRef.gameObject.GetComponent<CheckingWhichObjToLift>().LiftableObj.transform.localPosition.z);
		}
    }
	public void ThrowFunction()
    {

		// Same guard as the V key: one throw per carry.
		if (TempForStoringLiftedObj && !IsInvoking("MakeLiftedObjThrow") && !IsInvoking("MakeColliderTrue"))
		{
			m_Animator.SetInteger("LiftValue", 2);
			m_Animator.SetLayerWeight(1, 0f);
			m_Animator.SetInteger("TestForLift", 2);

			Invoke("MakeLiftedObjThrow", 1.1f);

			if (TempForStoringLiftedObj.gameObject.tag == "CarObj")
			{
				PlayerPrefs.SetInt("HaveTheExplosion", 1);
			}

			// Destruction levels score the throw. An object with positive DamageCount loses 100
			// and the score gains 100, so DamageCount 150 becomes 50 and then -50 after a second
			// throw. There is no TempBoolForDestruction cooldown here, because the throw guard
			// already limits scoring to one per carry.
			if (IsDestructionLevel)
			{
				if (TempForStoringLiftedObj.gameObject.GetComponent<VehicleDamageCount>())
				{
					if (TempForStoringLiftedObj.gameObject.GetComponent<VehicleDamageCount>().DamageCount > 0)
					{
						Debug.Log("ReduceTheDamage");
						TempForStoringLiftedObj.gameObject.GetComponent<VehicleDamageCount>().DamageCount = TempForStoringLiftedObj.gameObject.GetComponent<VehicleDamageCount>().DamageCount - 100;
						CountForDestrruction = CountForDestrruction + 100;
						if (PlusAmount1)
						{
							PlusAmount1.gameObject.SetActive(true);
						}
						Invoke("MakePlusAmountFalse", 1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs one second after a score gain. It hides both popups and refreshes the total, and
	/// DestroyedAmount must be assigned whenever PlusAmount is.
	/// </summary>
	void MakePlusAmountFalse()
	{
		if (PlusAmount1)
		{
			PlusAmount1.gameObject.SetActive(false);
		}
		if (PlusAmount)
		{
			PlusAmount.gameObject.SetActive(false);
		}

		if(PlusAmount)
		{
			DestroyedAmount.text = "$"+(CountForDestrruction * 100).ToString();
		}
	}
	void MakeDestructionTrue()
	{
		TempBoolForDestruction = true;
	}
	/// <summary>
	/// Turns the leg box colliders on as hitboxes. MakeCanClickKickTrue turns them off again 1.1
	/// seconds later, so the legs only hit during that window.
	/// </summary>
	public void KickFunction()
    {
		if (PlayerPrefs.GetInt("CanAttack") == 0 && CanClickKick == true)
		{
			RightLeg.gameObject.GetComponent<BoxCollider>().enabled = true;
			LeftLeg.gameObject.GetComponent<BoxCollider>().enabled = true;
			AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
			{

			}
			if (currentBaseState.normalizedTime > 0.5)
			{
				KickValue++;
			}
			m_Animator.CrossFade("Kick" + KickValue, 0.25f);
			if (KickValue >= 3)
			{
				KickValue = 0;
			}
			CanClickKick = false;
			Invoke("MakeCanClickKickTrue", 1.1f);
		}
	}
	/// <summary>
	/// Uses the same combo rule as the Z key, with a shorter 0.2 second cooldown than the kick.
	/// </summary>
	public void PunchFunction()
    {
		if (PlayerPrefs.GetInt("CanAttack") == 0 && CanClickKick == true)
		{
			AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
			{

			}
			if (currentBaseState.normalizedTime > 0.5)
			{
				PunchingValue++;
			}
			m_Animator.CrossFade("Punch" + PunchingValue, 0.25f);
			if (PunchingValue >= 5)
			{
				PunchingValue = 0;
			}
			CanClickKick = false;
			Invoke ("MakeCanClickKickTrue", 0.2f);

			// Plays the weapon swing sound when the selected character's weapon number is above 0.
			// A SelectedChar outside 1 to 9 plays nothing.
			if (PlayerPrefs.GetInt("SelectedChar") == 1 )
			{
				if(PlayerPrefs.GetInt("Player1SelectedWeaponNo") > 0)
                {
					SoundController.Static.WeaponSwig();
				}
			}
			else if(PlayerPrefs.GetInt("SelectedChar") == 2)
            {
				if (PlayerPrefs.GetInt("Player2SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 3)
			{
				if (PlayerPrefs.GetInt("Player3SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 4)
			{
				if (PlayerPrefs.GetInt("Player4SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 5)
			{
				if (PlayerPrefs.GetInt("Player5SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 6)
			{
				if (PlayerPrefs.GetInt("Player6SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 7)
			{
				if (PlayerPrefs.GetInt("Player7SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 8)
			{
				if (PlayerPrefs.GetInt("Player8SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
			else if (PlayerPrefs.GetInt("SelectedChar") == 9)
			{
				if (PlayerPrefs.GetInt("Player9SelectedWeaponNo") > 0)
				{
					SoundController.Static.WeaponSwig();
				}
			}
		}
	}
	/// <summary>
	/// Needs a full meter of 100 or more. The schedule is: effect on at 0.35 s, crater at 0.5 s,
	/// cooldown ends at 0.8 s, effect off at 1.6 s (0.35 + 1.25), and NormalFall is set at 2.5 s.
	/// </summary>
	public void SuperPowerFunction()
    {
		if (PlayerPrefs.GetInt("CanAttack") == 0 && CanClickKick == true && PlayerPrefs.GetInt("PunchValue") >= 100)
		{
			Invoke("SuperPowerEffect1", 0.35f);
			Invoke("SuperPowerEffect3", 0.5f);
			Debug.Log("SuperPunchBTnPressed");
			AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
			m_Animator.CrossFade("SuperPower", 0.25f);
			Invoke("FallFunction", 2.5f);
			CanClickKick = false;
			Invoke("MakeCanClickKickTrue", 0.8f);
			// Resetting the meter to 0 makes Update start the once-per-second fill again on the
			// next frame.
			PlayerPrefs.SetInt("PunchValue", 0);
		}
	}
	void SuperPowerEffect1()
    {

		SuperPowerEffect.gameObject.SetActive(true);
		Invoke("SuperPowerEffect2", 1.25f);
    }
	/// <summary>
	/// Spawns the "CraterMobile" resource under the player at a fixed height of 0.46, rotated 90
	/// degrees about X.
	/// </summary>
	void SuperPowerEffect3()
    {
		Quaternion PunchRotation = Quaternion.identity;
		PunchRotation.eulerAngles = new Vector3(90, 0, 0);

		Instantiate(Resources.Load("CraterMobile"), new Vector3(transform.position.x, 0.46f, transform.position.z), PunchRotation);
	}
	void SuperPowerEffect2()
    {
		SuperPowerEffect.gameObject.SetActive(false);
	}
	/// <summary>
	/// Raises the shared NormalFall flag in PlayerPrefs for other scripts to read.
	/// </summary>
	void FallFunction()
	{ 
		PlayerPrefs.SetInt("NormalFall", 1);
	}
	void MakeSoundBoolTrue()
    {
		TempBoolForSound = true;
    }
	/// <summary>
	/// Each branch below is a separate if, chosen by the other collider's tag or name. A car
	/// contact is checked against both CarObj blocks, one for normal hits and one for the super
	/// power.
	/// </summary>
	void OnTriggerEnter(Collider Coll)
	{
		// The animator is taken from the root of whatever touched the player. The Hand and Leg
		// branches read it, so those colliders need an Animator on their root.
		EnemyAnimator = Coll.gameObject.transform.root.GetComponent<Animator>();
		if (Coll.gameObject.tag == "Hand")
		{
			Debug.Log("aaaaaaaaaa");
			// Damage lands only while the enemy's base layer is in a Punch1 to Punch5 state, and
			// it equals that enemy's StaminaOfTheEnemy. The sound is throttled and the hit
			// reaction has a 0.8 s cooldown, but damage is applied on every trigger entry.
			if (EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Punch1") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Punch2") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Punch3") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Punch4") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Punch5"))
			{
				if(TempBoolForSound==true)
                {
					SoundController.Static.PlayPunchSound();
					TempBoolForSound = false;
					Invoke("MakeSoundBoolTrue",0.35f);
                }

				HealthOfThePlayer -= Coll.gameObject.transform.root.GetComponent<EnemyController>().StaminaOfTheEnemy;
				if (TempBoolForHit)
				{
					// The integer Random.Range excludes its maximum, so this picks HitResponce1 to
					// HitResponce3.
					int HitResponce = Random.Range(1, 4);
					m_Animator.CrossFade("HitResponce" + HitResponce, 0.25f);
					TempBoolForHit = false;
					Invoke("MakeTempBoolTrue", 0.8f);
				}

			}
		}
		if (Coll.gameObject.tag == "Leg")
		{
			Debug.Log("aaaaaaaaaa");
			if (EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Kick1") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Kick2") || EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Kick3"))
			{
				HealthOfThePlayer -= Coll.gameObject.transform.root.GetComponent<EnemyController>().StaminaOfTheEnemy;
				int HitResponce = Random.Range(1, 4);
				if (TempBoolForSound == true)
				{
					SoundController.Static.PlayKickSound();
					TempBoolForSound = false;
					Invoke("MakeSoundBoolTrue", 0.5f);
				}
				if (TempBoolForHit)
				{
					// FlyValue falls in 1 to 9, and all three branches play the same reaction.
					// When FlyValue is exactly 3, no branch matches, yet the 0.8 s cooldown still
					// starts.
					int FlyValue = Random.Range(1, 10);
					if (FlyValue < 3)
					{
						m_Animator.CrossFade("HitResponce" + HitResponce, 0.25f);
					}

					if (FlyValue > 3 && Coll.gameObject.transform.root.GetComponent<EnemyController>().HealthOfTheEnemy >= 50)
					{
						m_Animator.CrossFade("HitResponce" + HitResponce, 0.25f);
					}
					if (FlyValue > 3 && Coll.gameObject.transform.root.GetComponent<EnemyController>().HealthOfTheEnemy < 50)
					{
						m_Animator.CrossFade("HitResponce" + HitResponce, 0.25f);
					}

					TempBoolForHit = false;
					Invoke("MakeTempBoolTrue", 0.8f);
				}
			}
		}

		if (Coll.gameObject.tag == "Lamp")
		{
			Debug.Log("aaaaaaaaaa");
			// The lamp reacts only while the player is in their own punch or kick state. It gains
			// a Rigidbody and is retagged LiftableObj, so later contacts no longer take this
			// branch, and each smash costs 3 health.
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch1") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch2") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch3") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch4") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch5") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick1") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick2") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick3"))
			{
				Coll.gameObject.AddComponent<Rigidbody>();
				Coll.gameObject.tag = "LiftableObj";
				if (Coll.gameObject.GetComponent<CarScriptForDertroyotherObj>() == null)
				{
					Coll.gameObject.AddComponent<CarScriptForDertroyotherObj>();
				}
				HealthOfThePlayer -= 3;
				if (IsDestructionLevel && TempBoolForDestruction)
				{
					Debug.Log("ReduceTheDamage");
					CountForDestrruction = CountForDestrruction + 10;
					TempBoolForDestruction = false;
					Invoke("MakeDestructionTrue", 1);
					if (PlusAmount)
					{
						PlusAmount.gameObject.SetActive(true);
					}
					Invoke("MakePlusAmountFalse", 1);
				}
			}
		}
		if (Coll.gameObject.tag == "CarObj")
		{
			// A normal hit on a car pushes it with an impulse of 10000 and costs 3 health. On
			// destruction levels the car must carry VehicleDamageCount, and each scored hit moves
			// 10 points from its DamageCount to the score.
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch1") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch2") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch3") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch4") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch5") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick1") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick2") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick3"))
			{
				SoundController.Static.PlayCarHitSound();

				PlayerPrefs.SetInt("HaveTheExplosion", 1);
				Instantiate(Resources.Load("Dust"), Coll.transform.position, Quaternion.identity);
				Coll.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10000, ForceMode.Impulse);
				if(Coll.gameObject.GetComponent<MoveChar>())
                {
					Coll.gameObject.GetComponent<MoveChar>().enabled = false;
                }
				HealthOfThePlayer -= 3;
				if (IsDestructionLevel && Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount > 0 && TempBoolForDestruction)
				{
					SoundController.Static.PlayCarHitSound();
					Debug.Log("ReduceTheDamage");
					Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount = Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount - 10;
					CountForDestrruction = CountForDestrruction + 10;
					TempBoolForDestruction = false;
					Invoke("MakeDestructionTrue", 1);
					if (PlusAmount)
					{
						PlusAmount.gameObject.SetActive(true);
					}
					Invoke("MakePlusAmountFalse", 1);
				}
			}
		}

		if (Coll.gameObject.tag == "CarObj")
		{
			// A super-power hit pushes twice as hard, with 20000, and costs 5 health. A scored hit
			// moves 100 points and shows the larger popup.
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("SuperPower"))
			{
				SoundController.Static.PlayCarExplosionSound();

				PlayerPrefs.SetInt("HaveTheExplosion", 1);
				Instantiate(Resources.Load("Dust"), Coll.transform.position, Quaternion.identity);
				Coll.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 20000, ForceMode.Impulse);
				if (Coll.gameObject.GetComponent<MoveChar>())
				{
					Coll.gameObject.GetComponent<MoveChar>().enabled = false;
				}
				HealthOfThePlayer -= 5;
				if (IsDestructionLevel && Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount > 0 && TempBoolForDestruction)
				{
					SoundController.Static.PlayCarExplosionSound();
					Debug.Log("ReduceTheDamage");
					Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount = Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount - 100;
					CountForDestrruction = CountForDestrruction + 100;
					
				    TempBoolForDestruction = false;
					Invoke("MakeDestructionTrue", 1);
					if (PlusAmount1)
					{
						PlusAmount1.gameObject.SetActive(true);
					}
					Invoke("MakePlusAmountFalse", 1);
				}
			}
		}

		if (Coll.gameObject.tag == "LiftableStreetProp")
		{
			// A kicked street prop becomes a physics object with a light impulse of 50 and is
			// retagged LiftableObj. Destruction levels need VehicleDamageCount on it as well.
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick1") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick2") || m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Kick3"))
			{
				Debug.Log("HittedThe Hidrant");
				Coll.gameObject.AddComponent<Rigidbody>();

				Coll.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 50, ForceMode.Impulse);
				Coll.gameObject.tag = "LiftableObj";
				HealthOfThePlayer -= 3;
				if (IsDestructionLevel && Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount > 0 && TempBoolForDestruction)
				{
					Debug.Log("ReduceTheDamage");
					Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount = Coll.gameObject.GetComponent<VehicleDamageCount>().DamageCount - 10;
					CountForDestrruction = CountForDestrruction + 10;
					TempBoolForDestruction = false;
					Invoke("MakeDestructionTrue", 1);
					if (PlusAmount)
					{
						PlusAmount.gameObject.SetActive(true);
					}
					Invoke("MakePlusAmountFalse", 1);
				}
			}
		}
		if (Coll.gameObject.tag == "Lamp")
		{
			if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("SuperPower"))
			{
				Debug.Log("HittedThe LampPost With SuperPower");
			}
		}
		// Removes the pickup and its minimap entry, then spawns a heart effect at the scene object
		// named "PickupHealth", parented to the player. It adds 30 health, which Update caps at
		// 100.
		if (Coll.gameObject.tag == "Health")
		{
			SoundController.Static.PlayHealthCollectedSound();
			Debug.Log("Added the health");
			Coll.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
			Destroy(Coll.gameObject);
			GameObject _pickupHealth = GameObject.Find("PickupHealth");
			GameObject Health = Instantiate(Resources.Load("PickupHeart"), _pickupHealth.transform.position, _pickupHealth.transform.rotation) as GameObject;
			Health.transform.parent = this.gameObject.transform;
			HealthOfThePlayer = HealthOfThePlayer+30;
			PlayerPrefs.SetInt("NoOfHealthBoxexCollected", PlayerPrefs.GetInt("NoOfHealthBoxexCollected") + 1);
		}
		// Setting health to 0 lets the next Update start the death sequence, provided the latch is
		// armed.
		if (Coll.gameObject.name == "LevelFail")
		{
			Debug.Log("LevelFail");
            HealthOfThePlayer = 0;
        }
        // Stops input, hides the HUD and turns FinalPosObj to a local yaw of 180. The completion
        // scene loads 2 seconds later, on scaled time.
        if (Coll.gameObject.tag == "Destination")
		{
            SoundController.Static.PlayDestEnabledSound();
            Debug.Log("CallLevelComplete");
            if(HudObj)
			{
				NewTouch.InputVector = Vector3.zero;
				NewTouch.joystickImage.rectTransform.anchoredPosition = Vector3.zero;
				HudObj.gameObject.SetActive(false);
			}
			FinalPosObj.transform.localEulerAngles = new Vector3(0, 180, 0);
			Invoke("CallLevelComplete", 2);
		}
		// The object is destroyed, so the JumpHelp flag is raised only once.
		if (Coll.gameObject.name == "DrumsObj")
		{
			PlayerPrefs.SetInt("JumpHelp", 1);
			Destroy(Coll.gameObject);
		}
		// The stars effect is placed at the scene object named "StarsForMap", which must exist for
		// this branch to work.
		if (Coll.gameObject.tag == "Key")
		{
			SoundController.Static.PlayKeyollectedSound();
			Debug.Log("Added the Key");
			PlayerPrefs.SetInt("CanShowkey", 1);
			GameObject _starsForMap = GameObject.Find("StarsForMap");
			GameObject Stars = Instantiate(Resources.Load("StarsForMap"), _starsForMap.transform.position, _starsForMap.transform.rotation) as GameObject;
			Stars.transform.parent = this.gameObject.transform;
			Coll.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
			Destroy(Coll.gameObject);


			if (PlayerPrefs.GetInt("TempForKeyPopup") == 0)
            {
				PlayerPrefs.SetInt("TempForKeyPopup", 1);
			}
		}
		// Pauses the game with timeScale 0 and shows the health panel. Destroying the trigger
		// makes the popup show once.
		if (Coll.gameObject.name == "HealthPopUp")
		{
			PlayerPrefs.SetInt("CanShowPause", 0);
			Debug.Log("HealthPopUp");
			
			HealthObj.gameObject.SetActive(true);
			Destroy(Coll.gameObject);
			Time.timeScale = 0f;
		}
		// The 0.8 second delay runs before any pause, so the task camera shows first and
		// MakeTaskTrue then pauses the game and opens the panel.
		if (Coll.gameObject.name == "Level5TaskObj")
		{
			PlayerPrefs.SetInt("CallTargetLevel5", 1);
			Level5Cam.gameObject.SetActive(true);
			Invoke("MakeTaskTrue",0.8f);
			Destroy(Coll.gameObject);
		}
		// Wakes every enemy listed on the trigger and marks the player as in range for each one.
		// Disabling the trigger's box collider keeps this from running again.
		if (Coll.gameObject.tag == "ActiveEnemy")
		{
			for (int i = 0; i < Coll.gameObject.GetComponent<MakeEnemyActive>().EnemyObjs.Length; i++)
			{
				Coll.gameObject.GetComponent<MakeEnemyActive>().EnemyObjs[i].gameObject.SetActive(true);
				Coll.gameObject.GetComponent<MakeEnemyActive>().EnemyObjs[i].gameObject.GetComponent<EnemyController>().PlayerWithInRange = true;
				Coll.gameObject.GetComponent<MakeEnemyActive>().EnemyObjs[i].gameObject.GetComponent<EnemyController>().TempForStorePlayerInRange = true;
			}
			Coll.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Hides the exclamation marker, and when TaskObj1 is assigned it shows that panel and pauses
	/// the game. ExclamObj must be assigned.
	/// </summary>
	void ShowTask()
    {
		ExclamObj.gameObject.SetActive(false);
		if (TaskObj1)
		{
			ExclamObj.gameObject.SetActive(false);
			TaskObj1.gameObject.SetActive(true);
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Same as ShowTask, for the second task panel.
	/// </summary>
	void ShowTask1()
	{
		ExclamObj.gameObject.SetActive(false);
		if (TaskObj2)
		{
			ExclamObj.gameObject.SetActive(false);
			TaskObj2.gameObject.SetActive(true);
			Time.timeScale = 0f;
		}
	}
	/// <summary>
	/// Shows the level 5 task panel and pauses the game.
	/// </summary>
	void MakeTaskTrue()
	{
		Level5TaskObj.gameObject.SetActive(true);
		Time.timeScale = 0f;
	}
	void CallLevelComplete()
	{
		Debug.Log("��Ϸ����333!!!!!!!!!!");
		SceneManager.LoadScene("Levelcomplete");
	}
	/// <summary>
	/// Ends the attack cooldown and turns the leg hitboxes off. RightLeg and LeftLeg must both
	/// carry a BoxCollider.
	/// </summary>
	void MakeCanClickKickTrue()
	{
		CanClickKick = true;
		RightLeg.gameObject.GetComponent<BoxCollider>().enabled = false;
		LeftLeg.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Loads "PlayerNAnimator" or "PlayerNAnimatorWeapon" from Resources, where N is SelectedChar.
	/// For character 1 any nonzero weapon flag picks the weapon controller, but for characters 2 to
	/// 9 only 0 or 1 match. A SelectedChar outside 1 to 9 keeps the current controller. For
	/// example, character 3 with weapon flag 1 loads "Player3AnimatorWeapon".
	/// </summary>
	void AssignAnimator()
    {
		if (PlayerPrefs.GetInt("SelectedChar") == 1)
		{
			if (PlayerPrefs.GetInt("IsPlayer1SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player1Animator") as RuntimeAnimatorController;
			}
			else
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player1AnimatorWeapon") as RuntimeAnimatorController;
			}
        }
        if (PlayerPrefs.GetInt("SelectedChar") == 2)
        {
			if(PlayerPrefs.GetInt("IsPlayer2SelectedWeapon") == 0)
            {
				m_Animator.runtimeAnimatorController = Resources.Load("Player2Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer2SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player2AnimatorWeapon") as RuntimeAnimatorController;
			}
			
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 3)
		{
			if (PlayerPrefs.GetInt("IsPlayer3SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player3Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer3SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player3AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 4)
		{
			if (PlayerPrefs.GetInt("IsPlayer4SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player4Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer4SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player4AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 5)
		{
			if (PlayerPrefs.GetInt("IsPlayer5SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player5Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer5SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player5AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 6)
		{
			if (PlayerPrefs.GetInt("IsPlayer6SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player6Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer6SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player6AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 7)
		{
			if (PlayerPrefs.GetInt("IsPlayer7SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player7Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer7SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player7AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 8)
		{
			if (PlayerPrefs.GetInt("IsPlayer8SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player8Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer8SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player8AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
		if (PlayerPrefs.GetInt("SelectedChar") == 9)
		{
			if (PlayerPrefs.GetInt("IsPlayer9SelectedWeapon") == 0)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player9Animator") as RuntimeAnimatorController;
			}
			if (PlayerPrefs.GetInt("IsPlayer9SelectedWeapon") == 1)
			{
				m_Animator.runtimeAnimatorController = Resources.Load("Player9AnimatorWeapon") as RuntimeAnimatorController;
			}
		}
	}
}
