using UnityEngine;

/// <summary>
/// Reports whether the front-right marker is inside this trigger.
/// </summary>
public class Front_R : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Front_R"))
        {
            // Set on every physics step while the marker stays.
            animatoron.FrontR = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Cleared when any collider leaves, even one without the Front_R tag.
        animatoron.FrontR = false;
    }
}
