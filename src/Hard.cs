using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Hard : MonoBehaviour {

	public Button[] HardButtons;
	// Use this for initialization
	void Start () {
		int HardReached = PlayerPrefs.GetInt ("HardReached", 1);
	
		// Starting at index 1 keeps the first level always playable; with HardReached 3, buttons 3
		// and up get disabled.
		for (int i = 1; i < HardButtons.Length; i++) {
			if(i>=HardReached)
				HardButtons[i].interactable=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
