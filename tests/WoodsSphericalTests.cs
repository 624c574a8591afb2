/*
 * Exercises WoodsSpherical through Play; each test is a fresh launch, sometimes at another
 * entrance, as a handheld or with another player. Tests check where the player and camera end up,
 * the zoom read from distanceZXcurrent, the sound names printed and the rotation of WorldCube,
 * which several objects turn about the player. Many tests place Rolo straight onto a spot the
 * level reacts to and play a short line so that reaction happens at once.
 */
using UnityEngine;
using Xunit;

public class WoodsSphericalTests
{
	[Fact]
	public void RoloRollsAlongTheCamerasLevelForwardAndRight ()
	{
		// Rolo starts at (0, 1, 0). Forward moves it only along z and right only along x, and y
		// stays at 1.
		Play.Start ("WoodsSpherical");
		Play.Line ("30 Vertical=1");
		Transform rolo = Play.Find ("Rolo");
		Assert.True (rolo.position.z > 3);
		Assert.Equal (0, rolo.position.x, 0.01f);
		Play.Line ("30 Horizontal=1");
		Assert.True (rolo.position.x > 3);
		Assert.Equal (1, rolo.position.y, 0.01f);
	}

	[Fact]
	public void TiltSteersOnlyAHandheldWithNoFingerDown ()
	{
		// Tilt moves Rolo only on a handheld with no touch. In the two runs that add a touch or
		// drop the handheld flag, the same tilt must leave x at 0.
		Play.Start ("WoodsSpherical", handheld: true);
		Play.Line ("30 tilt=0.3,-0.5");
		Assert.True (Play.Find ("Rolo").position.x > 3);
		Assert.InRange (Play.Find ("Rolo").position.z, -1, 1);

		Play.Start ("WoodsSpherical", handheld: true);
		Play.Line ("30 tilt=0.3,-0.5 touch=0,0");
		Assert.Equal (0, Play.Find ("Rolo").position.x, 0.01f);

		Play.Start ("WoodsSpherical");
		Play.Line ("30 tilt=0.3,-0.5");
		Assert.Equal (0, Play.Find ("Rolo").position.x, 0.01f);
	}

	[Fact]
	public void PlayerAndCameraStartOnTheArrowsOfTheEntrance ()
	{
		// Entrance 3 puts Rolo at z 58 and the camera 20 behind it at z 38.
		Play.Start ("WoodsSpherical", 3);
		Play.Line ("1");
		Assert.Equal (58, Play.Find ("Rolo").position.z, 0.01f);
		Assert.Equal (38, Play.Find ("MyCamera").position.z, 0.1f);
	}

	[Fact]
	public void CameraKeepsItsZoomZoomsWithinTenToEightyOrbitsAndSnapsBack ()
	{
		Play.Start ("WoodsSpherical");
		Transform view = Play.Find ("MyCamera");
		MyCameraCode camera = view.GetComponent<MyCameraCode> ();
		// Walking leaves the zoom near 20. Zooming out with the right stick stops at 80, and a
		// vertical touch drag stops at 10.
		Play.Line ("60 Vertical=1");
		Assert.InRange (camera.distanceZXcurrent (), 19, 22);
		Play.Line ("60 VerticalRightStick=1");
		Play.Line ("30");
		Assert.InRange (camera.distanceZXcurrent (), 79, 81);
		Play.Line ("60 touch=0,30");
		Play.Line ("30");
		Assert.InRange (camera.distanceZXcurrent (), 9.5f, 10.5f);
		// x is the camera's offset from Rolo. Stick orbiting must push it more than 3 one way, a
		// leftward drag must bring it back below its old value, and the zoom must stay at 9..13
		// throughout.
		float x = view.position.x - Play.Find ("Rolo").position.x;
		Play.Line ("10 HorizontalRightStick=1");
		Assert.True (view.position.x - Play.Find ("Rolo").position.x > x + 3);
		Play.Line ("10 touch=-20,0");
		Assert.True (view.position.x - Play.Find ("Rolo").position.x < x);
		Assert.InRange (camera.distanceZXcurrent (), 9, 13);

		// Jumping Rolo 300 away must bring the camera within 10 after one line, so it snaps rather
		// than trailing behind.
		Play.Find ("Rolo").position = new Vector3 (0, 1, 300);
		Play.Line ("1");
		Assert.True (Vector3.Distance (view.position, Play.Find ("Rolo").position) < 10);
	}

	[Fact]
	public void Lufo3DTurnsTowardsItsMovementRollsSetsGravityAndZoomsWithinThirtyToTwoHundred ()
	{
		// Lufo3D brings gravity of -1000, turns its forward to within 0.5 of its velocity
		// direction (both unit vectors) and pitches to 12 degrees; its camera zooms between 30 and
		// 200.
		Play.Start ("WoodsSpherical", player: "Lufo3D");
		Play.Line ("60 Horizontal=1");
		Transform lufo = Play.Find ("Lufo3D");
		Assert.Equal (-1000, Physics.gravity.y);
		Assert.True (lufo.position.x > 5);
		Vector3 heading = lufo.GetComponent<Rigidbody> ().velocity;
		Assert.InRange (Vector3.Distance (lufo.forward, heading / heading.magnitude), 0, 0.5f);
		Assert.Equal (12, lufo.eulerAngles.x, 0.1f);
		LufoCamera camera = Play.Find ("MyCamera").GetComponent<LufoCamera> ();
		Play.Line ("60 VerticalRightStick=-1");
		Play.Line ("30");
		Assert.InRange (camera.distanceZXcurrent (), 29, 31);
		Play.Line ("60 VerticalRightStick=1");
		Play.Line ("30");
		Assert.InRange (camera.distanceZXcurrent (), 199, 201);
	}

	[Fact]
	public void MainCharacterWalksJumpsOnlyFromTheGroundAndFallsBack ()
	{
		// The walker rests at y 0, covers about 10 in z over 30, rises to 1..1.4 after a jump and
		// is back at 0 after 60 more.
		Play.Start ("WoodsSpherical", player: "MainCharacter");
		Play.Line ("30");
		Transform walker = Play.Find ("MainCharacter");
		Assert.Equal (0, walker.position.y);
		Play.Line ("30 Vertical=1");
		Assert.InRange (walker.position.z, 9, 11);
		Play.Line ("10 Jump");
		Assert.InRange (walker.position.y, 1, 1.4f);
		Play.Line ("60");
		Assert.Equal (0, walker.position.y);
	}

	[Fact]
	public void EntranceTwoTurnsTheWorldAboutThePlayerAndOpensTheGlassWallUnpressed ()
	{
		// Entrance 2 turns WorldCube 180 about z and leaves Rolo exactly at (0, 1, 84).
		Play.Start ("WoodsSpherical", 2);
		string printed = Play.Line ("150");
		Assert.Equal (180, Play.Find ("WorldCube").eulerAngles.z, 0.1f);
		Assert.Equal (new Vector3 (0, 1, 84), Play.Find ("Rolo").position);
		// The wall must already be open at 1 - 145 = -144 with no openDoor sound, so the button
		// pad was never pressed.
		Assert.Equal (1 - 145, Play.Find ("GlassWall").localPosition.y, 0.01f);
		Assert.DoesNotContain ("openDoor", printed);
	}

	[Fact]
	public void DoorFadesToBlackThenLoadsItsLevelAtItsEntranceWhichFadesIn ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("60");
		// (0, 1, 80) is the door. After 50 the level has not changed and the fade is over 0.7
		// opaque.
		Play.Find ("Rolo").position = new Vector3 (0, 1, 80);
		Play.Line ("50");
		Assert.Equal ("WoodsSpherical", Application.loadedLevelName);
		Assert.True (Play.Find ("FadeToBlack").GetComponent<MeshRenderer> ().material.color.a > 0.7f);
		// Within 20 more, WoodsAltar loads at entrance 1 with Rolo near z 0, and the fade has
		// started clearing (0.6..0.99).
		Assert.Contains ("level loaded: WoodsAltar", Play.Line ("20"));
		Assert.Equal (1, GlobalVariables.entranceNumber);
		Assert.InRange (Play.Find ("Rolo").position.z, -1, 1);
		Assert.InRange (Play.Find ("FadeToBlack").GetComponent<MeshRenderer> ().material.color.a, 0.6f, 0.99f);
	}

	[Fact]
	public void GoldNuggetPlipsAtARandomPitchAndGoes ()
	{
		Play.Start ("WoodsSpherical");
		// Walking forward for 50 reaches GoldNugget1 only. The plip pitch must land in 0.75..1.75.
		string printed = Play.Line ("50 Vertical=1");
		Assert.Equal (1, Play.Count (printed, "plays plip"));
		Assert.InRange (Play.Find ("Rolo").GetComponent<AudioSource> ().pitch, 0.75f, 1.75f);
		Assert.Null (GameObject.Find ("GoldNugget1"));
		Assert.NotNull (GameObject.Find ("GoldNugget2"));
	}

	[Fact]
	public void KeyIsTakenOnceAndIsGoneAtOnceOnALaterVisit ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("1");
		// (0, 1, 24) is the key. A single line must play getKey, set the flag and remove Key.
		Play.Find ("Rolo").position = new Vector3 (0, 1, 24);
		Assert.Contains ("plays getKey", Play.Line ("1"));
		Assert.True (GlobalVariables.key);
		Assert.Null (GameObject.Find ("Key"));
		// The reload keeps GlobalVariables.key, so Key must be gone after only 2.
		Application.LoadLevel ("WoodsSpherical");
		Play.Line ("2");
		Assert.Null (GameObject.Find ("Key"));
	}

	[Fact]
	public void ButtonPadLowersTheGlassWall145UnitsWithItsSoundOnTheFirstPressOnly ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("1");
		Transform rolo = Play.Find ("Rolo"), wall = Play.Find ("GlassWall");
		// (0, 1, 36) is the button pad. The wall starts at y 1.
		rolo.position = new Vector3 (0, 1, 36);
		string first = Play.Line ("100");
		// After 100 the wall is at 1 - 100 = -99, still on its way down; it ends at 1 - 145 =
		// -144.
		Assert.Equal (1 - 100, wall.position.y, 0.01f);
		rolo.position = Vector3.zero;
		Play.Line ("1");
		rolo.position = new Vector3 (0, 1, 36);
		string second = Play.Line ("100");
		Assert.Equal (1, Play.Count (first, "plays openDoor"));
		Assert.DoesNotContain ("openDoor", second);
		Assert.Equal (1 - 145, wall.position.y, 0.01f);
	}

	[Fact]
	public void RampTurnsWorldAndCameraNinetyDegreesOnceHoldingTheZoomAtThirty ()
	{
		Play.Start ("WoodsSpherical", 3);
		Play.Line ("60");
		MyCameraCode camera = Play.Find ("MyCamera").GetComponent<MyCameraCode> ();
		string printed = "";
		// Backing up one line at a time, for at most 60 lines, stops as soon as whoosh is printed,
		// so the ramp is entered exactly once.
		for (int i = 0; i < 60 && !printed.Contains ("whoosh"); i++) {
			printed = Play.Line ("1 Vertical=-1");
		}
		Assert.Contains ("plays whoosh", printed);
		Play.Line ("9");
		// Calling OnTriggerEnter directly simulates Rolo entering the ramp a second time; no
		// whoosh may follow, and the world stays at 270 about z.
		Play.Find ("HiddenRamp").GetComponent<WorldTurner> ().OnTriggerEnter (Play.Find ("Rolo").GetComponent<Collider> ());
		Assert.DoesNotContain ("whoosh", Play.Line ("10"));
		Assert.Equal (new Vector3 (0, 0, 270), Play.Find ("WorldCube").eulerAngles);
		// Right after the turn the zoom is held near 30; after 60 more it has returned to about
		// 20.
		Assert.InRange (camera.distanceZXcurrent (), 26, 31);
		Play.Line ("60");
		Assert.InRange (camera.distanceZXcurrent (), 18, 23);
	}

	[Fact]
	public void RollerBugRollsAboutItsPivotScrollsItsBeltAndTurnsTheWorldTheOtherWay ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("1");
		// The belt is material 2 of the bug's inner mesh. Its offset is read before any movement
		// so that the scroll can be measured.
		Transform pivot = Play.Find ("RollerBugPivot"), bug = Play.Find ("RollerBug");
		Material belt = bug.FindChild ("RollerBug").GetComponent<SkinnedMeshRenderer> ().materials[2];
		Vector3 start = bug.position;
		float offset = belt.GetTextureOffset ("_MainTex").y;
		Play.Line ("100");
		Assert.False (pivot.GetComponent<MeshRenderer> ().enabled);
		// Over 100 both texture maps of the belt must scroll 2 in y together.
		Assert.Equal (offset + 2, belt.GetTextureOffset ("_MainTex").y, 0.001f);
		Assert.Equal (offset + 2, belt.GetTextureOffset ("_Illum").y, 0.001f);
		for (int i = 0; i < 100 && Vector3.Distance (start, bug.position) < 0.1f; i++) {
			Play.Line ("1");
		}
		Assert.True (Vector3.Distance (start, bug.position) > 0.1f);
		// The bug may take up to 100 lines to start moving, but it must stay exactly 8 from its
		// pivot.
		Assert.Equal (8, Vector3.Distance (pivot.position, bug.position), 0.01f);

		// Touching the bug turns WorldCube to 90 about z, the opposite way from the ramp's 270.
		Play.Find ("Rolo").position = bug.position;
		Assert.Contains ("whoosh", Play.Line ("20"));
		Assert.Equal (new Vector3 (0, 0, 90), Play.Find ("WorldCube").eulerAngles);
	}

	[Fact]
	public void TunnelCubeSetsTheCamerasZoomTo35 ()
	{
		Play.Start ("WoodsSpherical");
		// 110 forward reaches the tunnel cube; 60 more lets the zoom settle at 35.
		Play.Line ("110 Vertical=1");
		Play.Line ("60");
		Assert.InRange (Play.Find ("MyCamera").GetComponent<MyCameraCode> ().distanceZXcurrent (), 34, 36);
	}

	[Fact]
	public void DecorationsSpinScrollLoopWeightAndHide ()
	{
		Play.Start ("WoodsSpherical");
		Play.Line ("1000");
		// The windmill turns 2000 degrees in all, which wraps to 2000 - 5 × 360 = 200.
		Assert.Equal (2000 % 360, Play.Find ("Windmill").eulerAngles.y, 0.1f);
		// The glass wall's bump map must have scrolled to 0.32..0.34 in x; the flower clip must
		// loop with its time at 0.65..0.68.
		Assert.InRange (Play.Find ("GlassWall").renderer.material.GetTextureOffset ("_BumpMap").x, 0.32f, 0.34f);
		AnimationState take = Play.Find ("Flower").animation["Take 001"];
		Assert.Equal (WrapMode.Loop, take.wrapMode);
		Assert.InRange (take.time, 0.65f, 0.68f);
		Animator wings = Play.Find ("Butterfly").GetComponent<Animator> ();
		Assert.Equal (1, wings.GetLayerWeight (1));
		Assert.Equal (1, wings.GetLayerWeight (2));
		Assert.True (wings.GetBool ("boolA") && wings.GetBool ("boolB") && wings.GetBool ("boolC"));
		Assert.False (Play.Find ("InvisibleWall").renderer.enabled);
	}
}
