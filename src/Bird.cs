/*
 * Flies a bird left or right at a speed rolled once in Start from speedRStart to speedREnd, and
 * destroys it on touching a Destroy-tagged object.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	public Rigidbody2D birdRb;
	public float speedRStart;
	public float speedREnd;
	public bool Left;
	private float speed;
	public Bird()
	{
		

	}
	// Use this for initialization
	void Start () {
	
		speed = Random.Range (speedRStart, speedREnd);
	}
	
	// Update is called once per frame
	void Update () {
	// Velocity is rewritten every frame, so a collision cannot slow or deflect the bird for long.
	if(Left)
	birdRb.velocity = Vector3.left * speed;
	
		if(!Left)
		birdRb.velocity = Vector3.right * speed;
	
	
	}

	void OnCollisionEnter2D(Collision2D col)
	{

	if (col.gameObject.CompareTag ("Destroy")) {
			Destroy (this.gameObject);
		}

	}
}
