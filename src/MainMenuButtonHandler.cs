/*
 * Moves the menu camera toward whichever Transform currentPos holds, starting at LevelPostion when
 * LevelSelectionPanel is set, and destroys one image per level stored under "levelUnlocked".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuButtonHandler : MonoBehaviour
{
    public Transform currentPos, LevelPostion;

    public GameObject[] images;

    public static bool LevelSelectionPanel;

    public float cameraSpeed = 0.1f;
    // Use this for initialization
    void Start()
    {

        if(LevelSelectionPanel)
        {
            currentPos = LevelPostion;
        }
        for(int i=0;i<(PlayerPrefs.GetInt("levelUnlocked")); i++)
        {
            Destroy(images[i].gameObject);
        }
    }
    // Update is called once per frame  
    void Update()
    {
        // Each frame covers cameraSpeed of the remaining distance, so 0.1 closes 10% per frame and
        // the speed depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, currentPos.position, cameraSpeed);
        transform.rotation = Quaternion.Slerp(transform.rotation, currentPos.rotation, cameraSpeed);

    }


    public void MenuButtonHandler(Transform pos)
    {
        currentPos = pos;
    }



    public void QuitBtn()
    {
        Application.Quit();
    }

}
