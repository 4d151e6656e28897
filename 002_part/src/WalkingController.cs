/*
 * Handles walking on surfaces for the PlayerController that owns it. Update refreshes the owner's
 * rayCaster contact flags and calls Fall when neither belly sensor touches; otherwise it either
 * turns onto an adjacent surface or adds walking speed from input. A turn may snap back to the
 * last front-contact position, then pushes and rotates the game object so a new side becomes the
 * belly, and moves it onto the surface using rayCaster distances. Inputs with magnitude 0.5 or
 * less are ignored throughout.
 */
using UnityEngine;

public class WalkingController
{
    private PlayerController controller;

    /// <summary>
    /// Last position where the right belly sensor touched. Vector3.zero means none is recorded,
    /// which is what LandReset restores.
    /// </summary>
    private Vector3 lastContactWithFront;
    public bool isWalkingForwardThisCycle;

    private bool touchesBellyLeft;
    private bool touchesBellyRight;
    private bool touchesRight;

    private bool hitsBellyLeft;
    private bool hitsBellyRight;

    public WalkingController(PlayerController controller)
    {
        this.controller = controller;
        this.isWalkingForwardThisCycle = false;
        LandReset();
    }
	
    public void LandReset()
    {
        lastContactWithFront = Vector3.zero;
    }

    public void Update()
    {
        // Rays refreshed for each new frame
        touchesRight = controller.rayCaster.TouchesRight();
        touchesBellyRight = controller.rayCaster.TouchesBellyRight();
        touchesBellyLeft = controller.rayCaster.TouchesBellyLeft();
        hitsBellyRight = controller.rayCaster.HitsBellyRight(true, true);
        hitsBellyLeft = controller.rayCaster.HitsBellyLeft(true, true);

        // cannot walk without belly touching something
        if (!touchesBellyLeft && !touchesBellyRight)
        {
            // ray casting won't work, fall and jump
            controller.Fall();
            return;
        }

        // Recorded on every frame the right belly sensor touches, so TurnToWall can return here
        // after walking off an edge.
        if (touchesBellyRight)
        {
            lastContactWithFront = controller.gameObject.transform.position;
        }
		
		bool didTurn = HandleWallTurning(controller.Speed() * Time.deltaTime);
		if (didTurn) 
		{
			controller.speedJumpGlide = Vector2.zero;
			controller.speedWalking = Vector2.zero;
		}
		else 
		{
			HandlePlayerWalking();
		}
    }

	private bool HandleWallTurning(Vector2 movementSum)
	{
		float h = Input.GetAxisRaw("Horizontal");
        float v = Input.GetAxisRaw("Vertical");

        bool didTurn = false;
        BodgyData.RotateDirection rDirection = BodgyData.RotateDirection.None;
        // Top makes the belly face the old facing direction, toward the wall ahead. Belly makes it
        // face backward, wrapping around an edge.
        if (touchesRight)
        {
            rDirection = BodgyData.RotateDirection.Top;
        }
        else
        {
            rDirection = BodgyData.RotateDirection.Belly;
        }

        // Turning onto the wall ahead needs input pointing away from the belly: with belly down
        // (0,-1) and v = 1, (v × belly).y = -1 < 0, so pressing up turns. Since the sign is
        // already fixed, the two branches below only apply the 0.5 threshold.
        if (controller.WalkingAxis() == BodgyData.Direction.Horizontal && touchesRight && (v * controller.BellyDirection()).y < 0)
        {
            if (v > 0.5f)
            {
                TurnToWall(rDirection);
                didTurn = true;
            }
            else if (v < -0.5f)
            {
                TurnToWall(rDirection);
                didTurn = true;
            }
        }
        else if (controller.WalkingAxis() == BodgyData.Direction.Vertical && touchesRight && (h * controller.BellyDirection()).x < 0)
        {
            if (h < -0.5f)
            {
                TurnToWall(rDirection);
                didTurn = true;
            }
            else if (h > 0.5f)
            {
                TurnToWall(rDirection);
                didTurn = true;
            }
        }

        // do the opposite thing
        if (!touchesBellyRight && !hitsBellyRight && touchesBellyLeft)
        {
            if (controller.WalkingAxis() == BodgyData.Direction.Horizontal)
            {

                if (v < -0.5f && controller.BellyDirection() == Vector2.up * -1f)
                {
                    TurnToWall(rDirection);
                    didTurn = true;
                }
                else if (v > 0.5f && controller.BellyDirection() == Vector2.up)
                {
                    TurnToWall(rDirection);
                    didTurn = true;
                }
            }
            else if (controller.WalkingAxis() == BodgyData.Direction.Vertical)
            {
                if (h > 0.5f && controller.BellyDirection() == Vector2.right)
                {
                    TurnToWall(rDirection);
                    didTurn = true;
                }
                else if (h < -0.5f && controller.BellyDirection() == Vector2.right * -1f)
                {
                    TurnToWall(rDirection);
                    didTurn = true;
                }
            }
        }
		
		return didTurn;
	}
	
	private void HandlePlayerWalking() 
	{
		// Only go when player input in right direction:
		float h = Input.GetAxisRaw("Horizontal");
		float v = Input.GetAxisRaw("Vertical");
		float walkDistanceToMove = 0f;
		
		bool recheckOtherwiseRaysWontBeInTheRightPosition = false;
		
		if (controller.WalkingAxis() == BodgyData.Direction.Horizontal && (h < -0.5f || h > 0.5f))
		{
            walkDistanceToMove += h;
            
			// Input against the facing direction flips the body 180 degrees about up. Rays are
			// then refreshed so FacingDirection below already reflects the flip.
			if ((controller.FacingDirection() * h).x < 0)
			{
                controller.gameObject.transform.Rotate(Vector3.up, 180);
                recheckOtherwiseRaysWontBeInTheRightPosition = true;
			}
		}
		else if (controller.WalkingAxis() == BodgyData.Direction.Vertical && (v < -0.5f || v > 0.5f))
		{
			walkDistanceToMove += v;
			
			if ((controller.FacingDirection() * v).y < 0)
			{
                controller.gameObject.transform.Rotate(Vector3.up, 180);
                recheckOtherwiseRaysWontBeInTheRightPosition = true;
			}
		}


        isWalkingForwardThisCycle = (walkDistanceToMove != 0f);

        if (recheckOtherwiseRaysWontBeInTheRightPosition) controller.rayCaster.UpdateRays();
		
		// Speed is always added along facing using only the size of the input, since the flip
		// above makes facing match the input. Full input of 1 adds 0.1 to speedWalking per call.
		walkDistanceToMove *= 0.1f;
		controller.speedWalking += Mathf.Abs(walkDistanceToMove) * controller.FacingDirection();
	}

    /// <summary>
    /// Turns without the snap-back and speed reset that TurnToWall adds.
    /// </summary>
    public void StickToWall(BodgyData.RotateDirection rDirection)
    {
        RotateAndTransform(rDirection);
    }
	
	private void TurnToWall(BodgyData.RotateDirection rDirection)
	{
		// When walking horizontally off an edge, the body first returns to the last spot where the
		// front belly sensor touched, so the turn starts there. Vector3.zero means no spot was
		// recorded.
		if (!touchesBellyRight && controller.WalkingAxis() == BodgyData.Direction.Horizontal && lastContactWithFront != Vector3.zero) {
            controller.gameObject.transform.position = lastContactWithFront;
        }

		RotateAndTransform(rDirection);
		
		// speeds reset
		controller.speedJumpGlide = Vector2.zero;
		controller.speedWalking = Vector2.zero;
	}

    # region Fullpower WhatTheFuck
    private void RotateAndTransform(BodgyData.RotateDirection direction)
    {
        // stick before turning

        float bodgysWidthGiven = controller.BodgyWidth();
        float bodgysHeightGiven = controller.BodgyHeight();

        // Stick to the face it was facing - especially good for upside-down intro but also for consistency of the game
        if (direction == BodgyData.RotateDirection.Belly || direction == BodgyData.RotateDirection.Top)
        {
            float distanceToPushBelly = 0f;
            if (direction == BodgyData.RotateDirection.Belly)
            {
                // With width 1 and height 0.5, Belly pushes 0.75 along the belly and 0.75 forward,
                // while Top pushes 0.25 against the belly and 0.25 forward.
                distanceToPushBelly = bodgysHeightGiven / 2 + bodgysWidthGiven / 2;
            }
            else
            {
                distanceToPushBelly = Mathf.Abs(bodgysWidthGiven / 2 - bodgysHeightGiven / 2);
            }
            
            float facingSign = direction == BodgyData.RotateDirection.Belly ? 1f : -1f;
            Vector2 moveBelly = controller.BellyDirection() * facingSign;
            moveBelly.Normalize();
            moveBelly *= distanceToPushBelly;
            
            Vector2 movementFacing = controller.FacingDirection();
            movementFacing.Normalize();
            movementFacing *= distanceToPushBelly;
            
            Vector2 movesum = movementFacing + moveBelly;
            Vector3 movement3 = new Vector3(movesum.x, movesum.y, 0);
            controller.gameObject.transform.position += movement3;

            // Needed for gliding
            controller.rayCaster.ResetForNewCycle(); // must not erase lastContactWithFront
        }
        
        // Rotate the child so bodgy looks as it were turning, but keep the parent and the collider still
        if (direction != BodgyData.RotateDirection.None)
        {
            // Rays are refreshed before FacingDirection is read, and again after the new rotation,
            // so the distance queries below use the new orientation.
            controller.rayCaster.UpdateRays();
            Quaternion rotationQuat = new Quaternion(0, 0, 0, 0);
            Vector3 facing = new Vector3(controller.FacingDirection().x, controller.FacingDirection().y, 0);
            switch (direction)
            {
                case BodgyData.RotateDirection.Belly:
                    // Each case maps the body's down to a world direction: Belly to -facing, Top
                    // to facing, UpsideDown to the opposite of the current belly. The result
                    // replaces the whole rotation rather than adding to it.
                    rotationQuat = Quaternion.FromToRotation(Vector3.up * -1, facing * -1);
                    break;
                case BodgyData.RotateDirection.Top:
                    rotationQuat = Quaternion.FromToRotation(Vector3.up * -1, facing);
                    break;
                case BodgyData.RotateDirection.UpsideDown:
                    rotationQuat = Quaternion.FromToRotation(Vector3.up * -1, controller.BellyDirection() * -1);
                    break;
            }
            controller.gameObject.transform.rotation = rotationQuat;
            controller.rayCaster.UpdateRays();
        }

        // Last, for every direction including None, the body moves along the new belly direction
        // by the distance distanceFromBodgysEdgeToWall returns.
        float distanceToWallBody = controller.rayCaster.distanceToFloor();
        float distanceToWall = controller.rayCaster.distanceFromBodgysEdgeToWall(distanceToWallBody, controller.BellyDirection());

        Vector2 move = controller.BellyDirection() * distanceToWall;
        controller.gameObject.transform.position += new Vector3(move.x, move.y, 0);
        
        controller.rayCaster.ResetForNewCycle();
    }
    #endregion
}
