/*
 * Shows the saved best score. TsapToPlay then clears it, starts Game and hides this object and the
 * extra buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class TapToPlay : MonoBehaviour {

	public GameObject Game;
	public GameObject FaceBook;
	public GameObject Insta;
	public GameObject GiftUS;
	public Text BestScore;

	
	public TapToPlay()
	{


	}

	// Use this for initialization
	void Start () {
		 
		// GetInt returns 0 when no Highscore is saved, which shows "Best 0".
		BestScore.text = "Best "+PlayerPrefs.GetInt ("Highscore");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void TsapToPlay()
	{
		BestScore.text =string.Empty;
		Game.SetActive (true);
		gameObject.SetActive (false);
		FaceBook.SetActive (false);
		Insta.SetActive (false);
		GiftUS.SetActive (false);
	}

}
