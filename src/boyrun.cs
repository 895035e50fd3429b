using UnityEngine;

public class boyrun : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along local left at one unit per second, whatever the frame rate.
		transform.Translate (Vector3.left * 1 * Time.deltaTime);
	}
}
