// The 2D level Jungle, made as the editor would: Lufo flies at x = -6 while the rest comes from the right.
using UnityEngine;

public static partial class Levels
{
	static void Jungle ()
	{
		HighScore corner = Score ("CornerScore", -8, 5.5f, null);
		GameObject window = Thing ("GameOverWindow", 0, 3, 0);
		GameOverWindow scores = window.AddComponent<GameOverWindow> ();
		scores.cornerScore = corner.gameObject;
		scores.windowScore = Score ("WindowScore", 1, 3.5f, window).gameObject;
		scores.bestScore = Score ("BestScore", 1, 2.5f, window).gameObject;
		// Turned inactive after its score children are made, so they go inactive with it; the
		// corner score has no parent and stays active.
		window.SetActive (false);
		GameObject paused = Thing ("PausedGraphic", 0, 3, 0);
		paused.AddComponent<SpriteRenderer> ().enabled = false;

		GameObject lufo = Thing ("Lufo", -6, 3, 0);
		Rigidbody2D body = lufo.AddComponent<Rigidbody2D> ();
		// At the 1/60 s step, drag 20 keeps 1 - 20/60 = 2/3 of the velocity each frame, and mass 5
		// gives a force a fifth of the effect it has on mass 1.
		body.mass = 5;
		body.drag = 20;
		Animator flight = lufo.AddComponent<Animator> ();
		flight.AddState ("Flying");
		flight.AddState ("Dead", 0, null, "GameOver");
		// From any state but Dead, the Dead trigger enters Dead, which sends GameOver to Lufo's
		// scripts; once in Dead, this transition is not taken again.
		flight.AddTransition (null, "Dead", "Dead");
		lufo.AddComponent<Collider2D> ();
		Lufo2D flier = lufo.AddComponent<Lufo2D> ();
		flier.pausedGraphic = paused;
		flier.HighScoreObject = corner.gameObject;
		flier.GameOverWindow = window;

		for (int i = 0; i < 3; i++) {
			GameObject gem = Hazard ("Gem" + (i + 1), 4 + 6 * i, 1.5f + 1.5f * i, "Gem");
			gem.AddComponent<Gem> ().speed = 3 + i;
		}
		GameObject bird = Hazard ("EggBird", 12, 3, "Enemy");
		Animator egg = bird.AddComponent<Animator> ();
		egg.AddState ("EggBirdIdle");
		egg.AddState ("EggBirdHide");
		egg.AddState ("EggBirdLaser");
		egg.AddTransition ("EggBirdIdle", "EggBirdHide", "Hide");
		// A trigger stays set until a transition takes it, so a FireLaser set during Idle waits
		// and fires as soon as Hide is entered.
		egg.AddTransition ("EggBirdHide", "EggBirdLaser", "FireLaser");
		egg.AddTransition (null, "EggBirdIdle", "Reset");
		EggBird eggBird = bird.AddComponent<EggBird> ();
		eggBird.speed = 3;
		eggBird.rotationSpeed = 30;

		GameObject crab = Thing ("LavaCrab", 20, 0.5f, 0);
		Animator walk = crab.AddComponent<Animator> ();
		walk.AddState ("CrabWalking");
		// Entering CrabShooting sends the ShootFireBall message to the crab's scripts, and after
		// 0.5 s, about 30 frames, the crab returns to CrabWalking.
		walk.AddState ("CrabShooting", 0.5f, "CrabWalking", "ShootFireBall");
		walk.AddTransition ("CrabWalking", "CrabShooting", "ShootFireBall");
		LavaCrab lavaCrab = crab.AddComponent<LavaCrab> ();
		lavaCrab.fireBall = Hazard ("CrabFire", 20, -20, "Enemy");
		lavaCrab.fireBall.AddComponent<CrabFire> ().speed = 3;

		GameObject tooty = Hazard ("TootyFrootyLoopy", 30, 3, "Enemy");
		// A child of the same name carries the Animator, which stays in Moving because that state
		// has no next.
		Thing ("TootyFrootyLoopy", 30, 3, 0, tooty).AddComponent<Animator> ().AddState ("Moving", 1);
		tooty.AddComponent<TootyFrootyLoopy> ().speed = 4;

		Thing ("BackgroundNear", 0, 3, 10).AddComponent<LoopingBackground> ().distanceFromCamera = 1;
		Thing ("BackgroundFar", 0, 3, 30).AddComponent<LoopingBackground> ().distanceFromCamera = 3;
	}

	static GameObject Hazard (string name, float x, float y, string tag)
	{
		GameObject thing = Thing (name, x, y, 0);
		thing.tag = tag;
		// Each collider has the default radius 0.5, so a hazard meets Lufo when their centres are
		// under 1 unit apart in x and y; z is ignored.
		thing.AddComponent<Collider2D> ();
		return thing;
	}

	/// <summary>Five digit slots, ones first, right to left, and the sprites "0" to "9".</summary>
	static HighScore Score (string name, float x, float y, GameObject parent)
	{
		GameObject score = Thing (name, x, y, 0, parent);
		HighScore digits = score.AddComponent<HighScore> ();
		digits.NumberSlots = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Digit i sits 0.25 i to the left of x: for CornerScore at x = -8, Digit0 (the ones)
			// is at -8 and Digit4 at -9.
			digits.NumberSlots[i] = Thing ("Digit" + i, x - 0.25f * i, y, 0, score);
			digits.NumberSlots[i].AddComponent<SpriteRenderer> ();
		}
		digits.NumberSprites = new Sprite[10];
		for (int n = 0; n < 10; n++) {
			digits.NumberSprites[n] = new Sprite { name = n.ToString () };
		}
		return digits;
	}
}
