/*
 * Sets up one timed level and counts it down. Start reads the level number stored under
 * "SelectedLevel", activates the matching level object and car, sometimes recolors that car's
 * material, and places DestinationPoint above the object tagged DestinationTag. Update then
 * decrements the static Timer each frame and shows it in timerText. Under 11 seconds it plays a
 * warning clip once. Below 1 second it plays a second clip, destroys the completion panel and
 * shows the failure panel with time almost stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour {
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it only for levels 1 to 17.
    /// </summary>
    public static float  Timer=0;
    AudioSource audioSource;
    public AudioClip[] GamePlaySpeek;
    /// <summary>
    /// This flag and warningPlayed make the timeout and warning branches in Update act once each,
    /// even though Update keeps entering those branches every frame.
    /// </summary>
    bool IsTimesUp;
    bool warningPlayed;

    public Text timerText;
    public GameObject levelfailedPanel,LevelComplete,stayTimer;
    public Transform DestinationPoint;
    Transform Destination;

    public static int SelectedLevel;

    public GameObject[] LevelArray;
    Vector3 pos;

    Transform CarsPostion;
    public GameObject[] Cars;
    public Material[] CarMaterialcolor;
   
    // Use this for initialization

    void Start ()
    {
        pos = new Vector3(0, 4, 0);
        audioSource = GetComponent<AudioSource>();
        LevelHandler.SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");

        // Level n always activates LevelArray[n-1], but the car index does not follow n: level 3
        // uses Cars[3] and level 4 uses Cars[2], for example. A level outside 1 to 17 activates
        // nothing and leaves Timer at its previous value.
        if (LevelHandler.SelectedLevel == 1)
        {
           
            LevelArray[0].SetActive(true);
            Cars[0].SetActive(true);
            Timer = 60f;
      
        }

        else if (LevelHandler.SelectedLevel == 2)
        {
            LevelArray[1].SetActive(true);
            Cars[1].SetActive(true);
            Timer = 60f;
        }

        else if (LevelHandler.SelectedLevel == 3)
        {
            LevelArray[2].SetActive(true);
            Cars[3].SetActive(true);
            Timer = 60f;
        }

        else if (LevelHandler.SelectedLevel == 4)
        {
            LevelArray[3].SetActive(true);
            Cars[2].SetActive(true);
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 5)
        {
            LevelArray[4].SetActive(true);
            Cars[1].SetActive(true);
            // Setting Material.color changes the shared material, so every renderer using
            // CarMaterialcolor[1] turns black. Levels with no color line keep whatever color the
            // material last received.
            CarMaterialcolor[1].color = Color.black;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 6)
        {
            LevelArray[5].SetActive(true);
            Cars[5].SetActive(true);
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 7)
        {
            LevelArray[6].SetActive(true);
            Cars[4].SetActive(true);
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 8)
        {
            LevelArray[7].SetActive(true);
            Cars[1].SetActive(true);
            CarMaterialcolor[1].color = Color.white;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 9)
        {
            LevelArray[8].SetActive(true);
            Cars[0].SetActive(true);
            CarMaterialcolor[0].color = Color.black;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 10)
        {
            LevelArray[9].SetActive(true);
            Cars[4].SetActive(true);
            CarMaterialcolor[4].color = Color.yellow;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 11)
        {
            LevelArray[10].SetActive(true);
            Cars[2].SetActive(true);
            CarMaterialcolor[2].color = Color.blue;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 12)
        {
            LevelArray[11].SetActive(true);
            Cars[5].SetActive(true);
            CarMaterialcolor[5].color = Color.grey;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 13)
        {
            LevelArray[12].SetActive(true);
            Cars[3].SetActive(true);
            CarMaterialcolor[3].color = Color.green;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 14)
        {
            LevelArray[13].SetActive(true);
            Cars[0].SetActive(true);
            CarMaterialcolor[0].color = Color.cyan;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 15)
        {
            LevelArray[14].SetActive(true);
            Cars[1].SetActive(true);
            CarMaterialcolor[1].color = Color.grey ;
            Timer = 60f;
        }
        else if (LevelHandler.SelectedLevel == 16)
        {
            LevelArray[15].SetActive(true);
            Cars[3].SetActive(true);
            CarMaterialcolor[3].color = Color.black;
            Timer = 60f;
        }

        else if (LevelHandler.SelectedLevel == 17)
        {
            LevelArray[16].SetActive(true);
            Cars[4].SetActive(true);
            CarMaterialcolor[4].color = Color.red;
            Timer = 60f;
        }

        // FindGameObjectWithTag finds only active objects, so this must follow the level
        // activation above. The marker sits 4 units above the found object: a destination at
        // (10,0,5) gives (10,4,5).
        Destination = GameObject.FindGameObjectWithTag("DestinationTag").transform;
        DestinationPoint.gameObject.transform.position = Destination.transform.position + pos;

    }
    // Update is called once per frame

    void Update()
    {


        Timer -= Time.deltaTime ;
        // "f0" rounds to whole seconds, so 59.6 shows as 60. Below 11 the two-decimal form
        // replaces it, so 10.456 shows as 10.46.
        timerText.text = Timer.ToString("f0");

        if (Timer < 11f)
        {
            timerText.text = Timer.ToString("f2");
            timerText.color = Color.red;

            if (!warningPlayed)
            {
                StartCoroutine(startAudioClip(GamePlaySpeek[0])); 
                warningPlayed = true;
            }
        }
        if (Timer < 1)
        {

            timerText.text = "Timer's Up";
            if (!IsTimesUp)
            {
                StartCoroutine(startAudioClip(GamePlaySpeek[1]));
                Destroy(LevelComplete);
                // With timeScale at 0.0001, deltaTime becomes tiny, so Timer barely moves after
                // the failure panel appears.
                Time.timeScale = 0.0001f;
                levelfailedPanel.SetActive(true);
                IsTimesUp = true;
            }
            stayTimer.SetActive(false);

        }
    }

    IEnumerator startAudioClip(AudioClip sound)
    {
        audioSource.clip = sound;
        audioSource.enabled = true;
        // The wait runs on scaled time, so after the timeout slowdown the source stays enabled far
        // longer than the clip in real time. At 0.0001, a 2-second clip keeps it enabled for about
        // 20000 seconds.
        yield return new WaitForSeconds(audioSource.clip.length);
        audioSource.enabled = false;
    }


}
