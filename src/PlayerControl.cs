/*
 * Handles the end of a level and the in-level menu on the player's object. When the player stays
 * inside a trigger tagged EndPoint, it nearly stops time, shows the complete panel, switches ads,
 * and raises the saved "Reached" progress to one past the current "Level". The pause, replay,
 * next, resume and home buttons set timeScale and switch panels or scenes. The static IsNextLevel
 * flag carries the next-level choice to LevelSelection.Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

 

public class PlayerControl : MonoBehaviour
{
    public GameObject CompletePanel, PausePanel, FailPanel;
    public static bool IsNextLevel=false;

    public static bool IsSplashShow = false;

    void Start()
    {

        // Ensures normal speed on every load of this scene, however the previous scene left
        // timeScale.
        Time.timeScale = 1;




    }
    void Update()
    {


    }
    public void OnCollisionEnter(Collision other)
    {
         
    }
    /// <summary>
    /// OnTriggerStay fires on each physics step while the colliders overlap, so this block repeats,
    /// though rarely once time is slowed. The progress writes change nothing after the first run.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
         
        
        if (other.gameObject.CompareTag("EndPoint"))
        {
            Time.timeScale = 0.000001f;
            PausePanel.SetActive(false);
            FailPanel.SetActive(false);
            CompletePanel.SetActive(true);

            AdsManager.Instance.HideBanner();
            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.FailAd_Heyzapp_Unity_Admob();



            // Level n raises Reached to n+1 only when the stored value is at most n+1, so
            // replaying level 2 with Reached 6 keeps 6. A missing Reached key reads as 0 and is
            // raised. Levels above 10 change nothing.
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                if (PlayerPrefs.GetInt("Reached") <= 2)
                {
                    PlayerPrefs.SetInt("Reached", 2);
                }

            }



            else if (PlayerPrefs.GetInt("Level") == 2)
           {
                if (PlayerPrefs.GetInt("Reached") <= 3)
                {
                    PlayerPrefs.SetInt("Reached", 3);
                }

            }



            else if (PlayerPrefs.GetInt("Level") == 3)
            {
                if (PlayerPrefs.GetInt("Reached") <= 4)
                {
                    PlayerPrefs.SetInt("Reached", 4);
                }

            }

            else if (PlayerPrefs.GetInt("Level") == 4)
            {
                if (PlayerPrefs.GetInt("Reached") <= 5)
                {
                    PlayerPrefs.SetInt("Reached", 5);
                }

            }

            else if (PlayerPrefs.GetInt("Level") == 5)
            {
                if (PlayerPrefs.GetInt("Reached") <= 6)
                {
                    PlayerPrefs.SetInt("Reached", 6);
                }

            }



            else if (PlayerPrefs.GetInt("Level") == 6)
            {
                if (PlayerPrefs.GetInt("Reached") <= 7)
                {
                    PlayerPrefs.SetInt("Reached", 7);
                }

            }

            else if (PlayerPrefs.GetInt("Level") == 7)
            {
                if (PlayerPrefs.GetInt("Reached") <= 8)
                {
                    PlayerPrefs.SetInt("Reached", 8);
                }

            }

            else if (PlayerPrefs.GetInt("Level") == 8)
            {
                if (PlayerPrefs.GetInt("Reached") <= 9)
                {
                    PlayerPrefs.SetInt("Reached", 9);
                }
            }

            else if (PlayerPrefs.GetInt("Level") == 9)
            {
                if (PlayerPrefs.GetInt("Reached") <= 10)
                {
                    PlayerPrefs.SetInt("Reached", 10);
                }

            }

            else if (PlayerPrefs.GetInt("Level") == 10)
            {
                if (PlayerPrefs.GetInt("Reached") <= 11)
                {
                    PlayerPrefs.SetInt("Reached", 11);
                }

            }


        }


    }

    public void OnCLickPause()
    {
       
        Time.timeScale = .000001f;
        CompletePanel.SetActive(false);
        FailPanel.SetActive(false);
        PausePanel.SetActive(true);

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowBannerAtTopLeft();
        AdsManager.Instance.PauseAd_Unity_Heyzapp_Admob();

    }
    public void OnCLickRepaly()
    {
       
        Time.timeScale = 1f;
        // LoadScene completes at the end of the frame, so the ad calls below still run on this
        // frame.
        SceneManager.LoadScene("MainPlay");

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }

    public void OnClickNext()
    {
       // Read and cleared by LevelSelection.Awake so the menu opens on the level panel.
       IsNextLevel = true;
        Time.timeScale = 1f;
        SceneManager.LoadScene("Loading");
        AdsManager.Instance.HideBanner();
    }
    public void OnClickResume()
    {
            Time.timeScale = 1f;
         CompletePanel.SetActive(false);
        PausePanel.SetActive(false);
        FailPanel.SetActive(false);

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
    public void OnClickHome()
    {
        Time.timeScale = 1;
        IsSplashShow = true;
        SceneManager.LoadScene("Loading");

        AdsManager.Instance.HideBanner();

    }

}
