/*
 * Drives the in-race menus. On start it slows time to a fifth while an instruction object is
 * shown. Its public button handlers pause and resume by changing Time.timeScale, reload scenes
 * behind a loading panel, and switch between three steering control modes. The scene changes also
 * set MainMenuButtonHandler.LevelSelectionPanel, which the menu camera reads in its Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameHandler : MonoBehaviour
{


    public GameObject PauseMenuPanel, LoadingPenel;

    public GameObject steering, tlte, acceration;

    Transform SportsCars;

    public GameObject instruction;


    // Use this for initialization
    void Start()
    {
        steering.SetActive(true);
        StartCoroutine(startFirstText());

    }


    IEnumerator startFirstText()
    {

        Time.timeScale = 0.2f;
        instruction.SetActive(true);
        // WaitForSeconds counts scaled time, so at timeScale 0.2 a 4.3-second clip gives a
        // 2-second wait that lasts 10 real seconds. A clip shorter than 2.3 seconds makes the wait
        // negative, and it ends on the next frame.
        yield return new WaitForSeconds(instruction.GetComponent<AudioSource>().clip.length - 2.3f);

        Time.timeScale = 1f;
        instruction.SetActive(false);


    }
    public void PauseBtn()
    {
        // Time is slowed almost to a stop rather than set to zero; the resume, retry, home and
        // next handlers each set it back to 1.
        Time.timeScale = .00001f;
        PauseMenuPanel.SetActive(true);
    }

    public void OnResumeBtn()
    {
        Time.timeScale = 1f;
        PauseMenuPanel.SetActive(false);
    }

    public void OnRetry()
    {
        Time.timeScale = 1f;
        StartCoroutine(Loading("GamePlay"));

    }
    public void OnHome()
    {
        Time.timeScale = 1f;
        StartCoroutine(Loading("Garage"));
        MainMenuButtonHandler.LevelSelectionPanel = false;
    }




    public void OnQuit()
    {
        Application.Quit();
    }


    public void NextLevel()
    {
        Time.timeScale = 1f;
        StartCoroutine(Home());
        MainMenuButtonHandler.LevelSelectionPanel = true;
    }

    IEnumerator Home()
    {
        LoadingPenel.SetActive(true);
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene("Garage");

    }

    IEnumerator Loading(string text)
    {
        LoadingPenel.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(text);
        // LoadScene finishes loading at the end of the frame, so this line still runs on the
        // current scene's panel.
        LoadingPenel.SetActive(false);

    }



    /// <summary>
    /// Each of the three mode handlers shows exactly one of steering, tlte and acceration and sets
    /// the two RCC_Settings flags to match; Ontlte clears both flags.
    /// </summary>
    public void Onsteeting()
    {
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;


        
        steering.SetActive(false);
        tlte.SetActive(true);
        acceration.SetActive(false);
    }
    public void Ontlte()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        
        steering.SetActive(false);
        tlte.SetActive(false);
        acceration.SetActive(true);
    }
    public void Onacceration()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;

        steering.SetActive(true);
        tlte.SetActive(false);
        acceration.SetActive(false);
    }
}
