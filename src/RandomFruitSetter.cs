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
		int fruits = Random.Range (0, 3);
		Fruit [fruits].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
