/*
 * Scores knife hits on the fruit and gives brief sound and visual feedback. A Knife-tagged hit
 * adds 1 point and a KnifeBirdHit hit adds 10, and either one updates the saved Highscore when it
 * is beaten. Each hit applies the changed colours and size, and two coroutines restore the
 * originals after 0.1 seconds. Start resets the static GameOver flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FruitScript : MonoBehaviour {

	public int score;
	public Text ScoreDispText;
    public AudioSource ScoreSoundsource;
    public AudioClip[] coinsound;
    public AudioClip Bonus;
    public int numberofcoinsound;
	public GameObject Slices;
	public Camera Cam;
	public Color ogcolor;
	public Color changedcolor;
	public Color FruitChangeColor;
	public Color FruitOgColor;
	public SpriteRenderer fruitsprite;
	public  Vector3 ogsize;
	public Vector3 changesize;
	public static bool GameOver;

	public FruitScript()
	{







	}
	// Use this for initialization


    // resetting game over and setting cam
	void Start () {
		GameOver = false;
		Cam = Camera.main;

	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log(PlayerPrefs.GetInt("Videono"));
        
        // The score text is refreshed every frame rather than on each hit.
        ScoreDispText.text = score.ToString ();
	}
	// when col detects kinfe
	void OnCollisionEnter2D(Collision2D col)
	{

		if (col.gameObject.CompareTag ("Knife")) {
			score++;
			if (score>PlayerPrefs.GetInt("Highscore"))
			{
				PlayerPrefs.SetInt("Highscore",score);
			}
            // numberofcoinsound must not exceed coinsound.Length. The integer max is exclusive, so
            // a value of 3 picks index 0, 1 or 2.
            ScoreSoundsource.PlayOneShot(coinsound[Random.Range(0, numberofcoinsound)]);
				Instantiate (Slices, transform.position, Quaternion.identity);
				fruitsprite.color = FruitChangeColor;
				gameObject.transform.localScale = changesize;
				Cam.backgroundColor = changedcolor;
				StartCoroutine ("ResetColors");
				StartCoroutine ("ResetSize");

			

		}
		   if (col.gameObject.CompareTag("KnifeBirdHit")) {

			// Example: a score of 4 becomes 14, and if the saved Highscore was 12 it is
			// overwritten with 14.
			score=score+10;
			if (score>PlayerPrefs.GetInt("Highscore"))
			{
				PlayerPrefs.SetInt("Highscore",score);
			}
            ScoreSoundsource.PlayOneShot(Bonus);
				Instantiate (Slices, transform.position, Quaternion.identity);
				fruitsprite.color = FruitChangeColor;
				gameObject.transform.localScale = changesize;
				Cam.backgroundColor = changedcolor;
				StartCoroutine ("ResetColors");
				StartCoroutine ("ResetSize");
			
			
			
		}
	}

    
     // cam and image
      // recolor and time

     IEnumerator ResetColors()
	{
		// Rapid hits start overlapping coroutines, and each one restores the originals 0.1 seconds
		// after its own hit.
		yield return new WaitForSeconds (0.1f);
		Cam.backgroundColor = ogcolor;
		fruitsprite.color = FruitOgColor;
	}
    // resizing
     IEnumerator ResetSize()
	{
		yield return new WaitForSeconds (0.1f);
		gameObject.transform.localScale = ogsize;
	}
}
