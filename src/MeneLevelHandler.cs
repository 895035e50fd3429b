/*
 * Stores the chosen level under "SelectedLevel", which LevelHandler.Start reads, and loads
 * GamePlay. The loading object is shown in the same call, while the load completes at the end of
 * the frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MeneLevelHandler : MonoBehaviour {

    public GameObject loading;

    // Use this for initialization
    void Start ()
    {

    }
    // Update is called once per frame
    void Update () {
	
	}


    public void Levels(int level)
    {

        PlayerPrefs.SetInt("SelectedLevel", level);
        StartCoroutine(Loading());

            SceneManager.LoadScene("GamePlay");

    }
    IEnumerator Loading()
    {

        loading.SetActive(true);

        yield return new WaitForSeconds(5f );

    }
}
