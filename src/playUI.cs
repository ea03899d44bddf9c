/*
 * Sets up the gameplay scene for the level number saved under the PlayerPrefs key "lvl", then
 * reacts each frame to static flags on PlayerCode. Start applies the saved mute setting and shows
 * only that level's root object. It also copies the level's timer into PlayerCode.timerCount,
 * places the bus at its spawn point and marks the level's first map marker active. Update, for the
 * same level, swaps to a per-level camera and freezes the bus rigidbody while a passenger flag is
 * set, and steps the active map marker forward. The public button handlers play a click, then
 * pause, resume or load scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playUI : MonoBehaviour
{
    string scene;
    /// <summary>
    /// Level roots indexed by level number. timerArray and posBus are read at the same index, so
    /// both need an entry for each index used in levels.
    /// </summary>
    public GameObject[] levels;
    public GameObject pausePanel;
    public float[] timerArray;
    public GameObject[] posBus;
    public GameObject Bus;

    public GameObject camLvl2;
    public GameObject camlvl3;
    public GameObject camlvl3_1;
    public GameObject rccCam;
    public GameObject camlvl4;
    public GameObject camlvl4_1;
    public GameObject camlvl4_2;
    public GameObject camlvl5_1;
    public GameObject camlvl5_2;
    public GameObject camlvl6;
    public GameObject camlvl7;
    public GameObject camlvl8;
    public GameObject camlvl91;
    public GameObject camlvl92;
    public GameObject camlvl93;
    public GameObject camlvl10;
    /// <summary>
    /// Rigidbody of Bus, cached in Start. Update freezes it while a passenger camera is on and
    /// clears the constraints when control returns.
    /// </summary>
    Rigidbody rb;
    /// <summary>
    /// Makes the level 2 camera switch and marker step fire once. Nothing sets it back to false
    /// after Start.
    /// </summary>
    bool lvl2point1;
    public GameObject sound;
    //MINIMUM MAP INITIALIZE 

    public GameObject point1;
    public GameObject point2;
    public GameObject pointlvl3_1;
    public GameObject pointlvl3_2;
    public GameObject pointlvl3_3;
    public GameObject pointLvl4_1;
    public GameObject pointLvl4_2;
    public GameObject pointLvl4_3;
    public GameObject pointLvl4_4;
    public GameObject pL51;
    public GameObject pL52;
    public GameObject pL53;
    public GameObject pL54;
    public GameObject pl61;
    public GameObject pl62;
    public GameObject pl71;
    public GameObject pl72;
    public GameObject pl81;
    public GameObject pl82;
    public GameObject pl91;
    public GameObject pl92;
    public GameObject pl93;
    public GameObject pl94;
    public GameObject pl101;
    public GameObject pl102;
    public GameObject pl103;
    /// <summary>
    /// Static, so it keeps its value across the scene load in Next. Start clears it each time this
    /// scene starts.
    /// </summary>
    public static bool nextBtn;
    public AudioSource son;
    /// <summary>
    /// Makes the level 5 fuel marker step happen once per scene.
    /// </summary>
    bool minmp;

    // Start is called before the first frame update
    void Start()
    {
        son = gameObject.GetComponent<AudioSource>();
        nextBtn = false;
        // A saved 0 leaves the sound unmuted, and GetInt also returns 0 when the key is absent.
        // Any other value mutes it.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
           
            sound.GetComponent<AudioSource>().mute = false;
        }
        else
            sound.GetComponent<AudioSource>().mute = true;

        //////////////////////////////////////////////////////////////////////////////////// for minum map levels
        Time.timeScale = 1;
        //////////4
        if (PlayerPrefs.GetInt("lvl") == 4)
        {
            // Each level starts with its first marker active and its later ones off. Update moves
            // the active marker as the level's flags turn on. No marker setup runs for saved
            // levels below 2 or above 10.
            pointLvl4_1.GetComponent<MapMarker>().isActive = true;
            pointLvl4_2.GetComponent<MapMarker>().isActive = false;
            pointLvl4_3.GetComponent<MapMarker>().isActive = false;
            pointLvl4_4.GetComponent<MapMarker>().isActive = false;
        }
        //////////////////////2
        if (PlayerPrefs.GetInt("lvl") == 2)
        {
            point1.GetComponent<MapMarker>().isActive = true;
            point2.GetComponent<MapMarker>().isActive = false;

        }
        ////////////////////////3
        if (PlayerPrefs.GetInt("lvl") == 3)
        {
            pointlvl3_1.GetComponent<MapMarker>().isActive = true;
            pointlvl3_2.GetComponent<MapMarker>().isActive = false;
            pointlvl3_3.GetComponent<MapMarker>().isActive = false;

        }
        ///////////////////////// 5
        if (PlayerPrefs.GetInt("lvl") == 5)
        {
            pL51.GetComponent<MapMarker>().isActive = true;
            pL52.GetComponent<MapMarker>().isActive = false;
            pL53.GetComponent<MapMarker>().isActive = false;
            pL54.GetComponent<MapMarker>().isActive = false;
        }
        /////////////////////////6
        if (PlayerPrefs.GetInt("lvl") == 6)
        {
            pl61.GetComponent<MapMarker>().isActive = true;
            pl62.GetComponent<MapMarker>().isActive = false;
        }
        ///////////////////////////7
        if (PlayerPrefs.GetInt("lvl") == 7)
        {
            pl71.GetComponent<MapMarker>().isActive = true;
            pl72.GetComponent<MapMarker>().isActive = false;

        }
        ///////////////////////8
        if (PlayerPrefs.GetInt("lvl") == 8)
        {
            pl81.GetComponent<MapMarker>().isActive = true;
            pl82.GetComponent<MapMarker>().isActive = false;

        }
        ////////////////////////9
        if (PlayerPrefs.GetInt("lvl") == 9)
        {
            pl91.GetComponent<MapMarker>().isActive = true;
            pl92.GetComponent<MapMarker>().isActive = false;
            pl93.GetComponent<MapMarker>().isActive = false;
            pl94.GetComponent<MapMarker>().isActive = false;
        }
        //////////////////////////10
        if (PlayerPrefs.GetInt("lvl") == 10)
        {
            pl101.GetComponent<MapMarker>().isActive = true;
            pl102.GetComponent<MapMarker>().isActive = false;
            pl103.GetComponent<MapMarker>().isActive = false;
        }
        ////////////////////////////////////////////////////////////////////////////// minimum map levels finish
        lvl2point1 = false;
        scene = SceneManager.GetActiveScene().name;
        rb = Bus.GetComponent<Rigidbody>();
        // Only the entry whose index equals the saved level is shown; with lvl 3 and five levels,
        // levels[3] is shown and 0, 1, 2 and 4 are hidden. A saved value that is negative or not
        // below levels.Length hides every level and leaves the timer and bus where they were.
        for (int i = 0; i < levels.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("lvl"))
            {
                levels[i].SetActive(true);
            }
            else
            {
                levels[i].SetActive(false);
            }
            if (i == PlayerPrefs.GetInt("lvl"))
            {
                // Copies the level's time limit into the shared static timer. It then moves the
                // bus onto that level's spawn transform, both position and rotation.
                PlayerCode.timerCount = timerArray[i];
                Bus.transform.position = posBus[i].transform.position;
                Bus.transform.rotation = posBus[i].transform.rotation;



            }

        }
        Debug.Log("its check");

    }

    /// <summary>
    /// Reloads the gameplay scene asynchronously. Because Start sets timeScale back to 1 on load,
    /// restarting from the pause panel also unpauses.
    /// </summary>
    public void Restart()
    {
      
        son.Play();
        SceneManager.LoadSceneAsync("gamePlay");


    }

    public void Next()
    {
        
        son.Play();
        // Set before the load; since it is static, it is still true when the menu scene starts.
        nextBtn = true;
        SceneManager.LoadSceneAsync("mainMenu");

    }

    public void Home()
    {
      
        son.Play();
        SceneManager.LoadSceneAsync("mainMenu");  
    

    }

    /// <summary>
    /// Setting timeScale to 0 stops scaled time, so physics steps and pending Invoke delays halt
    /// until Resume sets it back to 1. Update keeps running every frame.
    /// </summary>
    public void Pause()
    {
        
        son.Play();
        pausePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
      
        son.Play();
        pausePanel.SetActive(false);
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {
        // Level 2: the first frame pssngr1 is true switches to camLvl2, freezes the bus and moves
        // the marker to point2. Every frame it is false restores rccCam and frees the bus. Because
        // lvl2point1 stays true, a later true pssngr1 leaves the bus free and the driving camera
        // on.
        if (PlayerPrefs.GetInt("lvl") == 2)
        {
            if (PlayerCode.pssngr1)
            {
                if (!lvl2point1)
                {
                    camLvl2.SetActive(true);
                    rccCam.SetActive(false);
                    rb.constraints = RigidbodyConstraints.FreezeAll;
                    lvl2point1 = true;


                    point1.GetComponent<MapMarker>().isActive = false;
                    point2.GetComponent<MapMarker>().isActive = true;
                }
            }
            else
            {
                camLvl2.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
                PlayerCode.pssngr1 = false;
            }
        }
        // In levels with several flags, only the first block's else hands control back; the later
        // ones only switch their own camera off, so they don't free the bus while an earlier
        // passenger boards.
        if (PlayerPrefs.GetInt("lvl") == 3)
        {
            // The two marker steps are separate checks run in order, so with both flags set,
            // marker 3 is the one left active.
            if (PlayerCode.l3minMap)
            {
                pointlvl3_1.GetComponent<MapMarker>().isActive = false;
                pointlvl3_2.GetComponent<MapMarker>().isActive = true;
            }
            if (PlayerCode.l3minMap_1)
            {
                pointlvl3_2.GetComponent<MapMarker>().isActive = false;
                pointlvl3_3.GetComponent<MapMarker>().isActive = true;
            }
            if (PlayerCode.pssngr2)
            {
                camlvl3.SetActive(true);
                rccCam.SetActive(false);
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl3.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
            // This runs after the pssngr2 block. With only pssngr3 set, that block first frees the
            // bus and turns rccCam on, then this one freezes it and turns rccCam off in the same
            // frame, and the last write is what shows.
            if (PlayerCode.pssngr3)
            {
                camlvl3_1.SetActive(true);
                rccCam.SetActive(false);
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl3_1.SetActive(false);

            }
        }
        // Level 4: each passenger flag turns on its camera and moves the marker one step (1 to 2,
        // 2 to 3, 3 to 4). The writes repeat every frame while the flag holds, so with two flags
        // set at once, the later block's marker is the one left active.
        if (PlayerPrefs.GetInt("lvl") == 4)
        {
            if (PlayerCode.pssngr1)
            {
                camlvl4.SetActive(true);
                rccCam.SetActive(false);
                pointLvl4_1.GetComponent<MapMarker>().isActive = false;
                pointLvl4_2.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;

            }
            else
            {
                camlvl4.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
            if (PlayerCode.pssngr2)
            {
                camlvl4_1.SetActive(true);
                rccCam.SetActive(false);
                pointLvl4_2.GetComponent<MapMarker>().isActive = false;
                pointLvl4_3.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl4_1.SetActive(false);
            }
            if (PlayerCode.pssngr3)
            {
                camlvl4_2.SetActive(true);
                rccCam.SetActive(false);
                pointLvl4_3.GetComponent<MapMarker>().isActive = false;
                pointLvl4_4.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl4_2.SetActive(false);
            }
        }
        // Level 5 has no pssngr2 block. pssngr1 moves the marker from 2 to 3, and pssngr3 moves it
        // from 3 to 4.
        if (PlayerPrefs.GetInt("lvl") == 5)
        {
            if (PlayerCode.pssngr1)
            {
                camlvl5_1.SetActive(true);
                rccCam.SetActive(false);
                pL52.GetComponent<MapMarker>().isActive = false;
                pL53.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                // Once lvl5win is set, the release is skipped, so the passenger camera and frozen
                // bus stay as they were at the win.
                if (!PlayerCode.lvl5win)
                {
                    camlvl5_1.SetActive(false);
                    rccCam.SetActive(true);
                    rb.constraints = RigidbodyConstraints.None;
                }
            }
            if (PlayerCode.pssngr3)
            {
                pL53.GetComponent<MapMarker>().isActive = false;
                pL54.GetComponent<MapMarker>().isActive = true;
                camlvl5_2.SetActive(true);
                rccCam.SetActive(false);
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                if (!PlayerCode.lvl5win)
                {
                    camlvl5_2.SetActive(false);
                }
            }
            // Moves the marker from 1 to 2 only the first frame the flag is seen. Without the
            // minmp guard, a flag that stays set would turn pL52 back on every frame after the
            // passenger steps had turned it off.
            if (PlayerCode.fuelKaMinMap)
            {
                if (!minmp)
                {
                    pL51.GetComponent<MapMarker>().isActive = false;
                    pL52.GetComponent<MapMarker>().isActive = true;
                    minmp = true;
                }
            }
        }
        // Levels 6, 7 and 8 each have one passenger and the same pattern: camera on, marker
        // stepped and bus frozen while the flag is set; rccCam on and bus free while it is clear.
        if (PlayerPrefs.GetInt("lvl") == 6)
        {
            if (PlayerCode.pssngr1)
            {
                camlvl6.SetActive(true);
                rccCam.SetActive(false);
                pl61.GetComponent<MapMarker>().isActive = false;
                pl62.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl6.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
        }
        if (PlayerPrefs.GetInt("lvl") == 7)
        {
            if (PlayerCode.pssngr1)
            {
                camlvl7.SetActive(true);
                rccCam.SetActive(false);
                pl71.GetComponent<MapMarker>().isActive = false;
                pl72.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl7.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
        }
        if (PlayerPrefs.GetInt("lvl") == 8)
        {
            if (PlayerCode.pssngr1)
            {
                camlvl8.SetActive(true);
                rccCam.SetActive(false);
                pl81.GetComponent<MapMarker>().isActive = false;
                pl82.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;

            }
            else
            {
                camlvl8.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
        }
        if (PlayerPrefs.GetInt("lvl") == 9)
        {

            // Level 9 steps the marker 1 to 2, 2 to 3 and 3 to 4 by passenger. With all three
            // flags set in one frame, only pl94 ends active.
            if (PlayerCode.pssngr1)
            {
                camlvl91.SetActive(true);
                rccCam.SetActive(false);
                pl92.GetComponent<MapMarker>().isActive = true;
                pl91.GetComponent<MapMarker>().isActive = false;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl91.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
            if (PlayerCode.pssngr2)
            {
                camlvl92.SetActive(true);
                rccCam.SetActive(false);
                pl93.GetComponent<MapMarker>().isActive = true;
                pl92.GetComponent<MapMarker>().isActive = false;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl92.SetActive(false);
            }
            if (PlayerCode.pssngr3)
            {
                camlvl93.SetActive(true);
                rccCam.SetActive(false);
                pl94.GetComponent<MapMarker>().isActive = true;
                pl93.GetComponent<MapMarker>().isActive = false;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl93.SetActive(false);
            }

        }
        if (PlayerPrefs.GetInt("lvl") == 10)
        {
            // The flag is cleared right after use, so it acts as a one-frame event, and the marker
            // step from 1 to 2 happens once each time the flag is raised.
            if (PlayerCode.lvl10FuelBol)
            {
                pl101.GetComponent<MapMarker>().isActive = false;
                pl102.GetComponent<MapMarker>().isActive = true;
                PlayerCode.lvl10FuelBol = false;
            }
            // This runs after the fuel step, so when both happen in one frame the marker ends on
            // 3.
            if (PlayerCode.pssngr1)
            {
                camlvl10.SetActive(true);
                rccCam.SetActive(false);
                pl102.GetComponent<MapMarker>().isActive = false;
                pl103.GetComponent<MapMarker>().isActive = true;
                rb.constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                camlvl10.SetActive(false);
                rccCam.SetActive(true);
                rb.constraints = RigidbodyConstraints.None;
            }
        }
    }
}
