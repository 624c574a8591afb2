// The levels RoloHub and WoodsAltar, made as the editor would.
using UnityEngine;

public static partial class Levels
{
	/// <summary>Entrance 1, the way in from WoodsSpherical, faces the ending at z = 30.</summary>
	static void RoloHub ()
	{
		FadeToBlack ();
		// Row 1 of each array is entrance 1, where the ball and MyCamera start: the ball at the
		// origin facing 0, and the camera at (0, 6, -20).
		GameObject ball = Player (new float[,] { { 0, 1, 0, 0 }, { 20, 1, 0, 270 }, { -20, 1, 0, 90 } },
			new float[,] { { 0, 6, -20 }, { 40, 6, 0 }, { -40, 6, 0 } }, null, null);
		GameObject demo = Thing ("DemoCamera", 30, 10, 0);
		demo.AddComponent<CharacterController> ();
		demo.AddComponent<DemoCamera> ().MyCharacter = ball;

		RoloTitle title = Thing ("RoloTitle", 0, 10, 10).AddComponent<RoloTitle> ();
		title.VPLogo = Thing ("VPLogo", -5, 10, 10);
		title.ZenriTro = Thing ("ZenriTro", 5, 10, 10);
		new GameObject ("HideMouse").AddComponent<HideMouse> ();
		Trigger ("OpenMarketCube", -10, 1, 10, 1.5f).AddComponent<OpenMarketCube> ();
		Door ("DoorToWoodsSpherical", 0, -10, "WoodsSpherical", 1);
		Door ("DoorToJungle", 10, 10, "Jungle", 0);

		GameObject ending = Thing ("Ending", 0, 1, 30);
		ending.AddComponent<AudioSource> ().clip = Clip ("ringSound");
		// Starts in Walk, the first state added, moves to Ring after 2 s and to Jump after 2 s
		// more, and stays in Jump because it has no next state; 2 s is about 120 frames of 1/60 s.
		Animator story = ending.AddComponent<Animator> ();
		story.AddState ("Walk", 2, "Ring");
		story.AddState ("Ring", 2, "Jump");
		story.AddState ("Jump");
		Thing ("Rolo", 0, 1, 30, ending);
		Thing ("Rola", 2, 1, 30, ending).AddComponent<MeshRenderer> ().materials = new Material[] { new Material (), new Material (), new Material (), new Material () };
		GameObject gameOver = Thing ("GameOver", 0, 5, 30, ending);
		Animator words = gameOver.AddComponent<Animator> ();
		words.AddState ("Drop", 1, "Loop");
		words.AddState ("Loop");
		Thing ("The_End", 0, 4, 30, gameOver).AddComponent<MeshRenderer> ().enabled = false;
		// Made inactive after its children, so its Animator takes no steps and Drop's 1 s does not
		// begin until a script activates it.
		gameOver.SetActive (false);

		RolaGetsRing ring = ending.AddComponent<RolaGetsRing> ();
		ring.smallThoughtBubble = Thing ("SmallThoughtBubble", 3, 3, 25);
		ring.mediumThoughtBubble = Thing ("MediumThoughtBubble", 4, 4, 25);
		ring.bigThoughtBubble = Thing ("BigThoughtBubble", 5, 6, 25);
		// A second object named Rola, at z = 25; it is not the child of Ending made above.
		ring.rola = Thing ("Rola", 2, 1, 25);
		ring.ring = Thing ("Ring", 5, 6, 25);
		ring.rolo = ball;
		ring.Z = Thing ("Z", -2, 3, 25);
		// Found by name, so Player must have run first.
		ring.camera = GameObject.Find ("MyCamera");
		ring.openEyes = new Texture { name = "openEyes" };
	}

	/// <summary>Entrance 1, the way in from WoodsSpherical, faces the chest at z = 22.</summary>
	static void WoodsAltar ()
	{
		FadeToBlack ();
		WoodsMusic ();
		Player (new float[,] { { 0, 1, 0, 0 }, { 0, 1, 10, 0 }, { 0, 1, -5, 0 } },
			new float[,] { { 0, 6, -20 }, { 0, 6, -10 }, { 0, 6, -25 } }, null, null);
		GameObject chest = Thing ("Chest", 0, 1, 22);
		chest.AddComponent<Animation> ().AddClip ("Take 001", 2);
		// The ball's radius 1 plus this radius 2 makes 3, so walking along x = 0 from entrance 1,
		// the trigger fires once the ball passes z = 13.
		ChestTrigger trigger = Trigger ("ChestTrigger", 0, 1, 16, 2).AddComponent<ChestTrigger> ();
		trigger.chest = chest;
		trigger.openChestSound = Clip ("openChest");
		trigger.keyAppear = Clip ("keyAppear");
		trigger.musicA = Thing ("MusicA", 0, 1, 22).AddComponent<AudioSource> ();
		trigger.musicA.clip = Clip ("altarA");
		trigger.musicB = Thing ("MusicB", 0, 1, 22).AddComponent<AudioSource> ();
		trigger.musicB.clip = Clip ("altarB");
		trigger.musicB.volume = 0;
		// Arrow 2 here, whereas the hub's doors pass 1 and the Jungle door passes 0.
		Door ("DoorToWoodsSpherical", 0, -10, "WoodsSpherical", 2);
	}
}
