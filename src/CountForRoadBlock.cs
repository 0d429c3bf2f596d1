/*
 * Runs a road-block task and a countdown for one level. Each trigger entry by a CarObj-tagged
 * object raises CountForRBlock. The first Player entry starts a once-per-second Count that shows
 * the remaining time. Update checks both counters every frame and reacts when a task is met.
 * PlayerPrefs flags are shared with other scripts, so Start resets them first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountForRoadBlock : MonoBehaviour
{

    public int CountForRBlock;
    public int CountForEnemy;

    public GameObject EnemyObj1;
    public GameObject EnemyObj2;
    public GameObject EnemyObj3;
    public GameObject EnemyObj4;
    public GameObject KeyObject;
    public GameObject RedEnemyObject;
    public GameObject HomeObject;
    public GameObject TaskObj;

    public Text TimeText;
    public Text TargetText;

    public bool TempBool;

    public float displaySeconds;
    public float displayMinutes;
    public float roundedRestSeconds;
    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs persist between sessions. Without this reset, a 1 left over from an earlier
        // run would block the timer from starting or skip straight to the attack state.
        PlayerPrefs.SetInt("CanAttackPlayer", 0);
        PlayerPrefs.SetInt("ForPlayerHit", 0);
        PlayerPrefs.SetInt("CallTargetLevel5",0);
        TempBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This runs again every frame while the count stays at 6. The calls only set flags and
        // active states, so repeating them gives the same result.
        if (CountForRBlock == 6)
        {
            PlayerPrefs.SetInt("CanAttackPlayer", 1);
            GameObject GameManager = GameObject.Find("GameManager");
            GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
            GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);

            TaskObj.gameObject.SetActive(false);
        }
 
        // 145 is the total that Count subtracts from, so the four enemies appear when the timer
        // reaches 00:00. They appear only if the six road blocks were not cleared first.
        if (CountForEnemy == 145 && PlayerPrefs.GetInt("CanAttackPlayer") == 0)
        {
            EnemyObj1.gameObject.SetActive(true);
            EnemyObj2.gameObject.SetActive(true);
            EnemyObj3.gameObject.SetActive(true);
            EnemyObj4.gameObject.SetActive(true);

            TaskObj.gameObject.SetActive(false);
        }

        // Unity's bool test on a component is false once the EnemyController has been removed or
        // destroyed. That is the event that opens the second lock.
        if (!RedEnemyObject.gameObject.GetComponent<EnemyController>())
        {
            GameObject GameManager = GameObject.Find("GameManager");
            GameManager.gameObject.GetComponent<GameManagerScript>().LockObj2.gameObject.SetActive(false);
            GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj2.gameObject.SetActive(true);
            if (HomeObject)
            {
                HomeObject.gameObject.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("CallTargetLevel5") == 1)
        {
            // TempBool shows TaskObj only once. Later code can then hide it without the still-set
            // flag showing it again.
            if (TempBool)
            {
                TaskObj.gameObject.SetActive(true);
                TempBool = false;
            }
        }
        if (TaskObj)
        {
            TargetText.text = CountForRBlock.ToString();
        }
    }

    void OnTriggerEnter(Collider coll) 
    {
        if(coll.gameObject.tag =="CarObj")
        {
            // Each car counts once, because its tag is changed to "None" straight after. A second
            // entry by the same car no longer matches.
            CountForRBlock++;
            coll.gameObject.tag = "None";
        }

        // The ForPlayerHit flag stops a later entry from starting a second, overlapping repeating
        // timer.
        if(coll.gameObject.transform.name =="Player" && PlayerPrefs.GetInt("ForPlayerHit") == 0)
        {
           
            Debug.Log("PlayerHits");
            InvokeRepeating("Count", 0, 1);
            PlayerPrefs.SetInt("ForPlayerHit", 1);
        }
    }

    void Count()
    {
        CountForEnemy++;

        // Example: after 20 ticks there are 145 - 20 = 125 seconds left. 125 % 60 = 5 and
        // Floor(125 / 60) = 2, so the text shows "02:05".
        roundedRestSeconds = Mathf.CeilToInt(145 - CountForEnemy);
        displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
        displayMinutes = System.Math.Abs(Mathf.Floor(roundedRestSeconds / 60));


        TimeText.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

    }
}
