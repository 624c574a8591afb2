/*
 * Checks the Jungle level through Play: Lufo's flight by stick or tilt, pausing, gems, the three
 * enemies, obstacles that drift left and wrap back in from the right, and the score display with
 * its best score kept in player prefs. Many tests put an enemy or gem right on Lufo and play one
 * or two short lines, so contact is handled at once; Kill does this with EggBird. Play.Start names
 * a new prefs file each time, so every test starts with a best score of 0.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class JungleTests
{
	/// <summary>
	/// The lookup goes through Play.Find, so an inactive score object fails the test rather than
	/// giving null.
	/// </summary>
	static HighScore Score (string name)
	{
		return Play.Find (name).GetComponent<HighScore> ();
	}

	/// <summary>
	/// EggBird on Lufo is a death, as the enemy test shows; the 2 lets that death and the game-over
	/// window play out.
	/// </summary>
	static void Kill ()
	{
		Play.Find ("EggBird").position = Play.Find ("Lufo").position;
		Play.Line ("2");
	}

	[Fact]
	public void LufoFliesByStickOrTiltAndSetsItsMomentum ()
	{
		Play.Start ("Jungle");
		// Lufo starts at (-6, 3, 0). Stick input must move it right of -5.5 and below 2.8, and it
		// must reach the animator unchanged as the two momenta.
		Play.Line ("30 Horizontal=1 Vertical=-0.5");
		Transform lufo = Play.Find ("Lufo");
		Animator anim = lufo.GetComponent<Animator> ();
		Assert.True (lufo.position.x > -5.5f && lufo.position.y < 2.8f);
		Assert.Equal (1, anim.GetFloat ("xMomentum"));
		Assert.Equal (-0.5f, anim.GetFloat ("yMomentum"));

		// On a handheld, a tilt of -0.3,-0.8 must carry Lufo left of -6.2 despite Horizontal=1,
		// with both momenta ending at -0.9.
		Play.Start ("Jungle", handheld: true);
		Play.Line ("30 tilt=-0.3,-0.8 Horizontal=1");
		lufo = Play.Find ("Lufo");
		Assert.True (lufo.position.x < -6.2f && lufo.position.y < 2.8f);
		Assert.Equal (-0.9f, lufo.GetComponent<Animator> ().GetFloat ("xMomentum"), 0.001f);
		Assert.Equal (-0.9f, lufo.GetComponent<Animator> ().GetFloat ("yMomentum"), 0.001f);
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePausedGraphicUntilPausedAgain ()
	{
		Play.Start ("Jungle");
		// Pause is a toggle. While paused, 30 with input must leave timeScale at 0, Gem1 where it
		// was and Lufo at its start; the second Pause restores timeScale 1.
		Play.Line ("1 Pause");
		Vector3 gem = Play.Find ("Gem1").position;
		Play.Line ("30 Horizontal=1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Find ("PausedGraphic").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (gem, Play.Find ("Gem1").position);
		Assert.Equal (new Vector3 (-6, 3, 0), Play.Find ("Lufo").position);
		Play.Line ("1 Pause");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.Find ("PausedGraphic").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void GemTouchedAddsItsSpeedToTheScoreAndJumpsAhead ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		Transform gem = Play.Find ("Gem3");
		// Touching Gem3 adds 5 to the corner score, which the test name ties to the gem's speed.
		// The gem then reappears 19.9 to 30 further right, with y in 1..5.
		Play.Find ("Lufo").position = gem.position;
		float x = gem.position.x;
		Play.Line ("1");
		Assert.Equal (5, Score ("CornerScore").Score);
		Assert.InRange (gem.position.x - x, 19.9f, 30);
		Assert.InRange (gem.position.y, 1, 5);
	}

	[Fact]
	public void EveryEnemyKillsLufoWhoseInputStopsWhileTimeRuns ()
	{
		// Each enemy gets a fresh level. The Pause before the hit checks that dying resumes time
		// (timeScale back to 1). Afterwards Horizontal=1 must leave xMomentum at 0 while a
		// GameOverWindow is active.
		foreach (string enemy in new[] { "EggBird", "CrabFire", "TootyFrootyLoopy" }) {
			Play.Start ("Jungle");
			Play.Line ("1 Pause");
			Transform lufo = Play.Find ("Lufo");
			Play.Find (enemy).position = lufo.position;
			Play.Line ("1");
			Assert.True (lufo.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Dead"), enemy);
			Assert.Equal (1, Time.timeScale);
			Play.Line ("30 Horizontal=1");
			Assert.Equal (0, lufo.GetComponent<Animator> ().GetFloat ("xMomentum"));
			Assert.NotNull (GameObject.Find ("GameOverWindow"));
		}
	}

	[Fact]
	public void ObstaclesMoveLeftAndComeBackFromTheRight ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		Transform gem = Play.Find ("Gem1"), tooty = Play.Find ("TootyFrootyLoopy"), near = Play.Find ("BackgroundNear"), far = Play.Find ("BackgroundFar");
		float gemX = gem.position.x, tootyX = tooty.position.x, nearX = near.position.x, farX = far.position.x;
		Play.Line ("60");
		// Over 60 the drifts are 3, 4, 4.5 and 1.5, so each object keeps its own speed; for
		// example, the far background moves at 1.5 / 4.5, a third of the near one.
		Assert.Equal (gemX - 3, gem.position.x, 0.01f);
		Assert.Equal (tootyX - 4, tooty.position.x, 0.01f);
		Assert.Equal (nearX - 4.5f, near.position.x, 0.01f);
		Assert.Equal (farX - 1.5f, far.position.x, 0.01f);
		// Each object is placed just inside its left limit, -9.99 for obstacles and -21.99 for the
		// near background, so one line carries it past the limit.
		gem.position = new Vector3 (-9.99f, 3, 0);
		tooty.position = new Vector3 (-9.99f, 3, 0);
		near.position = new Vector3 (-21.99f, 3, 10);
		Play.Line ("1");
		Assert.InRange (gem.position.x, 9.9f, 20.1f);
		Assert.InRange (tooty.position.x, 9.9f, 30.1f);
		Assert.InRange (tooty.position.y, 2, 4.5f);
		// The near background drifts 4.5 / 60 = 0.075 in one line, from -21.99 to -22.065, and
		// then jumps right by 45.36, ending at 23.295.
		Assert.Equal (-22.065f + 45.36f, near.position.x, 0.01f);
	}

	[Fact]
	public void EggBirdHidesThenFiresAndIsResetWhenItComesBack ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		Transform bird = Play.Find ("EggBird");
		Animator anim = bird.GetComponent<Animator> ();
		// The bird's state follows its x: at 3.01 it hides, at 0.01 it fires. Past the left edge
		// it returns to idle and reappears at x 9.9..30.1, y 2.5..3.5.
		bird.position = new Vector3 (3.01f, 6, 0);
		Play.Line ("1");
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("EggBirdHide"));
		bird.position = new Vector3 (0.01f, 6, 0);
		Play.Line ("1");
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("EggBirdLaser"));
		bird.position = new Vector3 (-9.99f, 6, 0);
		Play.Line ("1");
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("EggBirdIdle"));
		Assert.InRange (bird.position.x, 9.9f, 30.1f);
		Assert.InRange (bird.position.y, 2.5f, 3.5f);
	}

	[Fact]
	public void CrabWalksAtTheSpeedOfItsFacingShootsItsRisingFlickeringFireOnceAPass ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		Transform crab = Play.Find ("LavaCrab"), fire = Play.Find ("CrabFire");
		float x = crab.position.x;
		Play.Line ("60");
		// The crab's speed depends on its facing: it covers 4.5 over 60 when localScale.x is
		// positive and 2 otherwise.
		Assert.Equal (crab.localScale.x > 0 ? 4.5f : 2, x - crab.position.x, 0.01f);
		// At -4.01 the crab should start shooting. The fire sits at the crab's x with y 1.5..1.6,
		// and its x and y scales sum to 2, so a wider flame is a flatter one.
		crab.position = new Vector3 (-4.01f, 0.5f, 0);
		Play.Line ("2");
		x = crab.position.x;
		Assert.True (crab.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CrabShooting"));
		Assert.Equal (crab.position.x, fire.position.x);
		Assert.InRange (fire.position.y, 1.5f, 1.6f);
		Assert.InRange (fire.localScale.x, 0.7f, 1.3f);
		Assert.Equal (2 - fire.localScale.x, fire.localScale.y, 0.0001f);
		// The crab stands still for 20 more, then walks on while its fire rises above 4.
		Play.Line ("20");
		Assert.Equal (x, crab.position.x);
		Play.Line ("60");
		Assert.True (crab.position.x < x - 0.5f);
		Assert.True (fire.position.y > 4);
		Assert.True (crab.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CrabWalking"));
	}

	[Fact]
	public void GameOverShowsTheScoreAndKeepsTheBestRaisedOnlyWhenBeaten ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		// Dying with no score keeps the best at 0 and hides the corner score.
		Kill ();
		Assert.Equal (0, Score ("BestScore").Score);
		Assert.Null (GameObject.Find ("CornerScore"));
		// After a death, either a Pause line or a touch line, followed by one plain line, brings
		// the corner score back for the next run.
		Play.Line ("1 Pause");
		Play.Line ("1");
		Score ("CornerScore").AddScore (42);
		Kill ();
		Assert.Equal (42, Score ("WindowScore").Score);
		Assert.Equal (42, Score ("BestScore").Score);
		// The two-digit 42 sits at x 1 - 0.75 = 0.25 and the one-digit 7 at 1 - 1 = 0, so each
		// digit moves the number 0.25.
		Assert.Equal (1 - 0.75f, Play.Find ("WindowScore").position.x, 0.001f);
		Play.Line ("1 touch=0,0");
		// The best score must be saved as HighScoreJungle=42 in the file that Play.Start set in
		// PLAYERPREFS_FILE.
		Assert.Contains ("HighScoreJungle=42", File.ReadAllText (System.Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")));
		Play.Line ("1");
		Score ("CornerScore").AddScore (7);
		Kill ();
		Assert.Equal (7, Score ("WindowScore").Score);
		Assert.Equal (42, Score ("BestScore").Score);
		Assert.Equal (1 - 1, Play.Find ("WindowScore").position.x, 0.001f);
		Assert.Equal (1 - 0.75f, Play.Find ("BestScore").position.x, 0.001f);
	}

	[Fact]
	public void HighScoreShowsFiveDigitsWithLeadingZerosHidden ()
	{
		Play.Start ("Jungle");
		Play.Line ("1");
		HighScore score = Score ("CornerScore");
		// Slot 0 holds the ones digit. At a score of 0 only slot 0 shows, so leading zeros are
		// hidden.
		Assert.Equal ("0", score.NumberSlots[0].GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (score.NumberSlots[0].GetComponent<SpriteRenderer> ().enabled);
		Assert.False (score.NumberSlots[1].GetComponent<SpriteRenderer> ().enabled);
		// Reading slots 4 down to 0 spells 40372 left to right. The zero inside the number must
		// stay visible, because only leading zeros are hidden.
		score.AddScore (40372);
		string digits = "";
		for (int i = 4; i >= 0; i--) {
			Assert.True (score.NumberSlots[i].GetComponent<SpriteRenderer> ().enabled);
			digits += score.NumberSlots[i].GetComponent<SpriteRenderer> ().sprite.name;
		}
		Assert.Equal ("40372", digits);
	}
}
