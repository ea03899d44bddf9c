/*
 * Drives one bus level at a time: the level number read from the PlayerPrefs key "lvl" picks which
 * branch of each Unity callback runs. Start resets the per-level flags and sets up the crash
 * label, the timer label and the slider. OnCollisionEnter counts crashes against a per-level
 * limit, and OnTriggerEnter turns fuel, passengers and the drop point into flags. Update reads
 * those flags to freeze the bus, walk passengers out from it and, once, show the win panel and
 * raise the "level" key, while the countdown opens the lose panel at zero. Several flags and
 * timers are shared by more than one level, which works as long as "lvl" stays the same while the
 * scene runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCode : MonoBehaviour
{
    /// <summary>
    /// Count of contacts with anything not tagged "road". It starts at 0 in Start and only ever
    /// goes up, so a level is lost by the contact that makes it equal the limit.
    /// </summary>
    int collisions;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Start reads it for the label but never
    /// sets it, so the countdown begins from whatever value it holds when the scene starts. Update
    /// counts it up on level 0 and down on other levels, stopping at 0.
    /// </summary>
    public static float timerCount;
    /// <summary>
    /// Both labels are found by object name in Start, so the scene needs active objects named
    /// "collisions" and "timer" with a Text component, or Start throws.
    /// </summary>
    Text collisionText, timer;

    public GameObject losepanel;

    /// <summary>
    /// Set once the lose panel is opened by the time-out, so the countdown does not open it again
    /// on each later frame.
    /// </summary>
    bool losePnl;
    public GameObject WinPanel;
    /// <summary>
    /// The three passenger flags are public static, so other scripts can read them. They are raised
    /// as passengers board, and a "larki" trigger clears all three together.
    /// </summary>
    public static bool pssngr1;
    /// <summary>
    /// Set when the level 2 passenger boards. The level 2 drop point only counts once this is true.
    /// </summary>
    bool Lvl2Win;
    /// <summary>
    /// Seconds elapsed in the current unloading sequence. It is the first stage timer for levels 2
    /// and 4 to 10 and is never reset here, so each sequence counts from the field's initial 0.
    /// </summary>
    float l2;
    public Slider slidr;
    bool lvl1slider;
    bool lvl1Clear;
    bool lvl2Clear;

    /// <summary>
    /// Makes the level 2 win run once. At the same moment lvl2Clear is cleared, so the level 2
    /// block stops running.
    /// </summary>
    bool check2lvl;

    public GameObject larki2lvl;

    /// <summary>
    /// Place-once guards like this one make a walker copy the bus position and the point's facing
    /// only on its first frame; later frames only move it forward.
    /// </summary>
    bool lvl2LrkiPos;
    public GameObject pos1ClearBus;
    public static bool pssngr2;
    public static bool pssngr3;

    /// <summary>
    /// Later stage timers: level 3 uses l3 then l3_1, level 4 uses l2, l3 and l3_1 in turn, and
    /// level 5 uses l2 then l3.
    /// </summary>
    float l3, l3_1;
    bool lvl3lrki1, lvl3lrki2;
    bool finalPoint3;
    public GameObject larkiLvl3, larkiLvl3_1;

    bool larki1posLvl3, larki2posLvl3;
    bool level3Clear;

    /// <summary>
    /// Raised when level 3 passengers board through the "pasngr1" and "pssngr2" triggers; being
    /// public static, they can be read by other scripts.
    /// </summary>
    public static bool l3minMap, l3minMap_1;

    /// <summary>
    /// Facing of the last drop point reached. Each walker copies it when it is placed.
    /// </summary>
    Quaternion pointRotation;

    /// <summary>
    /// Level 4 needs lvl4p1, lvl4p2 and lvl4p3 plus the drop point before anyone gets off;
    /// lvl4Clear makes its win panel show only once.
    /// </summary>
    bool lvl4p1, lvl4p2, lvl4p3, lvl4Clear;

    public GameObject lrkilvl4_1, larkilvl4_2, lrkilvl4_3;

    /// <summary>
    /// The level 4 place-once guards, reused by later levels. Level 5 uses lvl4lrki3b as its
    /// win-once guard. Levels 6 to 8 use lvl4lrki3b to place the walker and lvl4lrki2b to show the
    /// win once. Levels 9 and 10 use them to place walkers.
    /// </summary>
    bool lvl4lrki1b, lvl4lrki2b, lvl4lrki3b;

    /// <summary>
    /// fuellvl5 drives the level 5 refuel fill in Update, and lvl5Point starts the level 5
    /// drop-off.
    /// </summary>
    bool fuellvl5, lvl5Point;

    /// <summary>
    /// Level 5 progress objects. Start hides the three indicators and shows lvl5p11. Each step
    /// (fuel, first passenger, second passenger) turns on the next indicator and moves the active
    /// marker to the next one, ending on lvl5p44.
    /// </summary>
    public GameObject lvl5indi1, lvl5indi2, lvl5indi3;
    public GameObject lvl5p11, lvl5p22, lvl5p33, lvl5p44;


    /// <summary>
    /// Cleared in Start and raised when the level 5 drop point is reached; it is public static so
    /// other scripts can read it.
    /// </summary>
    public static bool lvl5win = false;
    bool lvl5fuel, lvl5girl1, lvl5girl2;
    bool lvl5lrkiutri1, lvl5lrkiutri2;
    public GameObject lvl5lrki1, lvl5lrki2;

    public GameObject lvl6lrki;
    public GameObject lvl7lrki;
    public GameObject lvl8lrki;

    public GameObject lvl9lrki1, lvl9lrki2, lvl9lrki3;
    public GameObject lvl10lrki;

    /// <summary>
    /// Raised by any "fuel" pickup and lowered again when a level 5 "pasngr1" passenger boards.
    /// </summary>
    public static bool fuelKaMinMap;

    bool lvl6Chk, lvl6cchk;
    bool lvl7chck, lvl9Final;
    bool lvl10fuel, lvl10Chck, lvl10clear;
    /// <summary>
    /// Raised by a "fuel10" pickup. lvl10fuel is the instance flag that Update clears once the
    /// slider is full.
    /// </summary>
    public static bool lvl10FuelBol;
    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their values across scene loads, so Start clears them with the
        // instance flags. Instance fields such as lvl5fuel, lvl5girl1, lvl6Chk, the walker
        // place-once guards and the timers l2, l3 and l3_1 are not set here and begin at their
        // defaults.
        lvl10Chck = false;
        lvl10clear = false;
        lvl10FuelBol = false;
        lvl10fuel = false;
        lvl9Final = false;
        lvl6cchk = false;
        lvl7chck = false;
        lvl5Point = false;
        fuellvl5 = false;
        lvl4Clear = false;
        lvl4p1 = false; lvl4p2 = false; lvl4p3 = false;

        l3minMap = false; l3minMap_1 = false;
        level3Clear = false;
        larki1posLvl3 = false; larki2posLvl3 = false;
        finalPoint3 = false;
        lvl3lrki1 = false; lvl3lrki2 = false;
        pssngr3 = false;
        pssngr2 = false;
        lvl2LrkiPos = false;
        check2lvl = false;
        lvl2Clear = false;
        lvl1Clear = false;
        lvl1slider = false;
        Lvl2Win = false;
        losePnl = false;

        pssngr1 = false;
        lvl5win = false;
        fuelKaMinMap = false;
        // The crash counter restarts at 0 each time the scene starts, and the limit shown is
        // chosen from "lvl". A missing key reads as 0.
        collisionText = GameObject.Find("collisions").GetComponent<Text>();
        collisions = 0;
        // The crash limits here must match the thresholds in OnCollisionEnter: levels 1 to 5 allow
        // 5, level 6 allows 3, level 7 and above allow 1. For "lvl" 0 the text reads "0 / 0".
        if (PlayerPrefs.GetInt("lvl") == 0)
        {
            collisionText.text = collisions.ToString() + " / 0";
        }
        if (PlayerPrefs.GetInt("lvl") > 0 && PlayerPrefs.GetInt("lvl") <= 5)
        {
            collisionText.text = collisions.ToString() + " / 5";
        }
        if (PlayerPrefs.GetInt("lvl") == 6)
        {
            collisionText.text = collisions.ToString() + " / 3";
        }
        if (PlayerPrefs.GetInt("lvl") >= 7)
        {
            collisionText.text = collisions.ToString() + " / 1";
        }

        // The label first shows the raw timerCount number. The first Update replaces it with the
        // mm:ss form.
        timer = GameObject.Find("timer").GetComponent<Text>();
        timer.text = timerCount.ToString();


        // Starting slider value for each level. Level 1 gets none, so it keeps the slider's
        // current value until its drop point fills it. Refuelling on levels 5 and 10 raises the
        // value to 4, so level 5, starting at 0.3, needs about 3.7 s to fill.
        if (PlayerPrefs.GetInt("lvl") == 0)
        {
            slidr.value = 3.7f;
        }
        if (PlayerPrefs.GetInt("lvl") == 2)
        {
            slidr.value = 3.5f;
        }
        if (PlayerPrefs.GetInt("lvl") == 3)
        {
            slidr.value = 2.9f;
        }
        if (PlayerPrefs.GetInt("lvl") == 4)
        {
            slidr.value = 1.8f;
        }
        if (PlayerPrefs.GetInt("lvl") == 5)
        {
            slidr.value = 0.3f;
            lvl5indi1.SetActive(false);
            lvl5indi2.SetActive(false);
            lvl5indi3.SetActive(false);
            lvl5p11.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl") == 6)
        {
            slidr.value = 3.7f;
        }
        if (PlayerPrefs.GetInt("lvl") == 7)
        {
            slidr.value = 2.9f;
        }
        if (PlayerPrefs.GetInt("lvl") == 8)
        {
            slidr.value = 2.4f;
        }
        if (PlayerPrefs.GetInt("lvl") == 9)
        {
            slidr.value = 1.9f;
        }
        if (PlayerPrefs.GetInt("lvl") == 10)
        {
            slidr.value = 0.9f;
        }
    }



    /// <summary>
    /// Unity calls this when a contact begins, so a long scrape counts once. On level 0 the count
    /// still grows, but neither the label nor the lose panel changes. Example on level 6: the third
    /// contact sets the label to "3 / 3" and opens the lose panel.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "road")
        {
            collisions++;
            Debug.Log("COllision " + collisions);

            if (PlayerPrefs.GetInt("lvl") > 0 && PlayerPrefs.GetInt("lvl") <= 5)
            {
                collisionText.text = collisions.ToString() + " / 5";
                if (collisions >= 5)
                {
                    losepanel.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("lvl") == 6)
            {
                collisionText.text = collisions.ToString() + " / 3";
                if (collisions >= 3)
                {
                    losepanel.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("lvl") >= 7)
            {
                collisionText.text = collisions.ToString() + " / 1";
                if (collisions >= 1)
                {
                    losepanel.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Each tag has its own if, so the checks are independent; the level number then chooses which
    /// flags a pickup sets. The delayed Destroy calls leave the object in the scene for one or two
    /// seconds.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fuel")
        {
            // On level 5, fuel is the first progress step: indicator one turns on and the marker
            // moves from the first to the second.
            if (PlayerPrefs.GetInt("lvl") == 5)
            {
                lvl5indi1.SetActive(true);
                lvl5p11.SetActive(false);
                lvl5p22.SetActive(true);
            }
            // These three flags are set on every level, but Update reads fuellvl5 only on level 5,
            // where the bus stays frozen until the slider is full.
            fuelKaMinMap = true;
            fuellvl5 = true;
            lvl5fuel = true;
            Destroy(other.gameObject, 2f);
        }
        // Starts the level 10 refuel. Update then freezes the bus and fills the slider until it
        // reaches 4.
        if (other.gameObject.tag == "fuel10")
        {
            lvl10FuelBol = true;
            Destroy(other.gameObject, 1f);
            lvl10fuel = true;
        }
        // Clears all three passenger flags at once. The object is hidden, not destroyed.
        if (other.gameObject.tag == "larki")
        {
            pssngr1 = false; pssngr2 = false; pssngr3 = false;
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "point")
        {
            // Level 1 ends at the point itself: the bus is frozen and Update starts filling the
            // slider.
            if (PlayerPrefs.GetInt("lvl") == 1)
            {

                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                lvl1slider = true;
            }
            // Level 2 counts the point only after its passenger is aboard. Reaching it earlier
            // does nothing, and the trigger has to be entered again.
            if ((PlayerPrefs.GetInt("lvl") == 2) && Lvl2Win == true)
            {
                // pointRotation stores the drop point's facing for every level. The spawned walker
                // uses this facing, so it walks along the point's forward axis.
                pointRotation = other.transform.rotation;
                lvl2Clear = true;
            }
            if (PlayerPrefs.GetInt("lvl") == 3)
            {
                pointRotation = other.transform.rotation;
                finalPoint3 = true;
            }
            // Level 4 reuses lvl2Clear as its reached-the-point flag. Update also needs all three
            // passengers, so the point can be reached first and the drop-off starts when the last
            // passenger boards.
            if (PlayerPrefs.GetInt("lvl") == 4)
            {
                lvl2Clear = true;
                pointRotation = other.transform.rotation;
            }
            if (PlayerPrefs.GetInt("lvl") == 5)
            {
                pointRotation = other.transform.rotation;
                lvl5win = true;
                lvl5Point = true;
            }
            if (PlayerPrefs.GetInt("lvl") == 6)
            {
                Debug.Log("complet");
                lvl6cchk = true;
                pointRotation = other.transform.rotation;
            }
            // Levels 7, 8 and 9 share lvl7chck; Update's own level check picks which walkers run.
            if (PlayerPrefs.GetInt("lvl") == 7)
            {
                lvl7chck = true;
                pointRotation = other.transform.rotation;
            }
            if (PlayerPrefs.GetInt("lvl") == 8)
            {
                lvl7chck = true;
                pointRotation = other.transform.rotation;
            }
            if (PlayerPrefs.GetInt("lvl") == 9)
            {
                lvl7chck = true;
                pointRotation = other.transform.rotation;
            }
            if (PlayerPrefs.GetInt("lvl") == 10)
            {
                lvl10Chck = true;
                pointRotation = other.transform.rotation;
            }

        }
        // The first passenger on most levels. On level 3 it raises pssngr2 instead and marks the
        // first level 3 passenger.
        if (other.gameObject.tag == "pasngr1")
        {
            if (PlayerPrefs.GetInt("lvl") == 2)
            {
                pssngr1 = true;
                Lvl2Win = true;

                Destroy(other.gameObject, 1);
                Debug.Log(pssngr1);
            }
            if (PlayerPrefs.GetInt("lvl") == 3)
            {
                pssngr2 = true;
                lvl3lrki1 = true;
                l3minMap = true;
                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 4)
            {
                pssngr1 = true;
                lvl4p1 = true;

                Destroy(other.gameObject, 1);
            }
            // On level 5 this passenger is the second progress step, and it also lowers
            // fuelKaMinMap.
            if (PlayerPrefs.GetInt("lvl") == 5)
            {
                lvl5indi2.SetActive(true);
                lvl5p22.SetActive(false);
                lvl5p33.SetActive(true);

                pssngr1 = true;
                lvl5girl1 = true;
                Destroy(other.gameObject, 2);
                fuelKaMinMap = false;
            }
            if (PlayerPrefs.GetInt("lvl") == 6)
            {
                pssngr1 = true;
                lvl6Chk = true;
                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 7)
            {
                pssngr1 = true;

                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 8)
            {
                pssngr1 = true;

                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 9)
            {
                pssngr1 = true;

                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 10)
            {
                pssngr1 = true;

                Destroy(other.gameObject, 1);
            }
        }
        // This tag raises the pssngr2 flag. Only levels 4, 5 and 9 react to it.
        if (other.gameObject.tag == "pssngr3")
        {
            if (PlayerPrefs.GetInt("lvl") == 4)
            {
                pssngr2 = true;
                lvl4p2 = true;

                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 5)
            {
                pssngr2 = true;
                lvl5girl2 = true;

                Destroy(other.gameObject, 1);
            }
            if (PlayerPrefs.GetInt("lvl") == 9)
            {
                pssngr2 = true;

                Destroy(other.gameObject, 1);
            }
        }
        // This tag raises pssngr3 and the second-passenger flags of levels 3 and 4 on every level,
        // not only on those two.
        if (other.gameObject.tag == "pssngr2")
        {
            if (PlayerPrefs.GetInt("lvl") == 5)
            {
                lvl5indi3.SetActive(true);
                lvl5p33.SetActive(false);
                lvl5p44.SetActive(true);

            }
            pssngr3 = true;
            lvl4p3 = true;
            lvl3lrki2 = true;
            l3minMap_1 = true;
            // On level 3 the object is kept, so its trigger can be entered again; it sets the same
            // flags each time.
            if (PlayerPrefs.GetInt("lvl") != 3)
                Destroy(other.gameObject, 1);

        }
    }
    // Update is called once per frame
    void Update()
    {
        // Update plays each level's sequence from the flags the triggers set, and every branch
        // checks "lvl", so only the current level's code runs. Level 1 pins the bus to
        // pos1ClearBus each frame while the slider grows by one unit per second; from 1 it takes 3
        // s to reach 4.
        if (PlayerPrefs.GetInt("lvl") == 1 && lvl1slider)
        {
            gameObject.transform.position = pos1ClearBus.transform.position;
            gameObject.transform.rotation = pos1ClearBus.transform.rotation;
            slidr.value = slidr.value + Time.deltaTime;
            if (slidr.value >= 4f)
            {
                if (lvl1Clear == false)
                {
                    // The "level" key only goes up: if 3 is stored, clearing level 1 leaves it at
                    // 3. Every level's win uses the same check.
                    if (PlayerPrefs.GetInt("level") <= 1)
                    {
                        PlayerPrefs.SetInt("level", 1);
                    }
                    WinPanel.SetActive(true);
                    lvl1Clear = true;
                }
                // Clearing lvl1slider ends this block, so the bus is no longer pinned after the
                // win.
                lvl1slider = false;
            }

        }
        // Level 2 drop-off: the bus stays frozen while one walker leaves it, and the win comes 3 s
        // after the point is reached with the passenger aboard.
        if (PlayerPrefs.GetInt("lvl") == 2 && lvl2Clear)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            larki2lvl.SetActive(true);
            if (lvl2LrkiPos == false)
            {
                larki2lvl.transform.position = gameObject.transform.position;
                larki2lvl.transform.rotation = pointRotation;
                lvl2LrkiPos = true;
            }
            // Translate moves in the walker's own space, so it walks along the point's forward
            // axis at 0.06 units per frame. The speed depends on the frame rate: 3.6 units per
            // second at 60 fps.
            larki2lvl.transform.Translate(Vector3.forward * 0.06f);

            l2 = l2 + Time.deltaTime;
            if (l2 >= 3f)
            {
                if (check2lvl == false)
                {
                    if (PlayerPrefs.GetInt("level") <= 2)
                    {
                        PlayerPrefs.SetInt("level", 2);
                    }
                    WinPanel.SetActive(true);
                    // Clearing lvl2Clear ends this block, so the walker stops moving once the win
                    // panel shows.
                    lvl2Clear = false;
                    check2lvl = true;
                }

            }
        }
        // Level 3 needs both passengers and the point, in any order, and starts on the frame the
        // last of the three is set.
        if (PlayerPrefs.GetInt("lvl") == 3 && lvl3lrki2 && lvl3lrki1 && finalPoint3)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            larkiLvl3.SetActive(true);
            if (larki1posLvl3 == false)
            {
                larkiLvl3.transform.position = gameObject.transform.position;
                larkiLvl3.transform.rotation = pointRotation;
                larki1posLvl3 = true;
            }
            larkiLvl3.transform.Translate(Vector3.forward * 0.06f);
            l3 = l3 + Time.deltaTime;
            // The second walker leaves the bus 1 s after the first, and the win comes 1.5 s after
            // that, 2.5 s after the start. The block keeps running after the win, so both walkers
            // keep walking.
            if (l3 >= 1f)
            {
                larkiLvl3_1.SetActive(true);
                if (larki2posLvl3 == false)
                {
                    larkiLvl3_1.transform.position = gameObject.transform.position;
                    larkiLvl3_1.transform.rotation = pointRotation;
                    larki2posLvl3 = true;
                }
                l3_1 = l3_1 + Time.deltaTime;
                larkiLvl3_1.transform.Translate(Vector3.forward * 0.06f);
                if (l3_1 >= 1.5f && level3Clear == false)
                {
                    if (PlayerPrefs.GetInt("level") <= 3)
                    {
                        PlayerPrefs.SetInt("level", 3);
                    }
                    WinPanel.SetActive(true);
                    Debug.Log("chcek rk y kdsj flkasj");
                    level3Clear = true;
                }
            }


        }
        // Level 4: the three walkers leave at 0, 2 and 4 s, because each stage timer counts only
        // once the one before it reaches 2 s. The win comes at 6 s.
        if (PlayerPrefs.GetInt("lvl") == 4 && lvl4p1 && lvl4p2 && lvl4p3 && lvl2Clear)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            lrkilvl4_1.SetActive(true);
            if (lvl4lrki1b == false)
            {
                lrkilvl4_1.transform.position = gameObject.transform.position;
                lrkilvl4_1.transform.rotation = pointRotation;
                lvl4lrki1b = true;
            }
            lrkilvl4_1.transform.Translate(Vector3.forward * 0.06f);
            l2 = l2 + Time.deltaTime;
            if (l2 >= 2f)
            {
                larkilvl4_2.SetActive(true);
                if (lvl4lrki2b == false)
                {
                    larkilvl4_2.transform.position = gameObject.transform.position;
                    larkilvl4_2.transform.rotation = pointRotation;
                    lvl4lrki2b = true;
                }
                larkilvl4_2.transform.Translate(Vector3.forward * 0.06f);
                l3 = l3 + Time.deltaTime;
                if (l3 >= 2f)
                {
                    lrkilvl4_3.SetActive(true);
                    if (lvl4lrki3b == false)
                    {
                        lrkilvl4_3.transform.position = gameObject.transform.position;
                        lrkilvl4_3.transform.rotation = pointRotation;
                        lvl4lrki3b = true;
                    }
                    lrkilvl4_3.transform.Translate(Vector3.forward * 0.06f);
                    l3_1 = l3_1 + Time.deltaTime;
                    if (l3_1 >= 2f)
                    {
                        // This write repeats on every frame after the win with the same result;
                        // lvl4Clear keeps the panel to a single showing.
                        if (PlayerPrefs.GetInt("level") <= 4)
                        {
                            PlayerPrefs.SetInt("level", 4);
                        }
                        if (lvl4Clear == false)
                        {
                            WinPanel.SetActive(true);
                            lvl4Clear = true;
                            Debug.Log("Ho gya");
                        }

                    }
                }

            }


        }
        // Level 5 has two independent parts: the refuel fill and the drop-off at the point.
        if (PlayerPrefs.GetInt("lvl") == 5)
        {
            // From the starting 0.3 the fill takes about 3.7 s with the bus frozen. The value is
            // set to exactly 4 before the flag is cleared.
            if (fuellvl5)
            {
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                slidr.value = slidr.value + Time.deltaTime;
                if (slidr.value >= 4)
                {
                    slidr.value = 4;
                    fuellvl5 = false;
                    // Level 5 unfreezes the bus after refuelling. Level 10 below leaves that to
                    // playUI, which frees the bus while no passenger is boarding.
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
            }
            // The drop-off starts on reaching the point. The second walker leaves at 2 s, and the
            // win comes when l3 reaches 3 s, 5 s after the start, guarded by lvl4lrki3b.
            if (lvl5Point)
            {
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                lvl5lrki1.SetActive(true);
                if (lvl5lrkiutri1 == false)
                {
                    lvl5lrki1.transform.position = gameObject.transform.position;
                    lvl5lrki1.transform.rotation = pointRotation;
                    lvl5lrkiutri1 = true;
                }
                lvl5lrki1.transform.Translate(Vector3.forward * 0.06f);
                l2 = l2 + Time.deltaTime;
                if (l2 >= 2f)
                {
                    lvl5lrki2.SetActive(true);
                    if (lvl5lrkiutri2 == false)
                    {
                        lvl5lrki2.transform.position = gameObject.transform.position;
                        lvl5lrki2.transform.rotation = pointRotation;
                        lvl5lrkiutri2 = true;
                    }
                    lvl5lrki2.transform.Translate(Vector3.forward * 0.06f);
                    l3 = l3 + Time.deltaTime;
                    if (l3 >= 3f && lvl4lrki3b == false)
                    {
                        if (PlayerPrefs.GetInt("level") <= 5)
                        {
                            PlayerPrefs.SetInt("level", 5);
                        }
                        WinPanel.SetActive(true);

                        lvl4lrki3b = true;
                    }
                }
            }
        }
        // Levels 6, 7 and 8 follow one pattern: one walker placed once under lvl4lrki3b, and a win
        // after 3 s (4 s on level 8) shown once under lvl4lrki2b.
        if (PlayerPrefs.GetInt("lvl") == 6 && lvl6cchk)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            lvl6lrki.SetActive(true);
            if (lvl4lrki3b == false)
            {
                lvl6lrki.transform.position = gameObject.transform.position;
                lvl6lrki.transform.rotation = pointRotation;
                lvl4lrki3b = true;
            }
            lvl6lrki.transform.Translate(Vector3.forward * 0.06f);
            l2 = l2 + Time.deltaTime;
            if (l2 >= 3f && lvl4lrki2b == false)
            {
                if (PlayerPrefs.GetInt("level") <= 6)
                {
                    PlayerPrefs.SetInt("level", 6);
                }
                WinPanel.SetActive(true);

                lvl4lrki2b = true;
            }

        }
        if (PlayerPrefs.GetInt("lvl") == 7 && lvl7chck)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            lvl7lrki.SetActive(true);
            if (lvl4lrki3b == false)
            {
                lvl7lrki.transform.position = gameObject.transform.position;
                lvl7lrki.transform.rotation = pointRotation;
                lvl4lrki3b = true;
            }
            lvl7lrki.transform.Translate(Vector3.forward * 0.06f);
            l2 = l2 + Time.deltaTime;
            if (l2 >= 3f && lvl4lrki2b == false)
            {
                if (PlayerPrefs.GetInt("level") <= 7)
                {
                    PlayerPrefs.SetInt("level", 7);
                }
                WinPanel.SetActive(true);

                lvl4lrki2b = true;
            }

        }
        // Level 8 walks slower, at 0.05 units per frame, and waits 4 s.
        if (PlayerPrefs.GetInt("lvl") == 8 && lvl7chck)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            lvl8lrki.SetActive(true);
            if (lvl4lrki3b == false)
            {
                lvl8lrki.transform.position = gameObject.transform.position;
                lvl8lrki.transform.rotation = pointRotation;
                lvl4lrki3b = true;
            }
            lvl8lrki.transform.Translate(Vector3.forward * 0.05f);
            l2 = l2 + Time.deltaTime;
            if (l2 >= 4f && lvl4lrki2b == false)
            {
                if (PlayerPrefs.GetInt("level") <= 8)
                {
                    PlayerPrefs.SetInt("level", 8);
                }
                WinPanel.SetActive(true);

                lvl4lrki2b = true;
            }

        }
        // Level 9 runs all three walkers off the single timer l2. They leave at 0, 2 and 4 s, and
        // the win comes at 6 s, shown once through lvl9Final.
        if (PlayerPrefs.GetInt("lvl") == 9 && lvl7chck)
        {
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            lvl9lrki1.SetActive(true);
            if (lvl4lrki1b == false)
            {
                lvl9lrki1.transform.position = gameObject.transform.position;
                lvl9lrki1.transform.rotation = pointRotation;
                lvl4lrki1b = true;
            }
            lvl9lrki1.transform.Translate(Vector3.forward * 0.05f);
            l2 = l2 + Time.deltaTime;
            if (l2 >= 2f)
            {
                lvl9lrki2.SetActive(true);
                if (lvl4lrki2b == false)
                {
                    lvl9lrki2.transform.position = gameObject.transform.position;
                    lvl9lrki2.transform.rotation = pointRotation;
                    lvl4lrki2b = true;
                }
                lvl9lrki2.transform.Translate(Vector3.forward * 0.05f);
                if (l2 >= 4f)
                {
                    lvl9lrki3.SetActive(true);
                    if (lvl4lrki3b == false)
                    {
                        lvl9lrki3.transform.position = gameObject.transform.position;
                        lvl9lrki3.transform.rotation = pointRotation;
                        lvl4lrki3b = true;
                    }
                    lvl9lrki3.transform.Translate(Vector3.forward * 0.05f);
                    if (l2 >= 6f && lvl9Final == false)
                    {
                        if (PlayerPrefs.GetInt("level") <= 9)
                        {
                            PlayerPrefs.SetInt("level", 9);
                        }
                        WinPanel.SetActive(true);
                        lvl9Final = true;
                    }
                }
            }

        }
        // Level 10 has a refuel part and a drop-off part, like level 5.
        if (PlayerPrefs.GetInt("lvl") == 10)
        {
            // From the starting 0.9 the fill takes about 3.1 s, and the bus stays frozen when it
            // ends.
            if (lvl10fuel)
            {
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                slidr.value = slidr.value + Time.deltaTime;
                if (slidr.value >= 4)
                {
                    slidr.value = 4;
                    lvl10fuel = false;
                }
            }
            // One walker at 0.05 units per frame; the win comes after 4 s and is shown once
            // through lvl10clear.
            if (lvl10Chck)
            {
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                lvl10lrki.SetActive(true);
                if (lvl4lrki1b == false)
                {
                    lvl10lrki.transform.position = gameObject.transform.position;
                    lvl10lrki.transform.rotation = pointRotation;
                    lvl4lrki1b = true;
                }
                lvl10lrki.transform.Translate(Vector3.forward * 0.05f);
                l2 = l2 + Time.deltaTime;
                if (l2 >= 4f && !lvl10clear)
                {
                    if (PlayerPrefs.GetInt("level") <= 10)
                    {
                        PlayerPrefs.SetInt("level", 10);
                    }
                    WinPanel.SetActive(true);
                    lvl10clear = true;

                }

            }
        }

        // minutes and seconds are taken from timerCount before this frame's change, so the label
        // lags the counter by one frame. Both are floored, so 59.6 s left shows as "00:59".
        var minutes = Mathf.Floor(timerCount / 60);
        var seconds = Mathf.Floor(timerCount % 60);
        // Level 0 counts up with no limit; every other level counts down.
        if (PlayerPrefs.GetInt("lvl") == 0)
        {
            timerCount += Time.deltaTime;
        }
        else
        {
            timerCount -= Time.deltaTime;
            if (timerCount <= 0)
            {
                // timerCount is held at 0, so the label stays "00:00"; losePnl makes the lose
                // panel open only once when time runs out.
                timerCount = 0;
                if (losePnl == false)
                {
                    losepanel.SetActive(true);
                    losePnl = true;
                }

            }
        }
        // Example: 125.7 s gives 2 and 5, so the label reads "02:05". At 6000 s or more the
        // minutes take three digits.
        timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);

    }




}
