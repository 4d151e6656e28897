using UnityEngine;

/// <summary>
/// Runs the movement state machine. State changes made during a cycle take effect on the next
/// Update.
/// </summary>
public class PlayerController : MonoBehaviour
{
	private WalkingController 	wController;
	private AirborneController 	aController;
	private JumpGlideController jgController;
	
	private BodgyState			state;
	private BodgyState			stateForNextCycle;
	private AnimState			animationState;
	
	private const float timeBetweenStickings = 0.1f;
	
	// Should be used by other classes to set parameters, hence the public
	public  BodgyData			data;

	// These public variables are used by other classes to determine
	//  Bodgys movement. It's probably a good idea for you to avoid modifying
	//  these directly as a bug may occur.
	public	Vector2				speedWalking;
	public	Vector2				speedJumpGlide;
	public	Vector2				speedGravitation;
	
	// Used to figure out if/where Bodgy is standing/- hitting etc.
	public BodgyRayCaster		rayCaster;
	
	// Animation
	private tk2dAnimatedSprite	animSprite;
	private enum AnimState
	{
		Flying,
		Normal
	}
	
	// You shouldn't mess with the following
	private bool			stateChangedDuringCycle;
	private bool			initializedEverything;
	private bool			canControl;
	private Transform		bodgyvisuals;
	
	/// ==========================================================================
	/// The following functions are used internaly in the class and shouldn't be
	/// called from external classes. Modification should be safe for the most part.
	/// ==========================================================================
	
	// Needed for initialization
	void Start ()
	{
		initializedEverything = false;
		
		// data must be set before the ray caster is built, because UpdateRays reads
		// data.maxFallingSpeed. The ray caster must exist before the controllers and SetToFloor
		// use it.
		data				=	(BodgyData) GetComponent("BodgyData");
		animSprite			=	GameObject.Find("visuals").GetComponent<tk2dAnimatedSprite>();
		rayCaster			= 	new BodgyRayCaster( this );
		canControl			=	true;
		
		wController			=	new WalkingController(this);
		aController			=	new AirborneController(this);
		jgController		=	new JumpGlideController(this);
		
		speedWalking		=	Vector2.zero;
		speedJumpGlide		=	Vector2.zero;
		speedGravitation	=	Vector2.zero;
		
		// This runs before initializedEverything is set, so Update does nothing until setup is
		// complete.
		SetToFloor();
		
		initializedEverything = true;
		
		runNormalAnimation();
		
		bodgyvisuals = transform.GetChild(0).transform;
	}
	
	/**
	 * Will move Bodgy so that he's as close to the floor as possible.
	*/
	public void SetToFloor()
	{	
		float distanceToFloor = rayCaster.distanceToFloor();
		// distanceToFloor is measured from the centre, so half the height is subtracted to put the
		// edge on the floor.
		Vector2 toFloor = BellyDirection() *	(distanceToFloor - (BodgyHeight() / 2f) );
		gameObject.transform.position += new Vector3( toFloor.x, toFloor.y, 0f );

		rayCaster.ResetForNewCycle();
		
		Land( BodgyData.RotateDirection.None ); // Will reset velocity and such.
	}
	
	void Update ()
	{
		if( !initializedEverything ) return;
		if( !canControl ) return;
		
		rayCaster.ResetForNewCycle();
		// Applies the state that was requested during the previous cycle.
		state = stateForNextCycle;
		stateChangedDuringCycle		= false;
		
		// Controllers
		if( state == BodgyState.JumpGliding || state == BodgyState.Falling ) aController.Update();
		jgController.Update();
		
		if( state == BodgyState.Walking ) wController.Update();
		
		// Move if no state change has been issued
		if( !stateChangedDuringCycle ) MoveBodgy();
	}
	
	public void GiveControlToPlayer()
	{
		canControl = true;
		SetToFloor();
	}
	
	public void TakeControlFromPlayer()
	{
		canControl = false;
	}
	
	/**
	 * Moves Bodgy according to his speed vectors.
	 */
	private void MoveBodgy()
	{	
		if( IsWalking() && !wController.isWalkingForwardThisCycle )
		{
			EasedSlowDownWalking();
		}
		
		// Limit speed vector to max speed, if it's exceeded.
		if( speedWalking.magnitude > data.maxWalkingSpeed )
			speedWalking = speedWalking.normalized * data.maxWalkingSpeed;
		
		if( speedJumpGlide.magnitude > data.maxGlidingSpeed )
			speedJumpGlide = speedJumpGlide.normalized * data.maxGlidingSpeed;
		
		if( ShouldStop() )
		{
			speedWalking = Vector2.zero;
			speedJumpGlide = Vector2.zero;
		}
		
		if( !IsWalking() )
		{
			// Gravity builds up only while not walking. Land clears it.
			speedGravitation += GravitationalForce();
		}
		
		// Collision detection and reset for speed-vectors
		HandleWallCollision();
		
		// Calculate speed vector and limit the vertical speed.
		Vector2 speed = Speed ();
		// Only downward speed is capped, and the cap applies after gravity and the wall checks.
		if( speed.y < 0f && Mathf.Abs( speed.y ) > data.maxFallingSpeed ) 
			speed.y = -data.maxFallingSpeed;
		
		speed *= Time.deltaTime;
		
		// Move Bodgy and reset rays.
		transform.position	+=	new Vector3( speed.x, speed.y, 0f );
		// Bodgy has moved, so the cached ray results are out of date.
		rayCaster.ResetForNewCycle();
	}
	
	/**
	 * Will check if Bodgy hits a wall while walking/gliding/jumping.
	 * If Bodgy runs headlong into a wall, a speed reset will be requested.
	*/
	private void HandleWallCollision()
	{
		// The face check applies when moving forward and the back check when moving backward,
		// judged from the sign of Speed().x against facing.
		if( (rayCaster.HitsFace( true ) && Speed().x * FacingDirection().x > 0.00001f) ||
			(rayCaster.HitsBehind( true ) && Speed().x * FacingDirection().x < 0.00001f)
		   )
		{
			speedWalking = new Vector2( 0f , speedWalking.y );
			speedJumpGlide = new Vector2( 0f , speedJumpGlide.y );
		}
		
		if( (rayCaster.HitsBelly( true, false ) && Speed().y * BellyDirection().y > 0.00001f) ||
		    (rayCaster.HitsTop( true ) && Speed().y * BellyDirection().y < 0.00001f)
		   )
		{
			speedWalking = new Vector2( speedWalking.x, 0f );
			speedJumpGlide = new Vector2( speedJumpGlide.x, 0f );
		}
	}
	
	/**
	 * Checks to see if Bodgys movement should be stopped due to speed-direction and collision hit.
	*/
	private bool ShouldStop()
	{
		bool shouldStop = false;
		// A zero speed never stops anything, since there is nothing to cancel.
		if( Speed().Equals( Vector2.zero ) ) return false;
		
		bool walkingTowardsForward = Vector2.Dot( speedWalking.normalized, FacingDirection().normalized ) > 0.9f;
		bool walkingTowardsFaceHit = rayCaster.HitsFace( false);
		bool walkingTowardsBackHit = rayCaster.HitsBehind( false);
		
		bool hitsRightBelly	= rayCaster.HitsBellyRight( false, false );
		bool hitsLeftBelly	= rayCaster.HitsBellyLeft( false, false );
		
		if( state == BodgyState.Walking )
		{
			// Walking into wall forwards or backwards.
			if( ( walkingTowardsForward && walkingTowardsFaceHit ) || ( !walkingTowardsForward && walkingTowardsBackHit ) )
			{
				shouldStop = true;
			}
			
			// Stops when the belly probe in the walking direction finds no ground, so Bodgy does
			// not walk off the edge.
			if( ( WalkingAxis() == BodgyData.Direction.Vertical && walkingTowardsForward && !hitsRightBelly ) ||
			    ( !walkingTowardsForward && !hitsLeftBelly ) )
			{
				shouldStop = true;
			}
		}
		
		return shouldStop;
	}
	
	/**
	 * Will slow down walking.
	*/
	private void EasedSlowDownWalking()
	{
		float length = speedWalking.magnitude;
		
		// The factor also multiplies by deltaTime. At 60 fps that is 0.85 * 0.0167, about 0.014,
		// so walking speed nearly vanishes in one frame.
		speedWalking =  length > 0.01f ? speedWalking * 0.85f * Time.deltaTime : Vector2.zero;
	}
	
	/// ==========================================================================
	/// These functions are new and might be changed or removed. They are meant
	/// for external classes to use.
	/// ==========================================================================
	
	public WalkingController getWalkingController()
	{
		return wController;
	}
	
	/**
	 * Lands Bodgy on a surface, sticks him to it and resets his speed.
	 * When landing on a floor, the horizontal speed is kept for walking.
	*/
	public void Land( BodgyData.RotateDirection rDirection )
	{
		runNormalAnimation();
		
		wController.LandReset();
		wController.StickToWall( rDirection );
		
		changeState( BodgyState.Walking );

		// Horizontal speed carries into walking only when landing on a floor (belly pointing
		// down). Any other surface starts from rest.
		speedWalking		=	Vector2.Dot( BellyDirection(), Vector2.up * -1 ) > 0.95f ? new Vector2( Speed().x, 0f ) : Vector2.zero;
		
		speedJumpGlide		=	Vector2.zero;
		speedGravitation	=	Vector2.zero;

		// Starts the short wait before another jump is allowed.
		jgController.SetCanJumpAfterAwhile();
	}
	
	/**
	 * Tells Bodgy to fall.
	*/
	public void Fall()
	{
		runNormalAnimation();
		changeState( BodgyState.Falling );
		ResetBodgyOrientation();
	}
	
	/**
	 * Tells Bodgy to start jumping and gliding.
	*/
	public void JumpAndGlide()
	{
		changeState( BodgyState.JumpGliding );
	}
	
	/**
	 * Bodgys current belly direction, normalized.
	*/
	public Vector2 BellyDirection()
	{
		Vector3 bellyDirection = gameObject.transform.up * -1;
		return new Vector2(bellyDirection.x, bellyDirection.y);
	}
	
	/**
	 * Bodgys current facing direction, normalized.
	*/
	public Vector2 FacingDirection()
	{
		Vector3 facingDirection = gameObject.transform.right;	
		return new Vector2(facingDirection.x, facingDirection.y);	
	}
	
	/**
	 * Bodgys width in world units.
	*/
	public float BodgyWidth()
	{	
		return 0.48f;
	}
	
	/**
	 * Bodgys height in world units.
	*/
	public float BodgyHeight()
	{	
		return 0.3f;
	}
	
	/**
	 * The normalized resulting movement-direction (as a Vector2),
	 * including gravitational forces. 
	*/
	public Vector2 MovingDirection()
	{
		return ( speedWalking + speedJumpGlide + speedGravitation ).normalized;
	}
	
	/**
	 * The resulting speed-vector of Bodgy.
	*/
	public Vector2 Speed()
	{
		return speedWalking + speedJumpGlide + speedGravitation;
	}
	
	/**
	 * Returns what direction Bodgy is currently walking in (if any).
	*/
	public BodgyData.Direction WalkingAxis()
	{	
		// A belly that points mostly up or down means walking happens along the horizontal axis.
		if( Mathf.Abs( BellyDirection().normalized.y ) > 0.5f )
		{
			return BodgyData.Direction.Horizontal;
		}
		else
		{
			return BodgyData.Direction.Vertical;
		}
	}
	
	/**
	 * Returns whether or not Bodgy is currently falling.
	*/
	public bool IsFalling()
	{
		return state == BodgyState.Falling;
	}
	
	/**
	 * Returns whether or not Bodgy is currently walking.
	*/
	public bool IsWalking()
	{
		return state == BodgyState.Walking;
	}
	
	/**
	 * Returns whether or not Bodgy is currently jumping or gliding.
	*/
	public bool IsJumpingOrGliding()
	{
		return jgController.IsJumping() || jgController.IsGliding();
	}
	
	/**
	 * Returns whether or not Bodgy is currently jumping up.
	*/
	public bool IsJumpingUp()
	{
		return jgController.IsJumping() && !jgController.ReachedJumpMax();
	}
	
	/**
	 * Returns whether or not Bodgy is currently gliding.
	*/
	public bool IsGliding()
	{
		return jgController.IsGliding();
	}
	
	// Changes Bodgy's movement state.
	private void changeState( BodgyState newState )
	{
		stateForNextCycle 			= newState;
		stateChangedDuringCycle 	= true;
	}
	
	/**
	 * Puts Bodgy into a "default" position that should be the normal thing to do while falling or jumping.
	 */
	public void ResetBodgyOrientation()
	{
		Vector2 facingDirection = FacingDirection();
		
		// The rotation is cleared first and the rays rebuilt, then only the facing side is
		// restored, so Bodgy ends up upright.
		gameObject.transform.rotation = Quaternion.FromToRotation( transform.rotation.eulerAngles, new Vector3(0,0,0) );
		rayCaster.UpdateRays(); // Update facing direction before checking
		
		if( facingDirection.x >= 0 )
		{
			gameObject.transform.rotation = Quaternion.AngleAxis( 0  , Vector3.up * -1 );
		} else {
			gameObject.transform.rotation = Quaternion.AngleAxis( 180, Vector3.up * -1 );
		}
		rayCaster.UpdateRays(); // Update again so next cycle has correct angle
	}
	
	/**
	 * Tells Bodgy to stop sticking to the ceiling.
	*/
	public void LetGoOfCeiling()
	{	
		// Only works if Bodgy is currently walking on the belly and hitting the ceiling, or gliding.
		bool walkingOnCeiling = IsWalking() && Vector2.Dot( BellyDirection(), Vector2.up ) > 0.95f;
		
		if( walkingOnCeiling || IsGliding() )
		{
			if( walkingOnCeiling )
				Fall();
						
			aController.DontStickToCeilingForAwhile();
		}
	}
	
	/**
	 * Returns the gravitational Vector2 take from the Mass variable in Bodgy's Data-class.
	*/
	public Vector2 GravitationalForce()
	{
		// With mass 1 this gives (0, -9.81), and it is added to speedGravitation every non-walking
		// cycle.
		Vector2 gravitationalForce = new Vector2( 0.0f, -data.mass * 9.81f );
		return gravitationalForce;
	}
	
	/**
	 * Returns whether or not the player can control Bodgy.
	 */
	public bool IsControlledByPlayer()
	{
		return canControl;
	}
	
	////////////////////////////Animation///////////////////////////////////////
	public void runFlyingAnimation()
	{
		// The guard keeps the clip from restarting every frame while it is already playing.
		if(animationState == AnimState.Flying)
			return;
		
		animationState = AnimState.Flying;
		animSprite.Play(0);

	}
	
	public void runNormalAnimation()
	{
		if(animationState == AnimState.Normal)
			return;
		
		animationState = AnimState.Normal;
		animSprite.Play(2);
	}
	
	private enum BodgyState
	{
		Walking,
		JumpGliding,
		Falling
	}
}
