using UnityEngine;
using System.Collections;

public class SelfDestroys : MonoBehaviour {
	
	public SelfDestroys()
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
	/// Same timing as SelfDestroy: the object is destroyed one second after Start.
	/// </summary>
	IEnumerator DestroyAfterSecond()
	{
		yield return new WaitForSeconds (1f);
		Destroy (this.gameObject);
	}
}
