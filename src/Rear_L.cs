using UnityEngine;

/// <summary>
/// Reports whether the rear-left marker is inside this trigger.
/// </summary>
public class Rear_L : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Rear_L"))
        {
            // Set on every physics step while the marker stays.
            animatoron.RearL = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Cleared when any collider leaves, even one without the Rear_L tag.
        animatoron.RearL = false;
    }

}
