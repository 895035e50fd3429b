/*
 * Switches the garage between two boat models with next and previous buttons, recording the choice
 * in the static boat field (1 or 2, reset to 1 on Start), and moves from the garage panel to the
 * level panel on select.
 */
using UnityEngine;

public class Garage : MonoBehaviour {

    public GameObject Boat1, Boat2, nextButton, PreviousButton, LevelPanel, GaragePanel;
    public static int boat;

    // Use this for initialization
    void Start()
    {
        PreviousButton.SetActive(false);
        boat = 1;
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void Next()
    {
        Boat1.SetActive(false);
        Boat2.SetActive(true);
        PreviousButton.SetActive(true);
        nextButton.SetActive(false);
        boat = 2;
    }

    public void Previous()
    {
        Boat1.SetActive(true);
        Boat2.SetActive(false);
        PreviousButton.SetActive(false);
        nextButton.SetActive(true);
        boat = 1;
    }

    public void SelectButton()
    {
        GaragePanel.SetActive(false);
        LevelPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowBannerAtBottomRight();
    }
}
