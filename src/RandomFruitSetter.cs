using UnityEngine;

public class RandomFruitSetter : MonoBehaviour {

	public GameObject[] Fruit;
	// Use this for initialization
	public RandomFruitSetter()
	{
		
		
	}
	void Start () {
		// The max is exclusive, so only the first three entries can be picked; the array needs at
		// least three.
		Fruit [Random.Range (0, 3)].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
