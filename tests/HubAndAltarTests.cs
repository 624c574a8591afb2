/*
 * Drives the RoloHub and WoodsAltar levels through Play and asserts on what is left active in the
 * level, on the sound names in the printed output and on the GlobalVariables flags. Each test
 * begins with Play.Start, which clears the key, ring, title and woods-music flags and points
 * player prefs at a new file, so no flag set in one test reaches the next. The later-visit checks
 * call Application.LoadLevel within the same test instead, so state from the first visit is still
 * there. GameObject.Find is used to check that an object is absent, because Play.Find fails the
 * test outright when the name is missing.
 */
using UnityEngine;
using Xunit;

public class HubAndAltarTests
{
	[Fact]
	public void TitleAndLogosShowOnTheFirstHubLoadOnly ()
	{
		Play.Start ("RoloHub");
		Play.Line ("2");
		Assert.NotNull (GameObject.Find ("RoloTitle"));
		Assert.NotNull (GameObject.Find ("VPLogo"));
		Assert.NotNull (GameObject.Find ("ZenriTro"));
		// The reload happens without Play.Start, so the globals from the first load survive; that
		// is what makes this a repeat visit on which all three title objects must be gone.
		Application.LoadLevel ("RoloHub");
		Play.Line ("2");
		Assert.Null (GameObject.Find ("RoloTitle"));
		Assert.Null (GameObject.Find ("VPLogo"));
		Assert.Null (GameObject.Find ("ZenriTro"));
	}

	[Fact]
	public void StoreCubeOpensTheStoreEachEntryAndTheCursorIsHidden ()
	{
		Play.Start ("RoloHub");
		Play.Line ("1");
		Assert.False (Screen.showCursor);
		Transform rolo = Play.Find ("Rolo");
		// (-10, 1, 10) is where the test places Rolo to reach the store cube. Stepping back to the
		// origin between the two visits makes the second one a fresh entry, which must open the
		// store URL exactly once.
		rolo.position = new Vector3 (-10, 1, 10);
		Assert.Contains ("open URL: market://details?id=", Play.Line ("10"));
		rolo.position = Vector3.zero;
		Play.Line ("1");
		rolo.position = new Vector3 (-10, 1, 10);
		Assert.Equal (1, Play.Count (Play.Line ("10"), "open URL: market://"));
	}

	[Fact]
	public void DemoCameraCirclesThePlayerSweepingItsZoomOutAndBackWithinTenToEighty ()
	{
		Play.Start ("RoloHub");
		Transform demo = Play.Find ("DemoCamera"), rolo = Play.Find ("Rolo");
		DemoCamera camera = demo.GetComponent<DemoCamera> ();
		// After the first 100 the camera should be near the far end of its sweep (75..85). After
		// another 100 it should be near the close end (9..15) and more than 20 units from where it
		// was.
		Play.Line ("100");
		Vector3 there = demo.position;
		Assert.InRange (camera.distanceZXcurrent (), 75, 85);
		Play.Line ("100");
		Assert.InRange (camera.distanceZXcurrent (), 9, 15);
		Assert.True (Vector3.Distance (there, demo.position) > 20);
		Vector3 look = rolo.position + Vector3.up * 5 - demo.position;
		// The camera must aim at a point 5 above Rolo: its forward and the unit vector to that
		// point may differ by at most 0.001.
		Assert.InRange (Vector3.Distance (demo.forward, look / look.magnitude), 0, 0.001f);
	}

	[Fact]
	public void ChestStaysShutWithoutTheKey ()
	{
		Play.Start ("WoodsAltar");
		Play.Line ("1");
		// (0, 1, 16) puts Rolo at the chest. Without the key, nothing may play for 150, and the
		// chest clip must still be at time 0.
		Play.Find ("Rolo").position = new Vector3 (0, 1, 16);
		Assert.DoesNotContain ("keyAppear", Play.Line ("150"));
		Assert.Equal (0, Play.Find ("Chest").animation["Take 001"].time);
		Assert.False (GlobalVariables.ring);
	}

	[Fact]
	public void ChestOpensWithTheKeyGivesTheRingCrossfadesAndIsOpenSilentlyOnALaterVisit ()
	{
		Play.Start ("WoodsAltar");
		GlobalVariables.key = true;
		// The key is set after Play.Start, which clears it. The two sounds are ordered by the
		// index of their first appearance in the output.
		string printed = Play.Line ("200 Vertical=1");
		Assert.Equal (1, Play.Count (printed, "plays keyAppear"));
		Assert.Equal (1, Play.Count (printed, "plays openChest"));
		Assert.True (printed.IndexOf ("keyAppear") < printed.IndexOf ("openChest"));
		Assert.True (GlobalVariables.ring);
		// A chest clip time of 2 is taken as fully open. After the reload it must already read 2
		// with no openChest printed, so it opens silently.
		Assert.Equal (2, Play.Find ("Chest").animation["Take 001"].time);
		// The crossfade must leave MusicA at 0 or below and MusicB at about 1.
		Assert.True (Play.Find ("MusicA").GetComponent<AudioSource> ().volume <= 0);
		Assert.InRange (Play.Find ("MusicB").GetComponent<AudioSource> ().volume, 0.99f, 1.02f);

		Application.LoadLevel ("WoodsAltar");
		printed = Play.Line ("3");
		Assert.Equal (2, Play.Find ("Chest").animation["Take 001"].time);
		Assert.DoesNotContain ("openChest", printed);
	}

	[Fact]
	public void WoodsMusicPlaysOnAcrossTheWoodsSlidingPitchAndVolumeAndStopsInTheHub ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("30");
		GameObject music = Play.Find ("WoodsMusic").gameObject;
		AudioSource audio = music.GetComponent<AudioSource> ();
		// Inside WoodsSpherical the music is expected at pitch 0.75 and volume 0.75; at the altar,
		// after 60, it is expected at pitch 1 and volume 0.
		Assert.Equal (0.75f, audio.pitch);
		Assert.Equal (0.75f, audio.volume);
		// After the rename, any WoodsMusic found at the altar would be a new object, so the kept
		// instance is told apart from one the altar might create.
		music.name = "KeptWoodsMusic";
		Application.LoadLevel ("WoodsAltar");
		Play.Line ("60");
		Assert.Null (GameObject.Find ("WoodsMusic"));
		Assert.Same (music, Play.Find ("KeptWoodsMusic").gameObject);
		Assert.Equal (1, audio.pitch);
		Assert.Equal (0, audio.volume);
		// The hub must remove the kept music and clear woodsMusicPlaying; coming back to the woods
		// then creates a new WoodsMusic and sets the flag again.
		Application.LoadLevel ("RoloHub");
		Play.Line ("2");
		Assert.Null (GameObject.Find ("KeptWoodsMusic"));
		Assert.False (GlobalVariables.woodsMusicPlaying);
		Application.LoadLevel ("WoodsSpherical");
		Play.Line ("2");
		Assert.NotNull (GameObject.Find ("WoodsMusic"));
		Assert.True (GlobalVariables.woodsMusicPlaying);
	}

	[Fact]
	public void EndingRemovesItselfWithoutTheRing ()
	{
		Play.Start ("RoloHub");
		Play.Line ("2");
		// Without the ring the hub drops Ending and keeps the thought bubble.
		Assert.Null (GameObject.Find ("Ending"));
		Assert.NotNull (GameObject.Find ("SmallThoughtBubble"));
	}

	[Fact]
	public void EndingWithTheRingOpensRolasEyesOnceThenShowsGameOverAndTheEnd ()
	{
		Play.Start ("RoloHub");
		// The hub's Rolo is captured before the first line so that it can be compared with the
		// Rolo the ending brings.
		GlobalVariables.ring = true;
		GameObject hubRolo = Play.Find ("Rolo").gameObject;
		Play.Line ("2");
		Transform ending = Play.Find ("Ending");
		Assert.Null (GameObject.Find ("SmallThoughtBubble"));
		Assert.Null (GameObject.Find ("Z"));
		// The active Rolo must be a different object from the hub's, and the camera must follow
		// the Rolo under Ending.
		Assert.NotSame (hubRolo, Play.Find ("Rolo").gameObject);
		Assert.Same (ending.FindChild ("Rolo").gameObject, Play.Find ("MyCamera").GetComponent<MyCameraCode> ().MyCharacter);
		string printed = Play.Line ("200");
		Assert.Equal (1, Play.Count (printed, "plays ringSound"));
		// Slot 3 of Rola's materials is the one the test expects to carry the eye texture.
		Assert.Equal ("openEyes", ending.FindChild ("Rola").GetComponent<MeshRenderer> ().materials[3].mainTexture.name);
		Transform gameOver = ending.FindChild ("GameOver");
		// GameOver is still inactive after 200, active after 50 more, and its The_End renderer is
		// enabled only after a further 70.
		Assert.False (gameOver.gameObject.activeSelf);
		Play.Line ("50");
		Assert.True (gameOver.gameObject.activeSelf);
		Assert.False (gameOver.FindChild ("The_End").GetComponent<MeshRenderer> ().enabled);
		Play.Line ("70");
		Assert.True (gameOver.FindChild ("The_End").GetComponent<MeshRenderer> ().enabled);
	}
}
