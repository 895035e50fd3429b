using UnityEngine;

/// <summary>
/// Holds an unassigned animation reference and does nothing each frame.
/// </summary>
public class GearRotation : MonoBehaviour {

    Animation anim;
 

    // Use this for initialization
    void Start () {
     
	}
	
	// Update is called once per frame
	void Update () {
       

    }
}
