/*
 * Pushes a thrown knife upward at ThrowSpeed. Hitting a Bird reloads scene 0, hitting a Fruit
 * destroys the knife, and hitting a RedBird destroys that bird.
 */
using UnityEngine;

public class Knife : MonoBehaviour {

	public Rigidbody2D KnifeRb;
	public GameObject Blood;
	public float ThrowSpeed;
	public bool GameOver;
		public Knife()
	{


	}
	// Use this for initialization
	void Start () {
	
	}
	
	// knife speed 
	void FixedUpdate () {

		// Velocity is reset every physics step, so the speed stays constant.
		KnifeRb.velocity = Vector3.up * ThrowSpeed;
	}

    // collisions with different bird and cuts and also blods effect
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.CompareTag ("Bird")) {
			GameOver = true;
		
			Instantiate (Blood, transform.position, Quaternion.identity);
			Application.LoadLevel(0);

		}
	    
		
		if (col.gameObject.CompareTag ("Fruit")) {

			Destroy (gameObject);	
			
			
		}

		if (col.gameObject.CompareTag ("RedBird")) {
			// The new tag is what makes FruitScript award 10 points instead of 1 when this knife
			// reaches the fruit.
			gameObject.tag="KnifeBirdHit";
			Instantiate (Blood, transform.position, Quaternion.identity);
			Destroy(col.gameObject);
			
		}
	}
}
