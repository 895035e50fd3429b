using UnityEngine;

/// <summary>
/// Reports whether the rear-right marker is inside this trigger.
/// </summary>
public class Rear_R : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Rear_R"))
        {
            // Set on every physics step while the marker stays.
            animatoron.RearR = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Cleared when any collider leaves, even one without the Rear_R tag.
        animatoron.RearR = false;
    }
}
