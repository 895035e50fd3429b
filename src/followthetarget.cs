using UnityEngine;

public class followthetarget : MonoBehaviour {

	
	private Transform target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Searched every frame, so it turns toward whichever "Door" object currently exists. It
		// throws if there is none.
		target = GameObject.FindGameObjectWithTag ("Door").transform;
		transform.LookAt (target);
	}
}
