/*
 * When an object tagged collide enters this trigger, sets the Animator bool Working and freezes
 * the truck's Z position for 9.03 seconds of scaled time, then clears every constraint on its
 * Rigidbody.
 */
using UnityEngine;
using System.Collections;

public class animationworking : MonoBehaviour {

    Animator TruckAnimator;
    public GameObject TruckObject;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("collide"))
        {
            StartCoroutine("Animation");
        }
    }
    IEnumerator Animation()
    {
        TruckAnimator = this.gameObject.GetComponent<Animator>();
        TruckAnimator.SetBool("Working",true);
        TruckObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
        yield return new WaitForSeconds(9.03f);
        TruckObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;


    }
}
