using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text timeText;
	public GameObject levelFail;

	public float startTime;

	public static bool stop;

	private bool showAds;
	// Use this for initialization
	void Start () {
		showAds = true;
	}
	
	// Update is called once per frame
	void Update () {
		startTime -= Time.deltaTime;
		// Example: startTime 75.6 shows "1:16". Seconds are rounded and not zero-padded.
		string minutes = (Mathf.RoundToInt (startTime) / 60).ToString ();
		string seconds = (Mathf.RoundToInt (startTime) % 60).ToString ();

		timeText.text = minutes + ":" + seconds;

		if (startTime <= 0) {
			// Update still runs, but deltaTime becomes 0, so the time stops falling.
			Time.timeScale = 0;
			levelFail.SetActive (true);
			 // The showAds flag makes the fail ads show only once per fail.
			 if (showAds) {
				AdsManager.Instance.HideBanner ();
				AdsManager.Instance.ShowBannerAtTopLeft ();
					// Show Admob, Unity Ads, HeyZap Ads when user fail the level
					AdsManager.Instance.FailAd_Heyzapp_Unity_Admob ();
				
				}
				showAds = false;
			}
		}
}
