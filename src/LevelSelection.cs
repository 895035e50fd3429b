/*
 * Runs the main menu's panels. Awake shows the main menu, or the level panel when a finished level
 * set PlayerControl.IsNextLevel. Start locks level buttons beyond the stored "Reached" progress
 * and switches ads. Each Mission method hides every panel except loading, records its number in
 * the static lev, and starts the LoadingPanel coroutine. After five scaled seconds that coroutine
 * writes lev to "Level" and loads MainPlay, where PlayerControl reads it back. The remaining
 * handlers switch panels, show or hide the exit confirmation, quit, or open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour {
    public GameObject MainMenuPanel, LevelPanel, LoadinPanel, GaragePanel, Image;
    public Button[] levelButtons;
    public static int lev;


    // Use this for initialization
    void Awake ()
    {
        LoadinPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        // The flag is cleared here so that only the first menu load after OnClickNext opens the
        // level panel directly.
        if(PlayerControl.IsNextLevel)
        {
            LoadinPanel.SetActive(false);
            MainMenuPanel.SetActive(false);
            LevelPanel.SetActive(true);
            PlayerControl.IsNextLevel = false;
        }

    }
    public void Start()
    {
        // Defaults to 1 when nothing is stored yet, which leaves only the first button enabled.
        int levelReached = PlayerPrefs.GetInt("Reached", 1);

        // Starts at 1, so button 0 is never locked. Button i is disabled when i >= levelReached,
        // so Reached 3 keeps buttons 0, 1 and 2 usable and locks the rest.
        for (int i = 1; i < levelButtons.Length; i++)
        {
            if (i >= levelReached)
            {
                levelButtons[i].interactable = false;
            }
        }
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowInterstitial();

    }

    public void Mission1()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 1;
        // Started by its name as a string, so renaming the LoadingPanel method breaks this call
        // without a compile error.
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission2()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 2;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission3()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 3;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission4()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 4;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission5()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 5;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission6()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 6;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission7()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 7;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission8()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 8;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission9()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 9;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void Mission10()
    {
        MainMenuPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        LoadinPanel.SetActive(true);
        lev = 10;
        StartCoroutine("LoadingPanel");
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }


    IEnumerator LoadingPanel()
    {

        LoadinPanel.SetActive(true);

        // The three waits add up to five seconds of scaled time before the level is stored and the
        // scene loads.
        yield return new WaitForSeconds(3f);
        
            yield return new WaitForSeconds(1f);

        yield return new WaitForSeconds(1f);

        // Saved just before the load so that PlayerControl in MainPlay reads this level number
        // when raising progress.
        PlayerPrefs.SetInt("Level", lev);
        SceneManager.LoadScene("MainPlay");

        yield break;
    }





    /// <summary>
    /// Play leads to the garage panel rather than straight to level selection.
    /// </summary>
    public void OnClickPlay()
    {
        MainMenuPanel.SetActive(false);

        LoadinPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(true);

    }

    public void OnClickBack()
    {
        LoadinPanel.SetActive(false);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        // Each ad switch hides the current banner before showing one in another position, the same
        // order used throughout these menus.
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowBannerAtTop();
    }


    /// <summary>
    /// Image holds the exit confirmation; Yes quits and No hides it again.
    /// </summary>
    public void OnClickExit()
    {
        Image.SetActive(true);
    }

    public void OnClickExitYes()
    {
        Application.Quit();

    }

    public void OnClickExitNo()
    {
        Image.SetActive(false);

    }

    /// <summary>
    /// Opens a fixed store page externally; OnClickMore does the same for a second fixed page.
    /// </summary>
    public void OnClickRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.boatgame");
    }

    public void OnClickMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
}
