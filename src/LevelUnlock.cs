/*
 * On enable, raises the saved "level" value to LevelSelection.lev plus one and never lowers it.
 */
using UnityEngine;

public class LevelUnlock : MonoBehaviour {

	void  OnEnable()
	{
		if (PlayerPrefs.GetInt ("level") < LevelSelection.lev+1) {
			PlayerPrefs.SetInt ("level", LevelSelection.lev+1);
		}
	}
	void OnDisable(){

	}
}
