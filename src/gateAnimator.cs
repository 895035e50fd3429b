/*
 * Runs the gate's Animator for 3.4 seconds each time a Player collider enters this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gateAnimator : MonoBehaviour {

	public GameObject gate;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			// Stopping by name first restarts the 3.4-second window, so an earlier run cannot
			// disable the Animator early.
			StopCoroutine("GameAnimation");
			StartCoroutine("GameAnimation");
		}
	}

	IEnumerator GameAnimation(){
		gate.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (3.4f);
		gate.GetComponent<Animator> ().enabled = false;
	}
}
