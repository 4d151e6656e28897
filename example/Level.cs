using UnityEngine;

/// <summary>
/// The level BodgyBee: the upper floor (top at y 0) from the start to the ledge at x 33, the lower
/// ground (top at y -3) from there to the gate. The README lists where each thing stands.
/// </summary>
public static partial class Host {

	static void BodgyBee () {
		Surface("floor", -10, -3, 33, 0);
		Surface("wallLeft", -11, -3, -10, 6);
		Surface("wall", 6, 0, 7, 3);
		Surface("overhang", 7, 2.5f, 12, 3);
		Surface("ground", 33, -4, 76, -3);
		Surface("spiderCeiling", 39, 1, 43, 1.5f);
		Surface("snailPlatform", 45, -3, 57, -2);
		Surface("snailWall", 57, -3, 58, 0);
		Surface("wallRight", 76, -4, 77, 6);

		GameObject bee = Bee(0, 0.5f);
		BodgyAudio audio = bee.AddComponent<BodgyAudio>();
		Sound(bee);
		audio.shootSound = Clip("shoot");
		audio.jumpSound = Clip("jump");
		audio.deathSound = Clip("death");
		audio.respawnSound = Clip("respawn");
		audio.pickupHoney = Clip("pickupHoney");
		audio.flapSound = Clip("flap");
		bee.AddComponent<BodgyCollision>();
		bee.AddComponent<BodgyDeathMove>();
		bee.AddComponent<BodgyCheckpoint>();
		GameObject visuals = bee.transform.GetChild(0).gameObject;
		visuals.AddComponent<BodgyDeathAnimation>();
		GameObject wings = Child(visuals, "wings");
		tk2dAnimatedSprite flapping = Animation(wings, "flap");
		flapping.clips[0].frames = new[] { new tk2dSpriteAnimationFrame { triggerEvent = true }, new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame() };
		flapping.clips[0].fps = 8;
		flapping.playAutomatically = true;
		wings.AddComponent<BodgyWingFlap>();
		bee.GetComponent<PollenThrowing>().pollen = Pollen();

		GameObject node = Make("camNode", 0, 0.5f);
		node.AddComponent<SpringyCamera>();
		GameObject camera = Make("Main Camera", 0, 0.5f, "MainCamera");
		camera.transform.position = new Vector3(0, 0.5f, -10);
		Camera lens = camera.AddComponent<Camera>();
		CameraTest follow = camera.AddComponent<CameraTest>();
		follow.camnode = node.transform;
		follow.camsmooth = 10;
		AiSphere("aiSphere", "aiControllerSphere", 20, 14);
		AiSphere("aiHugeSphere", "aiHugeControllerSphere", 40, 28);

		GameObject fader = Make("ScreenFader", 0, 0);
		fader.AddComponent<ScreenFade>();
		GameObject lives = Make("lifeGUI", 0, 0);
		GameGui gui = lives.AddComponent<GameGui>();
		gui.heartTexture = Picture("heart");
		gui.zeroLivesTexture = Picture("lives0");
		gui.oneLifeTexture = Picture("lives1");
		gui.twoLivesTexture = Picture("lives2");
		gui.threeLivesTexture = Picture("lives3");
		gui.fourlives = Picture("lives4");
		gui.fivelives = Picture("lives5");
		gui.sixlives = Picture("lives6");
		gui.sevenlives = Picture("lives7");
		gui.eightlives = Picture("lives8");
		Make("guiTest", 0, 0).AddComponent<GUITest>();
		GameObject counter = Make("pollenDisplay", 0, 0);
		counter.AddComponent<tk2dTextMesh>();
		counter.AddComponent<PollenDisplay>().screenPos = lens;

		GameObject display = Make("honeycombDisplay", 0, 0);
		Animation(display, "honeycomb0", "honeycomb1", "honeycomb2", "honeycomb3");
		display.AddComponent<Renderer>();
		display.AddComponent<ParticleEmitter>();
		Sound(display, "honeycombCount");
		HoneycombDisplay honey = display.AddComponent<HoneycombDisplay>();
		honey.camera = camera.transform;

		// Enemies and pick-ups of the upper floor.
		Box(Make("thorn", -4, 0.25f, "enemy"), 0.5f, 0.5f);
		GameObject flower = Make("flower", 3, 0.4f);
		Box(flower, 0.6f, 0.8f, true);
		flower.AddComponent<ParticleEmitter>();
		Sound(flower, "flowerPickup");
		flower.AddComponent<PollenFlower>().bonusDisplay = Bonus("bonus5");
		Box(Make("checkpoint1", 9, 0.5f, "Respawn"), 1, 1, true);
		GameObject interest = Make("honeyView", 17, 2, "pointOfInterest");
		Box(interest, 5, 3, true).center = new Vector3(-2, -1.5f, 0);
		GameObject comb = Make("honeycomb", 16.5f, 0.4f);
		Box(comb, 0.8f, 0.8f, true);
		HoneycombPickup pickup = comb.AddComponent<HoneycombPickup>();
		pickup.honeyGUIScript = honey;
		pickup.hoverSpeed = 6;
		pickup.poiSphere = interest;
		Box(Make("beetle", 20, 0.2f, "enemyDestroyable"), 0.5f, 0.4f);
		Box(Make("checkpoint2", 23, 0.5f, "Respawn"), 1, 1, true);
		foreach (float x in new[] { 26, 27.5f, 29 }) Box(Make("wasp", x, 2.5f, "enemyDestroyable"), 0.5f, 3);
		GameObject distant = Make("snailView", 50, 1, "pointOfInterestInDistance");
		Box(distant, 1, 1.5f, true).center = new Vector3(-19, -0.5f, 0);

		// The lower ground.
		GameObject rock = Make("rock", 35.5f, 0);
		Box(rock, 0.8f, 0.8f);
		Body(rock);
		PhysicsObject push = rock.AddComponent<PhysicsObject>();
		push.startforcex = 0.3f;
		Box(Make("ant", 36, -2.7f, "enemy"), 0.6f, 0.6f);
		GameObject spider = Make("spider", 41, 0, "enemy");
		Box(spider, 0.4f, 0.4f, true);
		spider.AddComponent<LineRenderer>();
		spider.AddComponent<AIController>();
		spider.AddComponent<SpiderAi>();
		Box(Make("checkpoint3", 44, -2.5f, "Respawn"), 1, 1, true);
		GameObject crate = Make("crate", 49, -1.6f, "physObjects");
		crate.layer = 11;
		Box(crate, 0.8f, 0.8f);
		Body(crate).useGravity = false;
		Box(Make("snailStopper", 53, -1.5f), 0.2f, 1, true);
		Snail(47);
		Snail(55.5f);
		Box(Make("checkpoint4", 60, -2.5f, "Respawn"), 1, 1, true);
		GameObject mushroom = Make("mushroom", 64, -2.7f, "enemy");
		Box(mushroom, 0.6f, 0.6f);
		Sound(mushroom, "spit");
		mushroom.AddComponent<AIController>();
		Mushroom spitting = mushroom.AddComponent<Mushroom>();
		spitting.shootDelay = 4;
		spitting.wobbleSpeed = 4;
		GameObject spit = Make("spit", 0, 0, "enemy");
		Box(spit, 0.3f, 0.3f);
		spit.AddComponent<MushroomSpit>().wobblespeed = 10;
		spitting.projectile = Body(Engine.Prefab(spit));
		GameObject worm = Make("worm", 68, -3.3f);
		Sound(worm, "wormPop");
		Child(worm, "dirt").AddComponent<ParticleEmitter>();
		Worm popping = worm.AddComponent<Worm>();
		popping.popInterval = 2;
		popping.popSpeed = 6;
		popping.popHeight = 1;
		GameObject drop = Make("waterDrop", 0, 0);
		Box(drop, 0.2f, 0.2f);
		Body(drop);
		GameObject splash = Make("splash", 0, 0);
		splash.AddComponent<ParticleEmitter>();
		drop.AddComponent<WaterDrop>().splash = Engine.Prefab(splash);
		Make("waterSpawner", 71, 0).AddComponent<WaterSpawner>().waterDrop = Engine.Prefab(drop);
		GameObject gate = Make("honeyGate", 74, -2);
		Box(gate, 1, 2, true);
		gate.AddComponent<HoneyGate>();

		// Sound and scenery.
		AudioPlayer player = Make("audioPlayer", 0, 0).AddComponent<AudioPlayer>();
		player.wind = Clip("wind", 60);
		player.acoustic1 = Clip("acoustic1", 150);
		player.acoustic2 = Clip("acoustic2", 140);
		player.acoustic3 = Clip("acoustic3", 130);
		Make("butterfly", 8, 4).AddComponent<Butterfly>();
		Make("butterfly", 40, 3).AddComponent<Butterfly>();
		Make("sign", 2, 1.5f).AddComponent<SignSwing>();
		GameObject background = Make("background", 0, 0);
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundDisplay>().distance = 10;
		GameObject foreground = Make("foreground", 0, 0);
		foreground.AddComponent<Renderer>();
		foreground.AddComponent<ForegroundController>().cam = camera.transform;
	}

	// The bee with the second part's movement rig; its first child is "visuals".
	static GameObject Bee (float x, float y) {
		GameObject bee = Make("bodgyBee", x, y, "Player");
		bee.AddComponent<BodgyData>();
		bee.AddComponent<PlayerController>();
		Box(bee, 0.4f, 0.25f, true);
		Body(bee, true);
		bee.AddComponent<PollenThrowing>();
		Animation(Child(bee, "visuals"), "flying", "turning", "normal");
		return bee;
	}

	static void AiSphere (string name, string tag, float width, float height) {
		GameObject sphere = Make(name, 0, 0, tag);
		Box(sphere, width, height, true);
		Body(sphere, true);
		sphere.AddComponent<AIControllerSphere>();
	}

	static void Snail (float x) {
		GameObject snail = Make("snail", x, -1.6f, "enemy");
		Box(snail, 0.8f, 0.5f, true);
		Body(snail, true);
		Animation(snail, "snailRight", "snailLeft");
		SnailAi ai = snail.AddComponent<SnailAi>();
		ai.physObjectInfluence = 50;
		snail.AddComponent<SnailThrob>().throbSpeed = 10;
	}

	static GameObject Bonus (string name) {
		GameObject bonus = Make(name, 0, 0);
		bonus.AddComponent<BonusDisplay>();
		return Engine.Prefab(bonus);
	}

	// The body of a shot that PollenThrowing throws; each part gives it its own script.
	static GameObject Shot (string name) {
		GameObject shot = Make(name, 0, 0);
		shot.AddComponent<tk2dSprite>();
		shot.AddComponent<TrailRenderer>();
		Body(shot);
		Box(shot, 0.2f, 0.2f);
		Sound(shot);
		return shot;
	}

	static GameObject Pollen () {
		GameObject shot = Shot("pollen");
		PollenController pollen = shot.AddComponent<PollenController>();
		pollen.lifespan = 1.5f;
		pollen.hit2 = Bonus("hit2");
		pollen.hit3 = Bonus("hit3");
		pollen.enemyHitSound = Clip("enemyHit");
		return Engine.Prefab(shot);
	}
}
