/*
 * Each left mouse press plays the throw clip once and spawns a knife at the position of
 * KnifInsPos.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class KnifeThrower : MonoBehaviour {
	public GameObject KnifeGB;
	public GameObject KnifInsPos;
	public float Timewaitforanotherknife;
	public AudioSource KnifeAudioSurce;
	public AudioClip knifeclip;
	// Use this for initialization 

	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// GetMouseButtonDown is true only in the frame the button goes down, so holding it spawns
		// just one knife.
		if (Input.GetMouseButtonDown (0)) {
			KnifeAudioSurce.PlayOneShot(knifeclip);
			Instantiate (KnifeGB, KnifInsPos.transform.position, Quaternion.identity);
			StartCoroutine("waitforsec");
		    
		}
	}

	IEnumerator waitforsec()
	{
	yield return new WaitForSeconds(Timewaitforanotherknife);
	}
}
