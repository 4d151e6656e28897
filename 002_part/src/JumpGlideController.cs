/*
 * Drives Bodgy's jump and glide from the Jump and Horizontal input axes by writing into
 * PlayerController's speed vectors every frame. PlayerController calls Update each cycle. Update
 * checks the recharge timer, then starts a jump or glide if one is allowed, then applies the
 * active phase. A jump lifts Bodgy away from his belly for up to MAX_JUMP_LENGTH seconds. Once it
 * expires, or while falling with downward speed, holding Jump starts a glide. Land calls
 * SetCanJumpAfterAwhile, which clears the state and blocks new jumps for waitForNewJumpLength
 * seconds.
 */
using UnityEngine;

public class JumpGlideController
{
	private const float MAX_JUMP_LENGTH = 0.2f; // In seconds
	private const float MAX_GLIDE_LENGTH = 0.5f; // In seconds
	
	private const float waitForNewJumpLength = 0.2f;
	
	private PlayerController controller;
	
	private float jumpStarted;
	private float glideStarted;
	
	private float timerForNewJump; // used to wait a few frames before starting a new jump
	private bool rechargingJump;
	private state currentState;
	
	private Vector2 jumpDirection;
	
	private float MAX_HANG_FORCE;
	private bool glideEndedByPlayer;
	
	private bool jumpButtonHasToBeReleasedBeforeNew;

	public enum state{
	
		Jumping,
		Gliding,
		None
	
	}
	
	public JumpGlideController(PlayerController controller)
	{
		this.controller = controller;
		jumpStarted = float.NaN;
		glideStarted = float.NaN;
		currentState = state.None;
		MAX_HANG_FORCE = Mathf.Abs(this.controller.GravitationalForce().magnitude);
		jumpButtonHasToBeReleasedBeforeNew = false;
	}
	
	public void Update()
	{
		if(rechargingJump)
			UpdateJumpRecharge();
		
		float jumpPressed = Input.GetAxisRaw("Jump");
		bool JumpButton = jumpPressed > 0.5;
		
		// The release flag clears only with Jump up and no active phase, so holding Jump through a
		// landing cannot chain straight into a new jump.
		if(jumpPressed < 0.5f && currentState == state.None)
			jumpButtonHasToBeReleasedBeforeNew = false;
		
		// A jump takes priority; a glide is tried only when a jump is not allowed.
		if(JumpButton && CanJump())
			StartJump();
		else if(JumpButton && CanGlide())
			StartGlide();
		
		if(IsJumping())
			HandleJump();
		else if(IsGliding())
			HandleGlide();
		
		
	}
	
	private void HandleJump()
	{
		
		// Once the jump time is used up, no more lift is added. The state stays Jumping until
		// CanGlide lets a glide start or a landing resets it.
		if(ReachedJumpMax())
		{
			controller.ResetBodgyOrientation();
			return;
		}
		
		// stop gravitation
		controller.speedGravitation = Vector2.zero;
		
		float jumpLength = Time.time - jumpStarted;
		// The lift falls off quadratically. Halfway through, at 0.1 of 0.2 seconds, the factor is
		// 0.5 squared = 0.25, so a quarter of jumpForce times deltaTime is added opposite the
		// belly direction.
		float jumpStrength = controller.data.jumpForce * ((MAX_JUMP_LENGTH-jumpLength)/MAX_JUMP_LENGTH)*((MAX_JUMP_LENGTH-jumpLength)/MAX_JUMP_LENGTH) * Time.deltaTime;
		controller.speedJumpGlide += Mathf.Abs(jumpStrength) * controller.BellyDirection() * -1;
	}
	
	private void HandleGlide()
	{
		float inputX 	=	Input.GetAxisRaw("Horizontal");
		float inputJump	=	Input.GetAxisRaw("Jump");
		
		// If player stops holding jump, the glide will end with drag
		if(IsGliding() && inputJump < 0.5f)
		{
			glideEndedByPlayer = true;
			controller.runNormalAnimation();
		}
		
		// After release the state stays Gliding, but no glide force is added and the glide speed
		// decays by 2% per frame.
		if(glideEndedByPlayer)
		{
			controller.speedJumpGlide *= 0.98f;
			return;
		}
		
		// calculate glide force
		float glideLength = Time.time - glideStarted;
		
		// Horizontal input against the facing direction turns Bodgy 180 degrees. The rays are
		// rebuilt because they are built from the facing direction.
		if(inputX * controller.FacingDirection().x < 0.0f)
		{
			controller.gameObject.transform.Rotate(Vector3.up, 180f);
			controller.rayCaster.UpdateRays();
		}
		
		//reduce effect of gravity during start of glide
		if(glideLength < MAX_GLIDE_LENGTH)
		{	
			controller.speedGravitation = Vector2.zero;
		}
		
		// The glide force fades with time: after 1 second it is glideForce / 4, and after 3
		// seconds glideForce / 16.
		float glideStrength = controller.data.glideForce / ( Mathf.Pow(1f+glideLength, 2));
		
		// The absolute value means the force always points along the facing direction; opposite
		// input first turns Bodgy around above.
		float glideForcemagnitude = Mathf.Abs(inputX  * glideStrength);
		controller.speedJumpGlide	+=	glideForcemagnitude * controller.FacingDirection().normalized * Time.deltaTime;
		
		if(glideEndedByPlayer)
			controller.runNormalAnimation();
		else
			controller.runFlyingAnimation();
	}
	
	private void UpdateJumpRecharge()
	{
		float waitedFor = Time.time - timerForNewJump;
		if(waitedFor >= waitForNewJumpLength)
		{
		 	rechargingJump = false;
		}
	}
	
	public void SetCanJumpAfterAwhile()
	{
		currentState = state.None;
		rechargingJump = true;
		timerForNewJump = Time.time;
		glideStarted = float.NaN;
		jumpStarted = float.NaN;
	}
	
	public bool CanJump()
	{
		return
			!rechargingJump &&
			!IsGliding() &&
			!controller.IsFalling() &&
			!IsJumping() &&
			!jumpButtonHasToBeReleasedBeforeNew;
	}
	
	public bool ReachedJumpMax()
	{
		return Time.time - jumpStarted >= MAX_JUMP_LENGTH;
	}
	
	public bool CanGlide()
	{	
		bool reachedMaxOrIsFreeFalling = (IsJumping() && ReachedJumpMax()) || controller.IsFalling();
		// Requires downward overall speed, so a glide never starts while Bodgy is still rising.
		return (reachedMaxOrIsFreeFalling) && !IsGliding() && controller.Speed().y < 0;
	}
	
	public bool IsJumping()
	{
		return currentState == state.Jumping;
	}
	
	public bool IsGliding()
	{
		return currentState == state.Gliding;
	}
	
	private void StartGlide()
	{
		// Walking's horizontal speed is folded into the glide speed and any vertical glide speed
		// is dropped.
		controller.speedJumpGlide 		= new Vector2(controller.speedJumpGlide.x + controller.speedWalking.x, 0f);
		controller.speedWalking  		= Vector2.zero;
		
		controller.ResetBodgyOrientation();
		
		currentState		= state.Gliding;
		glideStarted 		= Time.time;
		jumpStarted			= float.NaN;
		glideEndedByPlayer	= false;
	}
	
	private void StartJump()
	{
		jumpDirection = controller.BellyDirection() * -1;
		
		// JumpAndGlide only queues the JumpGliding state for the next cycle.
		controller.JumpAndGlide(); // Tell the controller to handle the jump/glide a little differently
		
		glideStarted = float.NaN;
		jumpButtonHasToBeReleasedBeforeNew = true;
		
		// If player jumps upwards, Bodgy should glide instead of jump
		if(Vector2.Dot(jumpDirection, Vector2.up * -1) > 0.95f)
		{
			// The check above is true when the belly points up, as when hanging from a ceiling.
			// The press becomes a glide, and LetGoOfCeiling makes Bodgy fall and stop sticking to
			// the ceiling for a while.
			StartGlide();
			controller.LetGoOfCeiling(); // Simply to handle the state-machine correctly.
			return;
		}
		
		jumpStarted = Time.time;
		currentState = state.Jumping;
	}
}
