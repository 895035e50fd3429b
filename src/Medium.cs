using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Medium : MonoBehaviour {

	public Button[] MediumButtons;
	// Use this for initialization
	void Start () {
		// Defaults to 1 when nothing is saved, so only the first medium level stays enabled.
		int MediumReached = PlayerPrefs.GetInt ("MediumReached", 1);
		
		for (int i = 1; i < MediumButtons.Length; i++) {
			if(i>=MediumReached)
				MediumButtons[i].interactable=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
