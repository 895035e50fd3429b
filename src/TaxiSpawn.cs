using UnityEngine;

public class TaxiSpawn : MonoBehaviour {

	public GameObject taxi;
	public GameObject point;
	// Use this for initialization
	void Start () {

		
		// Snaps the taxi to the spawn point once, when this component starts.
		taxi.transform.position = point.transform.position;
		taxi.transform.rotation = point.transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
