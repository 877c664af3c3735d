/*
 * Two public methods each open a fixed social-media page in the browser through
 * Application.OpenURL.
 */
using UnityEngine;

public class FB : MonoBehaviour {

	public FB()
	{
		
		
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void FBd()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleStudio-000000000000000/");
	}

	public void Insta()
	{
		Application.OpenURL ("https://www.instagram.com/examplestudio/?hl=en");
	}
	
}
