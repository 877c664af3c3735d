// Plays the part of the game's scene and buttons: builds scene 0 and turns input lines into clicks, taps and waits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	public static TapToPlay Start;
	public static FB Social;
	static GameObject game;

	/// <summary>
	/// Build goes in first, so it is scene 0, and LoadLevel (0) builds it at once because no frame
	/// is running; the single frame of Time.deltaTime then starts every active script before the
	/// first input line is read.
	/// </summary>
	static void Main () {
		Engine.Scenes.Add (Build);
		Application.LoadLevel (0);
		Engine.Run (Time.deltaTime);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line.Trim ());
	}

	/// <summary>
	/// The checks are independent, and a button command does nothing while its object is hidden. A
	/// number runs that many seconds in whole 0.02 s frames, rounded, so "0.5" runs 25 frames and a
	/// negative number runs none; the invariant culture keeps the decimal point the same under any
	/// locale.
	/// </summary>
	public static void Command (string line) {
		if (line == "play" && Start.gameObject.activeInHierarchy)
			Start.TsapToPlay ();
		if (line == "facebook" && Start.FaceBook.activeInHierarchy)
			Social.FBd ();
		if (line == "instagram" && Start.Insta.activeInHierarchy)
			Social.Insta ();
		if (line == "tap")
			Engine.Tap ();
		if (float.TryParse (line, CultureInfo.InvariantCulture, out float seconds))
			Engine.Run (seconds);
	}

	/// <summary>
	/// Game starts hidden and Place parents objects to it, so the score, spawners and fruits get no
	/// Start, Update or physics until game is shown; the start screen objects and the walls have no
	/// parent and act from the first frame.
	/// </summary>
	public static void Build () {
		var cam = new GameObject ("Main Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		game = new GameObject ("Game");
		game.SetActive (false);
		Start = new GameObject ("TapToPlay").AddComponent<TapToPlay> ();
		Start.Game = game;
		Start.FaceBook = new GameObject ("FaceBook");
		Start.Insta = new GameObject ("Insta");
		Start.GiftUS = new GameObject ("GiftUS");
		Start.BestScore = new GameObject ("BestScore").AddComponent<Text> ();
		Social = Start.FaceBook.AddComponent<FB> ();

		var audio = game.AddComponent<AudioSource> ();
		var thrower = game.AddComponent<KnifeThrower> ();
		thrower.KnifeGB = Body (new GameObject ("Knife", true), "Knife", 0.2f, 0.6f);
		var knife = thrower.KnifeGB.AddComponent<Knife> ();
		knife.KnifeRb = thrower.KnifeGB.GetComponent<Rigidbody2D> ();
		knife.Blood = new GameObject ("Blood", true);
		knife.Blood.AddComponent<SelfDestroy> ();
		knife.ThrowSpeed = 10;
		thrower.KnifInsPos = Place ("KnifePos", 0, -4);
		thrower.Timewaitforanotherknife = 0.2f;
		thrower.KnifeAudioSurce = audio;
		thrower.knifeclip = new AudioClip { name = "knife" };
		var levels = game.AddComponent<LevelIncreaser> ();
		levels.Left1 = Spawner ("Left1", -4, 2);
		levels.RightUp = Spawner ("RightUp", 4, 1);
		levels.LeftDown = Spawner ("LeftDown", -4, 0);
		levels.RightDown = Spawner ("RightDown", 4, -1);
		var score = Place ("Score", 0, 4.5f).AddComponent<Text> ();
		var slices = new GameObject ("Slices", true);
		slices.AddComponent<SelfDestroys> ();

		var setter = game.AddComponent<RandomFruitSetter> ();
		setter.Fruit = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Each fruit has a 1 by 1 box at (0, 3.5), straight above KnifePos at (0, -4), and all
			// three start hidden.
			var fruit = setter.Fruit [i] = Body (Place ("Fruit" + (i + 1), 0, 3.5f), "Fruit", 1, 1);
			fruit.SetActive (false);
			var script = fruit.AddComponent<FruitScript> ();
			script.fruitsprite = fruit.AddComponent<SpriteRenderer> ();
			script.FruitOgColor = new Color (1, 0.5f, 0);
			script.FruitChangeColor = new Color (1, 0, 0);
			script.ogcolor = cam.backgroundColor;
			script.changedcolor = new Color (1, 1, 1);
			script.ogsize = new Vector3 (1, 1);
			script.changesize = new Vector3 (1.2f, 1.2f);
			script.ScoreDispText = score;
			script.ScoreSoundsource = audio;
			script.coinsound = new AudioClip[] { new AudioClip { name = "coin1" }, new AudioClip { name = "coin2" } };
			script.numberofcoinsound = 2;
			script.Bonus = new AudioClip { name = "bonus" };
			script.Slices = slices;
		}
		// The walls stand at x = ±6, beyond the spawners at ±4, and are 20 tall, so they span
		// every spawner height.
		Body (new GameObject ("WallLeft"), "Destroy", 1, 20).transform.position = new Vector3 (-6, 0);
		Body (new GameObject ("WallRight"), "Destroy", 1, 20).transform.position = new Vector3 (6, 0);
	}

	/// <summary>
	/// Needs game to be set first; the object is shown only while game is active.
	/// </summary>
	static GameObject Place (string name, float x, float y) {
		var gameObject = new GameObject (name);
		gameObject.transform.parent = game.transform;
		gameObject.transform.position = new Vector3 (x, y);
		return gameObject;
	}

	/// <summary>
	/// The scale is also the box the engine tests for overlap: a 0.2 by 0.6 knife and a 1 by 1
	/// fruit touch once their centres are less than 0.8 apart vertically and 0.6 horizontally.
	/// </summary>
	static GameObject Body (GameObject body, string tag, float width, float height) {
		body.tag = tag;
		body.transform.localScale = new Vector3 (width, height);
		body.AddComponent<Rigidbody2D> ();
		return body;
	}

	static GameObject Spawner (string name, float x, float y) {
		var spawner = Place (name, x, y);
		var ins = spawner.AddComponent<BirdINs> ();
		// Left is x > 0, so the spawners at x = 4 give birds with Left true; only Left1 starts
		// active.
		ins.Bird = BirdPrefab ("Bird", x > 0);
		ins.RedBird = BirdPrefab ("RedBird", x > 0);
		spawner.SetActive (name == "Left1");
		return spawner;
	}

	static GameObject BirdPrefab (string name, bool left) {
		var bird = Body (new GameObject (name, true), name, 0.6f, 0.6f);
		var script = bird.AddComponent<Bird> ();
		script.birdRb = bird.GetComponent<Rigidbody2D> ();
		script.speedRStart = 1.5f;
		script.speedREnd = 3;
		script.Left = left;
		return bird;
	}
}
