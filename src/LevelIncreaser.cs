/*
 * Adds up elapsed time and activates spawners at set thresholds: RightUp after 3 seconds, LeftDown
 * after 10, RightDown after 30.
 */
using UnityEngine;

public class LevelIncreaser : MonoBehaviour {

	public  GameObject Left1;
	public GameObject LeftDown;
	public GameObject RightUp;
	public GameObject RightDown;
	float timer;

	public LevelIncreaser()
	{
		

	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
	

		// Past each threshold SetActive(true) repeats every frame, which changes nothing once the
		// object is active.
		if (timer > 3) {
						RightUp.SetActive (true);
				}

		    if (timer > 10) {
			LeftDown.SetActive(true);
			}

		    if (timer > 30) {
			RightDown.SetActive(true);
			}




	}
}
