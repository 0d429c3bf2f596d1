/*
 * Counts hits by LiftableObj-tagged objects on a target and drives per-scene level progress from
 * that count. OnCollisionEnter raises the static NoOfHits, spawns smoke at the contact, and retags
 * the object so it scores once. When the count equals MaxCountForLevelCom, it runs the finishing
 * steps for the active scene, such as opening the GameManager lock, exploding, hiding the truck or
 * helicopters, and showing a key. Separately, Update polls NoOfHits every frame and switches on
 * enemy groups at fixed hit counts, set per scene. The scene name is compared as a string in both
 * places, so renaming a scene leaves its branch unreached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CountForTruckHit : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by every instance of this script in the scene. Each
    /// instance's Start sets it back to 0.
    /// </summary>
    public static int NoOfHits;
    /// <summary>
    /// The exact hit count that finishes the task. For example, with 5, the fifth LiftableObj hit
    /// runs the scene's finishing steps, and later hits go past it without running them again.
    /// </summary>
    public int MaxCountForLevelCom;
    public GameObject Truck;
    public GameObject MakeEnemy1Active;
    public GameObject MakeEnemy2Active;
    public GameObject MakeEnemy3Active;
    public GameObject KeyObject;
    public GameObject MakeEnemy4Active;
    public GameObject ExplosionEffect;
    public GameObject CarsObject;
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    public GameObject Car4;
    public GameObject Car5;
    public GameObject HelicopterObj;
    

    public GameObject Explosion;
    public GameObject HelicopterObj1;
    public GameObject HelicopterObj2;
    /// <summary>
    /// Cleared when Level9 finishes; the shown code does not read it.
    /// </summary>
    public bool TempBoolForLevel9;
    /// <summary>
    /// Lets the key be shown once in the levels that check it. Level15 shows the key without
    /// checking it.
    /// </summary>
    public bool TempBoolForkey1;
    public Text TempText;
    public GameObject HealthOfTheTruck;
    // Start is called before the first frame update
    void Start()
    {
        NoOfHits = 0;
        TempBoolForLevel9 = true;
        TempBoolForkey1 = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Each check tests for an exact count, but SetActive(true) is never undone here. An enemy
        // switched on at one count stays active once the count moves past it.
        if(SceneManager.GetActiveScene().name == "Level9")
        {
            // Level9 releases enemies at hits 1, 3 and 5.
            if (NoOfHits == 1)
            {
                MakeEnemy1Active.gameObject.SetActive(true);
            }

            if (NoOfHits == 3)
            {
                MakeEnemy2Active.gameObject.SetActive(true);

            }
            if (NoOfHits == 5)
            {
                MakeEnemy3Active.gameObject.SetActive(true);

            }
        }


        // Level11 releases four groups, at hits 1, 2, 4 and 5.
        if (SceneManager.GetActiveScene().name == "Level11")
        {
            if (NoOfHits == 1)
            {
                MakeEnemy1Active.gameObject.SetActive(true);
            }

            if (NoOfHits == 2)
            {
                MakeEnemy2Active.gameObject.SetActive(true);
                    
            }
            if (NoOfHits == 4)
            {
                MakeEnemy3Active.gameObject.SetActive(true);
               
            }
            if (NoOfHits == 5)
            {
                MakeEnemy4Active.gameObject.SetActive(true);
               
            }
        }

        // Level15, Level19 and Level20 all release enemies at hits 1, 2 and 4.
        if (SceneManager.GetActiveScene().name == "Level15")
        {
            if (NoOfHits == 1)
            {
                MakeEnemy1Active.gameObject.SetActive(true);
            }

            if (NoOfHits == 2)
            {
                MakeEnemy2Active.gameObject.SetActive(true);

            }
            if (NoOfHits == 4)
            {
                MakeEnemy3Active.gameObject.SetActive(true);

            }
        }


        if (SceneManager.GetActiveScene().name == "Level19")
        {
            if (NoOfHits == 1)
            {
                MakeEnemy1Active.gameObject.SetActive(true);
            }

            if (NoOfHits == 2)
            {
                MakeEnemy2Active.gameObject.SetActive(true);

            }
            if (NoOfHits == 4)
            {
                MakeEnemy3Active.gameObject.SetActive(true);

            }
        }


        if (SceneManager.GetActiveScene().name == "Level20")
        {
            if (NoOfHits == 1)
            {
                MakeEnemy1Active.gameObject.SetActive(true);
            }

            if (NoOfHits == 2)
            {
                MakeEnemy2Active.gameObject.SetActive(true);

            }
            if (NoOfHits == 4)
            {
                MakeEnemy3Active.gameObject.SetActive(true);

            }
        }


    }

    /// <summary>
    /// Called through Invoke by its name as a string. Renaming the method makes those delayed calls
    /// do nothing.
    /// </summary>
    void MakeTruckFalse()
    {
        Debug.Log("Hitt The Truck");
        Truck.gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision Coll)
    {
        // Only LiftableObj-tagged objects count, and each is retagged below so one object never
        // scores twice.
        if(Coll.gameObject.tag =="LiftableObj")
        {
            Debug.Log("AAAAA");
            // Counted before the scene checks below, so a hit that equals MaxCountForLevelCom
            // completes the task on that same collision.
            NoOfHits++;


            // The "Smoke" prefab is loaded from Resources at the first contact point. It is
            // parented to this object so it moves with the target.
            GameObject FX =  Instantiate(Resources.Load("Smoke"), Coll.contacts[0].point, Quaternion.identity) as GameObject;
            FX.transform.parent = gameObject.transform;
            // Retagging stops the same object from scoring again when it bounces or touches the
            // target a second time.
            Coll.gameObject.tag = "None";

            // Turns off the object's own car behaviour once it has been used as a projectile.
            if(Coll.gameObject.GetComponent<CarScriptForDertroyotherObj>())
            {
                Coll.gameObject.GetComponent<CarScriptForDertroyotherObj>().enabled = false;
            }

            if (SceneManager.GetActiveScene().name == "Level9")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    if(HealthOfTheTruck)
                    {
                        HealthOfTheTruck.gameObject.SetActive(false);
                    }
                    // The explosion starts and the truck's Animator stops on the finishing hit.
                    // The truck itself stays visible until MakeTruckFalse runs.
                    ExplosionEffect.gameObject.SetActive(true);
                    Truck.gameObject.GetComponent<Animator>().enabled = false;




                    // GameManager is found by name on each finishing hit. The object must exist in
                    // the scene, or the lookups that follow will fail.
                    GameObject GameManager = GameObject.Find("GameManager");
                    GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
                    GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);
                    // Level9 is the only scene here that also adds one to the GameManager's
                    // completed-task count.
                    GameManager.gameObject.GetComponent<GameManagerScript>().NoOfTasksCompleted = (GameManager.gameObject.GetComponent<GameManagerScript>().NoOfTasksCompleted) + 1;


                    TempBoolForLevel9 = false;

                    // The 1.5-second delay lets the explosion play before the truck disappears.
                    Invoke("MakeTruckFalse",1.5f);

                }
            }

            if (SceneManager.GetActiveScene().name == "Level11")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    if (HealthOfTheTruck)
                    {
                        HealthOfTheTruck.gameObject.SetActive(false);
                    }
                    GameObject GameManager = GameObject.Find("GameManager");
                    GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
                    GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);

                    ExplosionEffect.gameObject.SetActive(true);

                    // Level11 removes the five cars when it finishes. The truck is not hidden in
                    // this scene.
                    Car1.gameObject.SetActive(false);
                    Car2.gameObject.SetActive(false);
                    Car3.gameObject.SetActive(false);
                    Car4.gameObject.SetActive(false);
                    Car5.gameObject.SetActive(false);
                }
            }

            // Level10 does not open the GameManager lock. It only spawns an explosion on the truck
            // and shows the key once.
            if (SceneManager.GetActiveScene().name == "Level10")
            {
                if(NoOfHits == MaxCountForLevelCom)
                {

                    // Parented to the truck so the explosion follows it. The truck is never hidden
                    // in this branch.
                    GameObject FX2 = Instantiate(Resources.Load("Explosion"), Coll.contacts[0].point, Quaternion.identity) as GameObject;
                    FX2.transform.parent = Truck.transform;

                    if (KeyObject)
                    {
                        if(TempBoolForkey1)
                        { 
                        KeyObject.gameObject.SetActive(true);

                            TempBoolForkey1 = false;
                        }
                    }
                }
            }

            if (SceneManager.GetActiveScene().name == "Level12")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    GameObject FX17 = Instantiate(Resources.Load("Explosion"), Coll.contacts[0].point, Quaternion.identity) as GameObject;
                    FX17.transform.parent = Truck.transform;

                    // As in Level9, the truck is hidden 1.5 seconds later, so the explosion
                    // parented to it above plays first.
                    Invoke("MakeTruckFalse",1.5f);

                    if (KeyObject)
                    {
                        if (TempBoolForkey1)
                        {
                            KeyObject.gameObject.SetActive(true);

                            TempBoolForkey1 = false;
                        }
                    }
                }
            }




            if (SceneManager.GetActiveScene().name == "Level15")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    if (HealthOfTheTruck)
                    {
                        HealthOfTheTruck.gameObject.SetActive(false);
                    }
                    GameObject GameManager = GameObject.Find("GameManager");
                    GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
                    GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);


                    // Only the renderers are turned off, so the three helicopter objects stay
                    // active with their colliders and scripts.
                    HelicopterObj.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    HelicopterObj1.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    HelicopterObj2.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    Explosion.gameObject.SetActive(true);

                    // Unlike the other levels, this shows the key without checking
                    // TempBoolForkey1. It only clears the flag afterwards.
                    if (KeyObject)
                    {
                        KeyObject.gameObject.SetActive(true);
                        TempBoolForkey1 = false;
                    }





                }
            }


            if (SceneManager.GetActiveScene().name == "Level19")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    if (HealthOfTheTruck)
                    {
                        HealthOfTheTruck.gameObject.SetActive(false);
                    }
                    GameObject GameManager = GameObject.Find("GameManager");
                    GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
                    GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);


                    HelicopterObj.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    // Level19 deactivates HelicopterObj1 entirely, but it only hides the renderer
                    // of HelicopterObj.
                    HelicopterObj1.gameObject.SetActive(false);
                    Explosion.gameObject.SetActive(true);

                    if (KeyObject)
                    {
                        if (TempBoolForkey1)
                        {
                            KeyObject.gameObject.SetActive(true);

                            TempBoolForkey1 = false;
                        }
                    }





                }
            }



            if (SceneManager.GetActiveScene().name == "Level20")
            {
                if (NoOfHits == MaxCountForLevelCom)
                {
                    if (HealthOfTheTruck)
                    {
                        HealthOfTheTruck.gameObject.SetActive(false);
                    }
                    GameObject GameManager = GameObject.Find("GameManager");
                    GameManager.gameObject.GetComponent<GameManagerScript>().LockObj.gameObject.SetActive(false);
                    GameManager.gameObject.GetComponent<GameManagerScript>().UnLockObj.gameObject.SetActive(true);


                    // Level20 releases its fourth enemy group on the finishing hit rather than in
                    // Update.
                    MakeEnemy4Active.gameObject.SetActive(true);

                    HelicopterObj.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    HelicopterObj1.gameObject.SetActive(false);
                    Explosion.gameObject.SetActive(true);

                    if (KeyObject)
                    {
                        if (TempBoolForkey1)
                        {
                            KeyObject.gameObject.SetActive(true);

                            TempBoolForkey1 = false;
                        }
                    }





                }
            }

        }
    }
}
