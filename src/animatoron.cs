/*
 * Drives a loading trigger for a truck. When a Player collider enters, one animation object is
 * swapped for another. While a Player stays inside and all four static flags are true,
 * ArrowAnimation runs: it freezes the truck, plays the excavator's Animator and waits 6.1 seconds.
 * It then hides the loading props and this trigger and resets the flags. Finally it releases the
 * truck and shows one next arrow, chosen from the saved "Level" value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class animatoron : MonoBehaviour {

	/// <summary>
	/// Scene objects switched by ArrowAnimation: the truck's Rigidbody is frozen and released, the
	/// Excavator's Animator is enabled, box and truckCube are hidden, and truckbox and truckLight
	/// are shown.
	/// </summary>
	public GameObject Excavator;
	public GameObject truck;
	public GameObject box;
	public GameObject truckbox;
	public GameObject truckLight;
	public GameObject truckCube;
	/// <summary>
	/// front1, front2, Rear1 and Rear2 are all hidden once the loading finishes.
	/// </summary>
	public GameObject front1;
	public GameObject front2;
	public GameObject Rear1;
	public GameObject Rear2;

	/// <summary>
	/// Animation2 is hidden and Animation3 shown on entry; Animation1 and Animation3 are hidden
	/// when the coroutine finishes.
	/// </summary>
	public GameObject Animation1;
	public GameObject Animation2;
	public GameObject Animation3;

	/// <summary>
	/// ArrowAnimation shows at most one of these, by an index from 0 to 6, so the array needs at
	/// least seven entries.
	/// </summary>
	public GameObject[] nextArrow;

	/// <summary>
	/// Read only when Level is 0: the first active entry among indices 0 to 6 picks the arrow with
	/// the same index.
	/// </summary>
	public GameObject[] shifting_machine_Reverce;

	/// <summary>
	/// Static, so they are shared by every instance and any other script. ArrowAnimation starts
	/// only while all four are true and resets them all to false. FrontL is set explicitly; the
	/// other three start false by default.
	/// </summary>
	public static bool FrontL = false;
	public static bool FrontR ;
	public static bool RearL ;
	public static bool RearR ;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Any collider tagged Player triggers this swap, whatever the state of the four flags.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			Animation2.SetActive (false);
			Animation3.SetActive (true);
		}
	}

	/// <summary>
	/// Runs on each physics step while a Player collider stays inside. The coroutine is started by
	/// its string name, so StopCoroutine with the same name can cancel it.
	/// </summary>
	void OnTriggerStay(Collider other){

		if (other.gameObject.CompareTag ("Player")&& FrontL == true&& FrontR == true&& RearL == true&& RearR == true) {
			StartCoroutine ("ArrowAnimation");
		}
	}

	IEnumerator ArrowAnimation(){
		// Freezing every position and rotation axis keeps the truck still while the excavator
		// animation plays.
		truck.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		Excavator.GetComponent<Animator> ().enabled = true;
		// A fixed 6.1-second wait; the length of the Animator's clip is not read.
		yield return new WaitForSeconds (6.1f);
		box.SetActive (false);
		front1.SetActive (false);
		front2.SetActive (false);
		Rear1.SetActive (false);
		Rear2.SetActive (false);
		Animation1.SetActive (false);
		Animation3.SetActive (false);
		truckCube.SetActive (false);
		truckbox.SetActive (true);
		truckLight.SetActive (true);
		// Deactivating this object stops its coroutines and its trigger callbacks. The steps below
		// still run because no yield follows.
		this.gameObject.SetActive (false);

		// After this reset, no instance can start ArrowAnimation again until all four flags are
		// set true once more.
		FrontL = false;
		FrontR = false;
		RearL = false;
		RearR = false;

		// None clears every constraint, including any the truck had before it was frozen.
		truck.GetComponent<Rigidbody> ().constraints =RigidbodyConstraints.None;

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save takes this branch. For
		// example, if entry 0 is inactive and entry 1 is active, nextArrow[1] is shown; if none of
		// entries 0 to 6 is active, no arrow appears.
		if(PlayerPrefs.GetInt("Level") == 0){

			if (shifting_machine_Reverce [0].activeSelf == true) {
				nextArrow [0].SetActive (true);
			} else if (shifting_machine_Reverce [1].activeSelf == true) {
				nextArrow [1].SetActive (true);
			} else if (shifting_machine_Reverce [2].activeSelf == true) {
				nextArrow [2].SetActive (true);
			} else if (shifting_machine_Reverce [3].activeSelf == true) {
				nextArrow [3].SetActive (true);
			} else if (shifting_machine_Reverce [4].activeSelf == true) {
				nextArrow [4].SetActive (true);
			} else if (shifting_machine_Reverce [5].activeSelf == true) {
				nextArrow [5].SetActive (true);
			} else if (shifting_machine_Reverce [6].activeSelf == true) {
				nextArrow [6].SetActive (true);
			}
		}

		// Levels 1 to 60 each map to a fixed arrow index; for example, Level 14 shows nextArrow[0]
		// and Level 12 shows nextArrow[6]. This chain is separate from the Level 0 check, and any
		// value outside 0 to 60 shows no arrow.
		if(PlayerPrefs.GetInt("Level") == 1){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 2){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 3){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 4){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 5){
			nextArrow [2].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 6){
			nextArrow [1].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 7){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 8){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 9){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 10){
			nextArrow [3].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Level") == 11){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 12){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 13){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 14){
			nextArrow [0].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 15){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 16){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 17){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 18){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 19){
			nextArrow [3].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Level") == 20){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 21){
			nextArrow [1].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 22){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 23){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 24){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 25){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 26){
			nextArrow [2].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 27){
			nextArrow [1].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 28){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 29){
			nextArrow [4].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Level") == 30){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 31){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 32){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 33){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 34){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 35){
			nextArrow [0].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 36){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 37){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 38){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 39){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 40){
			nextArrow [3].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Level") == 41){
			nextArrow [1].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 42){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 43){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 44){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 45){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 46){
			nextArrow [2].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 47){
			nextArrow [1].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 48){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 49){
			nextArrow [4].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Level") == 50){
			nextArrow [4].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 51){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 52){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 53){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 54){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 55){
			nextArrow [0].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 56){
			nextArrow [5].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 57){
			nextArrow [6].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 58){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 59){
			nextArrow [3].SetActive (true);
		}else if(PlayerPrefs.GetInt("Level") == 60){
			nextArrow [3].SetActive (true);
		}
	}
}
