// The levels' objects, made as the editor would: the names, tags, places, components and fields that
// the scripts look up or are wired to. Clips, sprites and textures are blank placeholders.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// The order gives each level's index for Application, from RoloHub 0 up to Jungle 3; Main also
	/// accepts only these names.
	/// </summary>
	public static readonly string[] names = { "RoloHub", "WoodsSpherical", "WoodsAltar", "Jungle" };
	public static readonly string[] players = { "Rolo", "Lufo3D", "MainCharacter" };

	/// <summary>The player of the 3D levels: Rolo, Lufo3D or MainCharacter.</summary>
	public static string player = "Rolo";

	/// <summary>
	/// Runs from Application's waiting load after the old level's root objects are removed; a name
	/// not listed here makes nothing.
	/// </summary>
	public static void Make (string level)
	{
		switch (level) {
		case "WoodsSpherical":
			WoodsSpherical ();
			break;
		case "RoloHub":
			RoloHub ();
			break;
		case "WoodsAltar":
			WoodsAltar ();
			break;
		case "Jungle":
			Jungle ();
			break;
		}
	}

	/// <summary>
	/// A child is removed along with its parent, because Engine.Remove walks the children.
	/// </summary>
	static GameObject Thing (string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject thing = new GameObject (name);
		thing.transform.position = new Vector3 (x, y, z);
		if (parent != null) {
			thing.transform.parent = parent.transform;
		}
		return thing;
	}

	/// <summary>
	/// Engine.Triggers compares the distance between centres with the sum of the radii; for
	/// example, a door's 2 plus the ball's 1 gives 3.
	/// </summary>
	static GameObject Trigger (string name, float x, float y, float z, float radius, GameObject parent = null)
	{
		GameObject thing = Thing (name, x, y, z, parent);
		thing.AddComponent<Collider> ().radius = radius;
		return thing;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Returns the object so a caller can reparent it, as WoodsSpherical does to put its doors
	/// under WorldCube.
	/// </summary>
	static GameObject Door (string name, float x, float z, string level, int arrow)
	{
		NewScene door = Trigger (name, x, 1, z, 2).AddComponent<NewScene> ();
		door.NewSceneName = level;
		door.redArrowNumber = arrow;
		return door.gameObject;
	}

	static void FadeToBlack ()
	{
		GameObject fade = new GameObject ("FadeToBlack");
		fade.AddComponent<MeshRenderer> ().material.color = Color.black;
		fade.AddComponent<FadeToBlack> ();
	}

	static void WoodsMusic ()
	{
		GameObject music = new GameObject ("WoodsMusic");
		music.AddComponent<AudioSource> ().clip = Clip ("woods");
		music.AddComponent<WoodsMusic> ();
	}

	/// <summary>
	/// The player and its camera on their arrows for entrances 1 to 3, each arrow a place (x, y, z)
	/// and a turn about up; the scene places them on the first.
	/// </summary>
	static GameObject Player (float[,] redArrows, float[,] greenArrows, GameObject buttonPad, GameObject worldCube)
	{
		GameObject[] red = new GameObject[3], green = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			red[i] = Thing ("RedArrow" + (i + 1), redArrows[i, 0], redArrows[i, 1], redArrows[i, 2]);
			red[i].transform.eulerAngles = new Vector3 (0, redArrows[i, 3], 0);
			green[i] = Thing ("GreenArrow" + (i + 1), greenArrows[i, 0], greenArrows[i, 1], greenArrows[i, 2]);
		}
		// Named after Levels.player so that Game.Status can find it by that name; its radius of 1
		// sets its reach for triggers.
		GameObject ball = Trigger (player, redArrows[0, 0], redArrows[0, 1], redArrows[0, 2], 1);
		ball.tag = "Player";
		ball.AddComponent<AudioSource> ();
		// Other code finds the camera by the name MyCamera, so WorldTurner and RoloHub's ring
		// wiring must run after this.
		GameObject camera = Thing ("MyCamera", greenArrows[0, 0], greenArrows[0, 1], greenArrows[0, 2]);
		camera.AddComponent<CharacterController> ();
		// MainCharacter moves by a CharacterController and gets no Rigidbody and no arrow fields.
		if (player == "MainCharacter") {
			ball.AddComponent<CharacterController> ();
			MainCharacter walker = ball.AddComponent<MainCharacter> ();
			walker.MyCamera = camera;
			walker.speed = 20;
			walker.jumpSpeed = 10;
			walker.gravity = 25;
		} else {
			// Drag 5 at the 1/60 s step keeps 1 - 5/60 = 11/12 of the velocity each frame.
			ball.AddComponent<Rigidbody> ().drag = 5;
			// Rolo and Lufo3D have the same fields, wired alike
			dynamic roller = player == "Lufo3D" ? ball.AddComponent<Lufo3D> () : (Component)ball.AddComponent<Rolo> ();
			// These names are bound at run time through dynamic, so a field missing on the chosen
			// type throws only when the line runs, not at compile time.
			roller.speed = 6000;
			roller.MyCamera = camera;
			roller.redArrow1 = red[0];
			roller.redArrow2 = red[1];
			roller.redArrow3 = red[2];
			// Null outside WoodsSpherical, the only level here that passes a pad and a world.
			roller.buttonPad = buttonPad;
			roller.worldCube = worldCube;
		}
		// so have MyCameraCode and LufoCamera
		dynamic view = player == "Lufo3D" ? camera.AddComponent<LufoCamera> () : (Component)camera.AddComponent<MyCameraCode> ();
		view.MyCharacter = ball;
		view.greenArrow1 = green[0];
		view.greenArrow2 = green[1];
		view.greenArrow3 = green[2];
		return ball;
	}

	static GameObject WorldTurner (string name, float x, float z, bool upramp, GameObject world)
	{
		// A child of world at y = 1 with radius 1.5. MyCamera is found by name, so Player must run
		// before this.
		WorldTurner ramp = Trigger (name, x, 1, z, 1.5f, world).AddComponent<WorldTurner> ();
		ramp.WorldMap = world;
		ramp.MyCamera = GameObject.Find ("MyCamera");
		ramp.upramp = upramp;
		ramp.Sound = Clip ("whoosh");
		return ramp.gameObject;
	}

	/// <summary>The things stand in turn along the path x = 0 from entrance 1 at z = 0.</summary>
	static void WoodsSpherical ()
	{
		FadeToBlack ();
		WoodsMusic ();
		// Made first because the pad and most things below are its children, and Player takes both
		// the pad and the world.
		GameObject world = Thing ("WorldCube", 0, 0, 0);
		ButtonPad pad = Trigger ("ButtonPad", 0, 1, 36, 1.5f, world).AddComponent<ButtonPad> ();
		pad.openDoorSound = Clip ("openDoor");
		// Entrance 1 is at z = 0, entrance 2 at z = 84 turned 180, and entrance 3 at z = 58.
		Player (new float[,] { { 0, 1, 0, 0 }, { 0, 1, 84, 180 }, { 0, 1, 58, 0 } },
			new float[,] { { 0, 6, -20 }, { 0, 6, 104 }, { 0, 6, 38 } }, pad.gameObject, world);

		for (int i = 0; i < 2; i++) {
			// The nuggets are at z = 12 and 18.
			GameObject nugget = Trigger ("GoldNugget" + (i + 1), 0, 1, 12 + 6 * i, 1, world);
			Thing ("GoldNuggetMesh", 0, 1, 12 + 6 * i, nugget);
			nugget.AddComponent<GoldNugget> ().plip = Clip ("plip");
		}
		Trigger ("Key", 0, 1, 24, 1, world).AddComponent<Key> ().getKeySound = Clip ("getKey");
		Trigger ("CameraZoomTunnelCube", 0, 1, 30, 1.5f, world).AddComponent<CameraZoomTunnelCube> ();

		GameObject glass = Thing ("GlassWall", 0, 1, 44, world);
		glass.AddComponent<MeshRenderer> ();
		glass.AddComponent<GlassRefractionMovement> ().flowSpeed = 0.5f;
		pad.glassWall = glass;

		WorldTurner ("HiddenRamp", 0, 52, true, world);
		// Both ramps stand at z = 52, at x = 0 and x = 30; only the second is kept, for the roller
		// bug's collider.
		GameObject ramp = WorldTurner ("HiddenRamp2", 30, 52, false, world);

		GameObject pivot = Thing ("RollerBugPivot", 8, 1, 70, world);
		pivot.AddComponent<MeshRenderer> ();
		GameObject bug = Trigger ("RollerBug", 0, 1, 70, 1.5f, pivot);
		Animator roll = bug.AddComponent<Animator> ();
		roll.AddState ("Idle");
		roll.AddState ("Roll Clockwise");
		roll.AddState ("Roll Counter Clockwise");
		// Transitions are tried in order from any other state. Unset bools read false, so with
		// none set the bug stays in Idle; with Roll set, Clockwise picks the direction of the
		// roll.
		roll.AddTransition (null, "Idle", null, ("Roll", false));
		roll.AddTransition (null, "Roll Clockwise", null, ("Roll", true), ("Clockwise", true));
		roll.AddTransition (null, "Roll Counter Clockwise", null, ("Roll", true), ("Clockwise", false));
		bug.AddComponent<AudioSource> ().clip = Clip ("rolling");
		bug.AddComponent<RollerBugCollider> ().hiddenRamp = ramp;
		Thing ("RollerBug", 0, 1, 70, bug).AddComponent<SkinnedMeshRenderer> ().materials = new Material[] { new Material (), new Material (), new Material () };
		pivot.AddComponent<RollerBug> ();

		Door ("DoorToWoodsAltar", 0, 80, "WoodsAltar", 1).transform.parent = world.transform;
		// Behind entrance 1, at z = -12: this is 12 units from the ball, beyond the 3 that their
		// radii reach, so the door does not fire at the start.
		Door ("DoorToRoloHub", 0, -12, "RoloHub", 1).transform.parent = world.transform;

		Thing ("Windmill", 15, 5, 20, world).AddComponent<ConstantRotation> ().speed = 2;
		GameObject flower = Thing ("Flower", -10, 0, 15, world);
		flower.AddComponent<Animation> ().AddClip ("Take 001", 1);
		flower.AddComponent<LoopAnimation> ();
		GameObject butterfly = Thing ("Butterfly", -6, 3, 28, world);
		Animator wings = butterfly.AddComponent<Animator> ();
		wings.AddState ("Fly");
		butterfly.AddComponent<Butterfly> ();
		GameObject hidden = Thing ("InvisibleWall", 5, 1, 40, world);
		hidden.AddComponent<MeshRenderer> ();
		hidden.AddComponent<MakeInvisible> ().invisible = true;
		Thing ("Lamp", -5, 4, 36, world).AddComponent<LightSize> ().size = 3;
	}
}
