using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (LoadMenu ());
		AdsManager.Instance.ShowBannerAtTopLeft ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Holds the loading screen for 8 s, then loads build index 1.
	/// </summary>
	IEnumerator LoadMenu(){
		yield return new WaitForSeconds (8f);
		Application.LoadLevel(1);
	}
}
