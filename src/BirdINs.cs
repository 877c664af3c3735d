using UnityEngine;
using System.Collections;

public class BirdINs : MonoBehaviour {

	public GameObject Bird;
	public GameObject RedBird;
	// Use this for initialization
	public BirdINs()
	{


	}

	void Start () {
		InsBird ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InsBird()
	{
		// The integer max is exclusive, so the roll is 1 to 9 and a red bird appears one time in nine.
		if (Random.Range (1, 10) == 5) {
			Instantiate (RedBird, transform.position, Quaternion.identity);
		} else {
			Instantiate (Bird, transform.position, Quaternion.identity);
		}
		StartCoroutine ("waitForSec");
	}

	    /// <summary>
	    /// Each spawn schedules the next after 1 to 5 seconds, so spawning repeats for as long as
	    /// this object lives.
	    /// </summary>
	    IEnumerator waitForSec()
	{
		yield return new WaitForSeconds (Random.Range (1f, 5f));
		InsBird ();
	}
}
