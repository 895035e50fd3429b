/*
 * Runs a scripted unloading sequence when the object tagged Player stays in this trigger with all
 * four animatoron corner flags set. Trigger scripts such as Rear_L and Rear_R raise those flags.
 * ReverAnimation freezes the truck, swaps box and light objects, starts the Excavator Animator and
 * waits three seconds. It then hides the markers, unfreezes the truck, and either starts FreeRide
 * (stored level 0) or shows endPoint before destroying this object. FreeRide hides seven machines
 * in each array, then shows one random forward machine and usually one different reverse machine.
 */
using UnityEngine;
using System.Collections;

public class ReverceAnimation : MonoBehaviour
{
    public GameObject Excavator, truck, box, truckbox, truckLight, truckCube;
    public GameObject front1, front2, Rear1, Rear2, Animation1, Animation2, Animation3, endPoint;

    public GameObject[] shifting_machine, shifting_machine_Reverce;
    int n, r;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {

            Animation2.SetActive(false);
            Animation3.SetActive(true);

        }
    }
    void OnTriggerStay(Collider other)
    {
        // Checked on every physics step, so several ReverAnimation runs can start before the first
        // one finishes.
        if (other.gameObject.CompareTag("Player") && (animatoron.FrontL) && (animatoron.FrontR) && (animatoron.RearL) && (animatoron.RearR))
        {
            StartCoroutine("ReverAnimation");
        }


    }

    IEnumerator ReverAnimation()
    {

        // FreezeAll holds the truck in place during the three-second sequence; setting None
        // afterwards also clears any constraint set before it.
        truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        box.SetActive(true);
        truckbox.SetActive(false);
        truckLight.SetActive(false);
        truckCube.SetActive(true);
        Excavator.GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(3f);

        front1.SetActive(false);
        front2.SetActive(false);
        Rear1.SetActive(false);
        Rear2.SetActive(false);
        Animation1.SetActive(false);
        Animation3.SetActive(false);


        truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            // Runs on the truck, which outlives this object, so the shuffle finishes after the
            // destroy below.
            truck.GetComponent<PlayerControl>().StartCoroutine(FreeRide());
        }
        else
        {
            endPoint.SetActive(true);
        }

        // Stops the other runs that OnTriggerStay started, so that only this one starts FreeRide.
        StopAllCoroutines();
        Destroy(this.gameObject);
    }


    IEnumerator FreeRide()
    {
        yield return new WaitForSeconds(1f);
        // Indices 0 to 6 are used, so both arrays need at least seven entries.
        for (int i = 0; i <= 6; i++)
        {
            shifting_machine[i].SetActive(false);
            shifting_machine_Reverce[i].SetActive(false);
        }
        yield return new WaitForSeconds(2f);
        // The int form of Random.Range leaves out the top value, so n and r are 0 to 6.
        n = Random.Range(0, 7);
        shifting_machine[n].SetActive(true);

        r = Random.Range(0, 7);
        // Up to four draws look for an r different from n. For example, n 3 with draws 3, 3, 5
        // shows reverse machine 5. Four draws equal to n, a chance of (1/7)^4, show none.
        if (r != n)
        {
            shifting_machine_Reverce[r].SetActive(true);
        }
        else
        {
            r = Random.Range(0, 7);
            if (r != n)
            {
                shifting_machine_Reverce[r].SetActive(true);
            }
            else
            {
                r = Random.Range(0, 7);
                if (r != n)
                {
                    shifting_machine_Reverce[r].SetActive(true);
                }
                else
                {
                    r = Random.Range(0, 7);
                    if (r != n)
                    {
                        shifting_machine_Reverce[r].SetActive(true);
                    }
                }
            }
        }


    }
}
