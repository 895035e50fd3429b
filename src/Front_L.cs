using UnityEngine;

/// <summary>
/// Reports whether the front-left marker is inside this trigger.
/// </summary>
public class Front_L : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Front_L"))
        {
            // Set on every physics step while the marker stays.
            animatoron.FrontL = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Cleared when any collider leaves, even one without the Front_L tag.
        animatoron.FrontL = false;
    }

}
