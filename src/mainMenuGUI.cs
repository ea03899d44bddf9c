/*
 * Drives the main menu's panel flow: button handlers play the click sound, switch between the
 * main, bus-selection and two level-selection panels, and store choices in PlayerPrefs. The
 * selected bus lives under key "bus" and is kept within 1..5 by Start, NextBus and PreviousBus.
 * Update reads that key every frame to show the matching bus model and the unlock overlay. The
 * level choice goes to key "lvl" before an async scene load, with 0 meaning endless mode. Sound
 * flips key "sound" and sets soundCheck so that Update applies the mute state once.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenuGUI : MonoBehaviour
{
    [SerializeField]
    GameObject mainMenu, BusSelection, LevelSelection1, LevelSelectionOriginal, mainMenuSound, loadingScreeen, bus1, bus2, bus3, bus4, bus5, unlockBus;
    bool soundCheck, lockCheck;
    public Button[] lockArray;
    public AudioSource son;
    void Start()
    {
        son = gameObject.GetComponent<AudioSource>();
        // When playUI.nextBtn is set, the menu opens straight on the level list instead of the
        // main panel.
        if (playUI.nextBtn)
        {
            mainMenu.SetActive(false);
            LevelSelectionOriginal.SetActive(true);
        }
        Time.timeScale = 1;
        // GetInt returns 0 for a missing key, so a first run stores bus 1 and the bus display
        // starts on the first bus.
        if (PlayerPrefs.GetInt("bus") <= 0)
        {
            PlayerPrefs.SetInt("bus", 1);
        }
        // soundCheck starts true so that the first Update applies the stored mute setting.
        soundCheck = true;
        lockCheck = false;

    }
    public void Play()
    {
        son.Play();
        BusSelection.SetActive(true);
        mainMenu.SetActive(false);
    }

    public void BackToPlay()
    {
        son.Play();
        BusSelection.SetActive(false);
        mainMenu.SetActive(true);
    }

    public void More(string more)
    {
        son.Play();
        Application.OpenURL(more);

    }
    public void RateUs(string rate)
    {
        son.Play();
        Application.OpenURL(rate);
    }
    public void Quit()
    {
        son.Play();
        Application.Quit();
    }

    public void Sound()
    {
        son.Play();
        // A value of 0 means unmuted and becomes 1; any other value is treated as muted and reset
        // to 0.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);

        }
        soundCheck = true;

    }
    public void BusSelect()
    {
        son.Play();

        PlayerPrefs.SetInt("bus", PlayerPrefs.GetInt("bus"));
        LevelSelection1.SetActive(true);
        BusSelection.SetActive(false);

    }

    public void BackToBusSelection()
    {
        son.Play();
        BusSelection.SetActive(true);
        LevelSelection1.SetActive(false);
    }
    public void NextBus()
    {
        son.Play();
        // The bus number is capped at 5: from 4 it becomes 5, and from 5 it stays 5.
        if (PlayerPrefs.GetInt("bus") < 5)
        {
            PlayerPrefs.SetInt("bus", PlayerPrefs.GetInt("bus") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("bus", 5);
        }
    }
    public void PreviousBus()
    {
        son.Play();
        // The bus number is floored at 1: from 2 it becomes 1, and a value of 1 or lower is set to
        // 1.
        if (PlayerPrefs.GetInt("bus") > 1)
        {
            PlayerPrefs.SetInt("bus", PlayerPrefs.GetInt("bus") - 1);
        }
        else
        {


            PlayerPrefs.SetInt("bus", 1);
        }
    }
    public void EndLess(string end)
    {
        son.Play();
        loadingScreeen.SetActive(true);
        SceneManager.LoadSceneAsync(end);
        // LoadSceneAsync finishes over later frames, so storing "lvl" as 0 after the call still
        // happens before the new scene starts.
        PlayerPrefs.SetInt("lvl", 0);

    }
    public void LevelMode()
    {
        son.Play();
        LevelSelectionOriginal.SetActive(true);
        LevelSelection1.SetActive(false);
    }

    public void BackToLevelSelection1()
    {
        son.Play();
        LevelSelection1.SetActive(true);
        LevelSelectionOriginal.SetActive(false);
    }
    public void LevelSected(int a)
    {
        son.Play();
        loadingScreeen.SetActive(true);
        // The chosen level number is saved before the "gamePlay" load begins.
        PlayerPrefs.SetInt("lvl", a);
        SceneManager.LoadSceneAsync("gamePlay");      
    }
    /// <summary>
    /// Shows only the bus model that matches the stored number; values outside 1..5 leave every
    /// model unchanged. Bus 1 always hides the unlock overlay. For buses 2 to 5, the overlay is
    /// hidden when "unlockBus" is 1 or when the per-bus key is 1, for example "sbu3" for bus 3.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("bus") == 1)
        {
            bus1.SetActive(true);
            bus2.SetActive(false);
            bus3.SetActive(false);
            bus4.SetActive(false);
            bus5.SetActive(false);
            unlockBus.SetActive(false);
           
        }
        if (PlayerPrefs.GetInt("bus") == 2)
        {
            bus1.SetActive(false);
            bus2.SetActive(true);
            bus3.SetActive(false);
            bus4.SetActive(false);
            bus5.SetActive(false);
            if (PlayerPrefs.GetInt("unlockBus") == 1 || PlayerPrefs.GetInt("sbu" + PlayerPrefs.GetInt("bus")) == 1)
            {
                unlockBus.SetActive(false);

            }
            else
            {
                unlockBus.SetActive(true);

            }

        }
        if (PlayerPrefs.GetInt("bus") == 3)
        {
            bus1.SetActive(false);
            bus2.SetActive(false);
            bus3.SetActive(true);
            bus4.SetActive(false);
            bus5.SetActive(false);
            if (PlayerPrefs.GetInt("unlockBus") == 1 || PlayerPrefs.GetInt("sbu" + PlayerPrefs.GetInt("bus")) == 1)
            {
                unlockBus.SetActive(false);

            }
            else
            {
                unlockBus.SetActive(true);

            }
        }
        if (PlayerPrefs.GetInt("bus") == 4)
        {
            bus1.SetActive(false);
            bus2.SetActive(false);
            bus3.SetActive(false);
            bus4.SetActive(true);
            bus5.SetActive(false);
            if (PlayerPrefs.GetInt("unlockBus") == 1 || PlayerPrefs.GetInt("sbu" + PlayerPrefs.GetInt("bus")) == 1)
            {
                unlockBus.SetActive(false);

            }
            else
            {
                unlockBus.SetActive(true);

            }
        }
        if (PlayerPrefs.GetInt("bus") == 5)
        {

            bus1.SetActive(false);
            bus2.SetActive(false);
            bus3.SetActive(false);
            bus4.SetActive(false);
            bus5.SetActive(true);
            if (PlayerPrefs.GetInt("unlockBus") == 1 || PlayerPrefs.GetInt("sbu" + PlayerPrefs.GetInt("bus")) == 1)
            {
                unlockBus.SetActive(false);

            }
            else
            {
                unlockBus.SetActive(true);

            }
        }
        // Mute is set only when soundCheck is true, which happens on the first frame and after
        // each Sound call, and the flag is then cleared so the state is not reapplied every frame.
        if (soundCheck)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                mainMenuSound.GetComponent<AudioSource>().mute = false;

            }
            else
            {
                mainMenuSound.GetComponent<AudioSource>().mute = true;

            }
            soundCheck = false;
        } 
    }
}
