using UnityEngine;

public class camscrip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Debug.Log ("Jordan");
		// For Vechile Camera
		GameObject.FindWithTag("camera").GetComponent<RCC_Camera> ().playerCar = this.gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
