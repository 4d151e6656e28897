/*
 * Each frame while airborne, decides whether the player lands on a wall. It picks which sides to
 * probe from speed and body orientation, then asks the controller's ray caster for a wall offset.
 * If that offset is nonzero and within data.stickingThreshold, its direction becomes a landing
 * rotation for controller.Land.
 */
using UnityEngine;

public class AirborneController {

	private const float LETTING_GO_MAX_TIME = 1f;

	private BodgyData data;
	private PlayerController controller;

	/// <summary>
	/// Time of the last DontStickToCeilingForAwhile call. Update resets it to NaN after
	/// LETTING_GO_MAX_TIME seconds, and since NaN compares false, it then stays NaN.
	/// </summary>
	private float startedFalling;

	public
	AirborneController(PlayerController pController){
		controller = pController;
		data = controller.data;

		startedFalling = float.NaN;

	}

	public
	void Update(){
		if (Time.time - startedFalling > LETTING_GO_MAX_TIME){
			startedFalling = float.NaN;
		}

		HandleWallSticking(controller.Speed() * Time.deltaTime);
	}

	void HandleWallSticking(Vector2 movementSum){
		// True only when the belly lies on a world axis and speed along that axis heads the same
		// way, e.g. belly (0,-1) with speed (2,-3) gives a vertical dot of 1 > 0.95, so the belly
		// side is probed.
		bool checkBelly = (controller.BellyDirection().y == 0 &&
			Vector2.Dot(new Vector2(controller.Speed().x, 0).normalized, new Vector2(controller.BellyDirection().x, 0).normalized) > 0.95f)
			||
				(controller.BellyDirection().x == 0 &&
					Vector2.Dot(new Vector2(0, controller.Speed().y).normalized, new Vector2(0, controller.BellyDirection().y).normalized) > 0.95f);

		bool checkUpsideDown = (-controller.BellyDirection().y == 0 &&
			Vector2.Dot(new Vector2(controller.Speed().x, 0).normalized, new Vector2(-controller.BellyDirection().x, 0).normalized) > 0.95f)
								||
				(-controller.BellyDirection().x == 0 &&
					Vector2.Dot(new Vector2(0, controller.Speed().y).normalized, new Vector2(0, -controller.BellyDirection().y).normalized) > 0.95f);

		bool checkTop = (-controller.FacingDirection().y == 0 &&
			Vector2.Dot(new Vector2(controller.Speed().x, 0).normalized, new Vector2(-controller.FacingDirection().x, 0).normalized) > 0.95f)
			||
				(-controller.FacingDirection().x == 0 &&
					Vector2.Dot(new Vector2(0, controller.Speed().y).normalized, new Vector2(0, -controller.FacingDirection().y).normalized) > 0.95f);

		Vector2 results = controller.rayCaster.FindWallsToStickTo(checkBelly, checkUpsideDown, checkTop);

		if (!results.Equals(Vector2.zero) && Mathf.Abs(results.magnitude) <= Mathf.Abs(data.stickingThreshold)) {
			BodgyData.RotateDirection landDirection = BodgyData.RotateDirection.None;

			// Offset directions are matched in the order facing, belly, -facing, -belly; a
			// direction that matches none keeps None.
			if (Vector2.Dot(results.normalized, controller.FacingDirection()) > 0.9f) {
				landDirection = BodgyData.RotateDirection.Top;
			}
			else
			if (Vector2.Dot(results.normalized, controller.BellyDirection()) > 0.9f) {
				landDirection = BodgyData.RotateDirection.None;
			}
			else
			if (Vector2.Dot(results.normalized, -controller.FacingDirection()) > 0.9f) {
				landDirection = BodgyData.RotateDirection.Belly;
			}
			else
			if (Vector2.Dot(results.normalized, -controller.BellyDirection()) > 0.9f) {
				landDirection = BodgyData.RotateDirection.UpsideDown;
			}

			controller.Land(landDirection);
		}
	}

	public void DontStickToCeilingForAwhile(){
		startedFalling = Time.time;
	}
}
