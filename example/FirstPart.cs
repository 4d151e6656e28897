using UnityEngine;

/// <summary>
/// FirstPart: a scene of its own for the first part's scripts, on one floor (top at y -0.15, so
/// that the default spawn point at the origin stands on it). The README lists where each thing stands.
/// </summary>
public static partial class Host {

	static void FirstPart () {
		Surface("floor", -11, -3, 32, -0.15f);
		Surface("wallLeft", -12, -3, -11, 6);
		Surface("wallRight", 32, -3, 33, 6);

		GameObject bee = Bee(0, 0.3f);
		bee.AddComponent<bodgyCheckpoint>();
		bee.AddComponent<bodgyEnemyCollision>();
		bee.transform.GetChild(0).gameObject.AddComponent<bodgyAnimController>();
		PollenThrowing throwing = bee.GetComponent<PollenThrowing>();
		throwing.pollenQuantity = 10;
		throwing.pollen = OlderPollen();

		GameObject camera = Make("Main Camera", 0, 0.3f, "MainCamera");
		camera.transform.position = new Vector3(0, 0.3f, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraTrackPlayer>().player = bee.transform;
		GameObject background = Make("background", 0, 0);
		background.AddComponent<Renderer>();
		background.AddComponent<backgroundController>().cam = camera.transform;

		GameObject web = Make("web", -8, 5);
		Box(Make("spiderGoDown", -8, 4), 1, 0.2f, true);
		Box(Make("spiderGoUp", -8, 0.5f), 1, 0.2f, true);
		GameObject spider = Make("spider", -8, 2.5f, "enemy");
		Box(spider, 0.4f, 0.4f, true);
		Body(spider, true);
		spider.AddComponent<spiderMove>().speed = 1;
		spider.AddComponent<spiderWebDraw>().target = web.transform;

		Box(Make("bug", -5, 0.1f, "enemy"), 0.5f, 0.5f);
		Boulder(-5, 4);

		GameObject flag = Make("flag", 4, 0.6f, "Respawn");
		Box(flag, 0.5f, 1.5f, true);
		Sound(flag, "checkpoint");
		flag.AddComponent<ParticleEmitter>();
		flag.AddComponent<checkpoints>().bonusDisplay = Combo("combo");

		Box(Make("marker", 7, 0.1f, "snailColliders"), 0.2f, 0.5f, true);
		OlderSnail(9);
		Boulder(13, 0.25f).Sleep();
		GameObject crate = Make("crate", 15, 0.25f, "physObjects");
		Box(crate, 0.8f, 0.8f);
		Body(crate).Sleep();
		OlderSnail(17);
		Box(Make("marker", 21, 0.1f, "snailColliders"), 0.2f, 0.5f, true);

		foreach (float x in new[] { 2, 3.5f, 5 }) Box(Make("target", x, 3, "enemyDestroyable"), 0.5f, 3);
	}

	static Rigidbody Boulder (float x, float y) {
		GameObject boulder = Make("boulder", x, y);
		Box(boulder, 0.8f, 0.8f);
		boulder.AddComponent<physObject>();
		return Body(boulder);
	}

	static void OlderSnail (float x) {
		GameObject snail = Make("snail", x, 0.1f, "enemy");
		Box(snail, 0.8f, 0.5f, true);
		Body(snail, true);
		Animation(snail, "snailRight", "snailLeft");
		snailMovement movement = snail.AddComponent<snailMovement>();
		movement.direction = true;
		movement.speed = 1;
	}

	static GameObject Combo (string name) {
		GameObject combo = Make(name, 0, 0);
		combo.AddComponent<ParticleEmitter>();
		combo.AddComponent<comboBonusDisplay>();
		return Engine.Prefab(combo);
	}

	static GameObject OlderPollen () {
		GameObject shot = Shot("oldPollen");
		pollenController pollen = shot.AddComponent<pollenController>();
		pollen.lifespan = 1.5f;
		pollen.hit2 = Combo("hit2");
		pollen.hit3 = Combo("hit3");
		pollen.enemyHitSound = Clip("enemyHit");
		return Engine.Prefab(shot);
	}
}
