using UnityEngine;
using UnityEngine.UI;

public class LevelUnoclImages : MonoBehaviour {

	public GameObject[] lockimages;
	private int level;

	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("level");
		levelUnlock ();
	}

	// Update is called once per frame
	void Update () {

	}

	void levelUnlock(){
		
		// lockimages[0] belongs to level 2. A saved level of 4 hides entries 0 to 2.
		for (int i = 2; i <= level && i - 2 < lockimages.Length; i++) {
			lockimages [i - 2].SetActive (false);
		}
	}
}
