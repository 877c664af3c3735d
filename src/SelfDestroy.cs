using UnityEngine;
using System.Collections;

public class SelfDestroy : MonoBehaviour {

	public SelfDestroy()
	{


	}


	// Use this for initialization
	void Start () {

		StartCoroutine ("DestroyAfterSecond");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes this object one second after Start, whatever it collides with meanwhile.
	/// </summary>
	IEnumerator DestroyAfterSecond()
	{
		yield return new WaitForSeconds (1f);
		Destroy (this.gameObject);
	}
}
