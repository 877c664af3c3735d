/*
 * Plays scene 0 through the stub engine with the same commands the example's Main reads, and
 * checks both the live objects in Engine.Objects and the log lines the stubs print. The
 * constructor points the console at a fresh writer for each test, so Count sees only that test's
 * lines. Engine time and PlayerPrefs are static, so Load sets the best score each time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scene 0 through the engine and the player's commands.
public class GameTests {

	StringWriter output = new StringWriter ();

	public GameTests () {
		System.Console.SetOut (output);
		Engine.Scenes.Clear ();
		Engine.Scenes.Add (Scene.Build);
	}

	static void Load (int best, params string[] commands) {
		PlayerPrefs.SetInt ("Highscore", best);
		Application.LoadLevel (0);
		Engine.Run (Time.deltaTime);
		Command (commands);
	}

	static void Command (params string[] commands) {
		foreach (var command in commands)
			Scene.Command (command);
	}

	static GameObject Find (string name) => Engine.Objects.Find (o => o.name == name);

	static string BestScore => Find ("BestScore").GetComponent<Text> ().text;

	/// <summary>
	/// Single throws unless exactly one Fruit-tagged object is active, so this also checks that
	/// only one fruit is shown.
	/// </summary>
	static FruitScript Fruit => Engine.Objects.Single (o => o.CompareTag ("Fruit") && o.activeInHierarchy).GetComponent<FruitScript> ();

	/// <summary>
	/// Splitting on the text leaves one more piece than there are matches: a log holding "sound
	/// knife" twice splits into three.
	/// </summary>
	int Count (string text) => output.ToString ().Split (text).Length - 1;

	// A bird of a spawner's own prefab, in the path of the next knife.
	static GameObject Spawn (bool red, float y = -3.5f) {
		var spawner = Find ("RightUp").GetComponent<BirdINs> ();
		return Object.Instantiate (red ? spawner.RedBird : spawner.Bird, new Vector3 (0, y), Quaternion.identity);
	}

	[Fact]
	public void StartScreenShowsBestScore () {
		Load (7);
		Assert.Equal ("Best 7", BestScore);
	}

	[Fact]
	public void PlayHidesStartScreenAndShowsOneFruit () {
		Load (0, "play", "0.02");
		Assert.All (new[] { "TapToPlay", "FaceBook", "Insta", "GiftUS" }, n => Assert.False (Find (n).activeInHierarchy));
		Assert.Equal ("", BestScore);
		Assert.True (Find ("Game").activeInHierarchy);
		Assert.NotNull (Fruit);
	}

	[Fact]
	public void SocialButtonsOpenPagesOnlyBeforePlay () {
		Load (0, "facebook", "instagram", "play", "facebook", "instagram");
		Assert.Equal (2, Count ("open "));
		Assert.Equal (1, Count ("open https://www.facebook.com/"));
	}

	[Fact]
	public void TapThrowsRisingKnife () {
		Load (0, "play", "0.02", "tap");
		Assert.Equal (1, Count ("sound knife"));
		Assert.Equal (1, Count ("+ Knife (0.0, -4.0)"));
		Command ("0.1");
		Assert.Equal (-3, Find ("Knife").transform.position.y, 1);
	}

	[Fact]
	public void KnifeScoresAtFruitAndKeepsHigherBest () {
		foreach (var best in new[] { 0, 5 }) {
			// For the knife, the fruit's box begins at 3.5 - 0.8 = 2.7, which is 6.7 units above
			// -4; at speed 10 that takes about 0.67 s, so 0.68 s reaches it.
			Load (best, "play", "0.02", "tap", "0.68");
			var fruit = Fruit;
			Assert.Equal ("1", fruit.ScoreDispText.text);
			Assert.Equal (System.Math.Max (best, 1), PlayerPrefs.GetInt ("Highscore"));
			// Since . does not match a newline, the Slices clone must be logged on the very line
			// after the coin sound.
			Assert.Matches ("sound coin[12]\n.*\\+ Slices", output.ToString ());
			Assert.Equal ((fruit.changedcolor, fruit.FruitChangeColor, fruit.changesize), (Camera.main.backgroundColor, fruit.fruitsprite.color, fruit.transform.localScale));
			Assert.Null (Find ("Knife"));
			Command ("0.1");
			Assert.Equal ((fruit.ogcolor, fruit.FruitOgColor, fruit.ogsize), (Camera.main.backgroundColor, fruit.fruitsprite.color, fruit.transform.localScale));
		}
	}

	[Fact]
	public void KnifeThroughRedBirdScoresBonus () {
		Load (0, "play", "0.02");
		var bird = Spawn (true);
		Command ("tap", "0.04");
		Assert.DoesNotContain (bird, Engine.Objects);
		Assert.Equal (1, Count ("+ Blood"));
		Command ("1");
		Assert.Equal (10, Fruit.score);
		Assert.Equal (1, Count ("sound bonus"));
	}

	[Fact]
	public void KnifeIntoBirdReloadsLevel () {
		Load (0, "play", "0.02", "tap", "1");
		Spawn (false);
		Command ("tap", "0.04");
		Assert.Equal (1, Count ("+ Blood"));
		// One load comes from Load itself, so 2 means the hit reloaded the level once.
		Assert.Equal (2, Count ("load level 0"));
		Assert.False (Find ("Game").activeInHierarchy);
		Assert.Equal ("Best 1", BestScore);
		Assert.DoesNotContain (Engine.Objects, o => o.GetComponent<FruitScript> ()?.score > 0);
	}

	[Fact]
	public void SpawnerMakesBirdsAtOnceAndAgainLater () {
		Load (0, "play", "0.02");
		// This text also matches RedBird clones at Left1's spot, so red and plain birds both
		// count.
		Assert.Equal (1, Count ("Bird (-4.0, 2.0)"));
		Command ("0.98");
		Assert.Equal (1, Count ("Bird (-4.0, 2.0)"));
		Command ("4.02");
		Assert.True (Count ("Bird (-4.0, 2.0)") >= 2);
	}

	[Fact]
	public void BirdKeepsPaceAndIsRemovedAtWall () {
		Load (0);
		var bird = Spawn (false, 1);
		Command ("0.5");
		float x = bird.transform.position.x;
		Command ("0.5");
		float pace = x - bird.transform.position.x;
		// The bounds 0.75 and 1.5 are the prefab's speedRStart 1.5 and speedREnd 3 times the 0.5 s
		// wait; the next check asks for the same distance again.
		Assert.InRange (pace, 0.75f, 1.5f);
		Command ("0.5");
		Assert.Equal (pace, x - pace - bird.transform.position.x, 3);
		Command ("8");
		Assert.DoesNotContain (bird, Engine.Objects);
	}

	[Fact]
	public void LanesOpenAfter3And10And30Seconds () {
		Load (0, "play", "0.02");
		// Counting from play, the waits reach 2.92 then 3.12 s, 9.92 then 10.12 s, and 29.92 then
		// 30.12 s, straddling 3, 10 and 30.
		foreach (var (lane, wait) in new[] { ("RightUp", "2.9"), ("LeftDown", "6.8"), ("RightDown", "19.8") }) {
			Command (wait);
			Assert.False (Find (lane).activeInHierarchy);
			Command ("0.2");
			Assert.True (Find (lane).activeInHierarchy);
		}
	}

	[Fact]
	public void BloodAndSlicesGoAfterOneSecond () {
		Load (0);
		var made = new[] { Find ("Game").GetComponent<KnifeThrower> ().KnifeGB.GetComponent<Knife> ().Blood, Find ("Fruit1").GetComponent<FruitScript> ().Slices }.Select (o => Object.Instantiate (o, new Vector3 (), Quaternion.identity)).ToList ();
		Command ("1");
		Assert.Equal (2, made.Count (Engine.Objects.Contains));
		Command ("0.04");
		Assert.Equal (0, made.Count (Engine.Objects.Contains));
	}
}
