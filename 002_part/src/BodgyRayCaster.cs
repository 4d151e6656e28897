using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Casts a fixed set of rays out of Bodgy's centre and answers the movement questions (floor,
/// walls, face, back, top) that PlayerController asks each cycle.
/// </summary>
public class BodgyRayCaster
{
	private const string RAY_LEFT			= "RAYLEFT";
	private const string RAY_RIGHT			= "RAYRIGHT";
	private const string RAY_BELLY_LEFT		= "RAYBELLYLEFT";
	private const string RAY_BELLY_RIGHT	= "RAYBELLYRIGHT";
	private const string RAY_TOP_LEFT		= "RAYTOPLEFT";
	private const string RAY_TOP_RIGHT		= "RAYTOPRIGHT";
	
	private const bool drawRays = true;
	
	private Hashtable		rays;		// Hashtable with Strings as keys and BodgyRays as values. The BodgyRays all start at Bodgy's centre
										//  and sticks out into a specific direction. All these rays are used for virtually all calculations.
	private PlayerController controller;
	private float bodgyWidth;
	private float bodgyHeight;
	private BodgyData data;
	
	// Constructor
	public BodgyRayCaster( PlayerController controller )
	{
		this.controller = controller;
		bodgyWidth  = controller.BodgyWidth();
		bodgyHeight = controller.BodgyHeight();
		UpdateRays();
	}
	
	/**
	 * This function must be called before each calculation-cycle in PlayerController!
	 * Otherwise ray-data from last cycle will be used.
	 */
	public void ResetForNewCycle()
	{
		foreach( BodgyRay ray in rays.Values )
		{
			ray.resetForCalculation();
		}
	}
	
	/**
	 * Defines the rays used during the ray-casting.
	 */
	public void UpdateRays()
	{
		// The ray directions are taken from the transform when the rays are built, so this must
		// run again after every rotation or flip of Bodgy. Otherwise the rays keep pointing the
		// old way.
		rays = new Hashtable();
		BodgyRay ray;
		Vector2 start, end;
		// Each ray reaches past Bodgy's edge by the farthest he can fall in one frame, so a
		// surface is seen before he passes it. For example, a max falling speed of 10 and a max
		// delta time of 0.1 give 1 extra unit.
		float extraLength = controller.data.maxFallingSpeed * Time.maximumDeltaTime;
		
		// Face
		start = new Vector2( 0f, 0f );
		// FacingDirection is negated, so RAY_LEFT points behind Bodgy and RAY_RIGHT points ahead.
		end = controller.FacingDirection() * -( bodgyWidth / 2f + extraLength );
		ray = new BodgyRay( start, end, controller.gameObject, RAY_LEFT );
		rays.Add( RAY_LEFT, ray);
		
		// Behind
		start = new Vector2( 0f, 0f );
		end = controller.FacingDirection() * ( bodgyWidth / 2f + extraLength );
		ray = new BodgyRay( start, end, controller.gameObject, RAY_RIGHT );
		rays.Add( RAY_RIGHT, ray);
		
		// Belly left
		start = controller.FacingDirection() * ( bodgyWidth / 2f ) * -1f;
		end = controller.BellyDirection() * ( bodgyHeight / 2f + extraLength);
		ray = new BodgyRay( start, end, controller.gameObject, RAY_BELLY_LEFT );
		rays.Add( RAY_BELLY_LEFT, ray);
		
		// Belly right
		start = controller.FacingDirection() * ( bodgyWidth / 2f );
		end = controller.BellyDirection() * ( bodgyHeight / 2f + extraLength );
		ray = new BodgyRay( start, end, controller.gameObject, RAY_BELLY_RIGHT );
		rays.Add( RAY_BELLY_RIGHT, ray);
		
		// Top left
		start = controller.FacingDirection() * ( bodgyWidth / 2f ) * -1f;
		end = controller.BellyDirection() * -1 * ( bodgyHeight / 2f + extraLength );
		ray = new BodgyRay( start, end, controller.gameObject, RAY_TOP_LEFT );
		rays.Add( RAY_TOP_LEFT, ray);
		
		// Top right
		start = controller.FacingDirection() * ( bodgyWidth / 2f );
		end = controller.BellyDirection() * -1 * ( bodgyHeight / 2f + extraLength );
		ray = new BodgyRay( start, end, controller.gameObject, RAY_TOP_RIGHT );
		rays.Add( RAY_TOP_RIGHT, ray);
		
		foreach( BodgyRay r in rays.Values )
		{
			r.debugRays( drawRays );
		}
		
		// Freshly built rays are reset at once, so the first query recalculates instead of reading
		// stale results.
		ResetForNewCycle();
	}

	/**
	 * Returns the distance in World units from Bodgy's centre to the surface-plane (normalized Bellydirection) that it's footing on.
	*/
	public float distanceToFloor()
	{	
		// Returns NaN when neither belly ray hits. When only one misses, the other one's distance
		// is used.
		float rightDistance = ((BodgyRay)rays[RAY_BELLY_RIGHT]).findWall();
		float leftDistance  = ((BodgyRay)rays[RAY_BELLY_LEFT]).findWall();
		
		if( float.IsNaN( rightDistance ) ) // Can be NaN if there's no hit.
		{
			return leftDistance;
		} 
		
		if( float.IsNaN( leftDistance ) ) // Can be NaN if there's no hit.
		{
			return rightDistance;
		}
		
		return ( rightDistance < leftDistance ? rightDistance : leftDistance ); // Return whichever one is closest.
	}
	
	/**
	 * Will return a vector describing Bodgy's forward direction/facing direction.
	*/
	public Vector2 GetForwardDirection()
	{
		return ((BodgyRay)rays[RAY_RIGHT]).positiveDirection();
	}
	
	/**
	 * Will check for walls based on the parameters and return a vector towards the nearest wall it finds (if any)
	*/
	public Vector2 FindWallsToStickTo( bool checkBelly, bool checkTop, bool checkBehind )
	{
		ArrayList raysThatShouldCheck = new ArrayList();
		raysThatShouldCheck.Add( rays[RAY_RIGHT] );
		if( checkBehind ) raysThatShouldCheck.Add( rays[RAY_LEFT] );
		if( checkBelly )
		{
			raysThatShouldCheck.Add( rays[RAY_BELLY_RIGHT] );
			raysThatShouldCheck.Add( rays[RAY_BELLY_LEFT]  );
		}
		
		if( checkTop )
		{
			raysThatShouldCheck.Add( rays[RAY_TOP_RIGHT] );
			raysThatShouldCheck.Add( rays[RAY_TOP_LEFT]  );
		}
		
		Vector2 wallFromBodgyVector = FindWalls( raysThatShouldCheck );
		// A zero vector means no stickable wall was found on any of the chosen rays.
		if( wallFromBodgyVector.Equals( Vector2.zero ) ) return Vector2.zero;
		
		// A wall farther than stickingThreshold is ignored, so the method returns zero the same as
		// for no wall.
		if( Mathf.Abs( wallFromBodgyVector.magnitude ) <= controller.data.stickingThreshold )
		{
			return wallFromBodgyVector;
		}
		
		return Vector2.zero;
	}
	
	/**
	 * Checks if Bodgy's top is hitting anything. This function is used during jumping to determine whether to start gliding right away or not.
	 * OnlyDiagonal is used to determine whether to include angled hits or not. This is used during jumps from a wall/floor: In that case you don't
	 * want to trigger a glide until the players has released the jump-button, because the player might want to jump up a diagonal wall.
	*/
	public bool HitsTop( bool onlyDiagonal )
	{
		// The 0.05 is measured in world units from Bodgy's edge, not from his centre.
		bool righttHit = Hits( (BodgyRay)rays[RAY_TOP_RIGHT], 0.05f, onlyDiagonal );
		bool leftHit = Hits( (BodgyRay)rays[RAY_TOP_LEFT], 0.05f, onlyDiagonal );
		return ( leftHit || righttHit );
	}
	
	/**
	 * Checks if Bodgys belly is touching anything.
	*/
	public bool HitsBelly( bool onlyDiagonal, bool checkingForBellyTurn )
	{
		return ( HitsBellyRight( onlyDiagonal, checkingForBellyTurn ) || HitsBellyLeft( onlyDiagonal, checkingForBellyTurn ) );
	}
	
	/**
	 * Checks if Bodgys belly-right is touching anything.
	*/
	public bool HitsBellyRight( bool onlyDiagonal, bool checkingForBellyTurn )
	{
		// Checking for a belly turn uses the wider 0.8 reach, so a surface around a corner still
		// counts as touching.
		float hitThreshold = checkingForBellyTurn ? 0.8f : 0.05f; 
		return Hits( (BodgyRay)rays[RAY_BELLY_RIGHT], hitThreshold, onlyDiagonal );
	}
	
	/**
	 * Checks if Bodgys belly-left is touching anything.
	*/
	public bool HitsBellyLeft( bool onlyDiagonal, bool checkingForBellyTurn )
	{
		float hitThreshold = checkingForBellyTurn ? 0.8f : 0.05f; 
		return Hits( (BodgyRay)rays[RAY_BELLY_LEFT], hitThreshold, onlyDiagonal );
	}
	
	/**
	 * Checks if Bodgys face is pressed up against a wall, ceiling or floor.
	*/
	public bool HitsFace( bool onlyDiagonal )
	{	
		bool frontHit = Hits( (BodgyRay)rays[RAY_RIGHT], 0.05f, onlyDiagonal );
		return frontHit;
	}
	
	/**
	 * Checks if Bodgys back is pressed up against a wall, ceiling or floor.
	*/
	public bool HitsBehind( bool onlyDiagonal )
	{
		return Hits( (BodgyRay)rays[RAY_LEFT], 0.05f, onlyDiagonal );
	}
	
	// Single ray hit check that includes offSet for wall and BodgyRay position.
	private bool Hits( BodgyRay ray, float hitsIfCloserThan, bool onlyDiagonal )
	{	
		float distance = ray.findWall();
		// With onlyDiagonal set, a surface that can be stuck to never counts as a hit, whatever
		// its distance.
		if( ray.wallCanBeSticked() && onlyDiagonal ) return false;
				
		// A miss gives NaN, and NaN <= threshold is false, so a ray with no hit never reports a
		// hit.
		return ( distanceFromBodgysEdgeToWall( distance, ray.positiveDirection() ) <= hitsIfCloserThan );
	}
	
	/**
	 * Checks to see if Bodgys right side is touching a wall/ceiling/floor that can be sticked to.
	*/
	public bool TouchesRight()
	{
		BodgyRay rightRay = (BodgyRay)rays[RAY_RIGHT];		
		return Touches( rightRay );
	}

	/**
	 * Checks to see if Bodgys left side is touching a wall/ceiling/floor that can be sticked to.
	*/
	public bool TouchesLeft()
	{
		BodgyRay leftRay  = (BodgyRay)rays[RAY_LEFT];
		return Touches( leftRay );		
	}

	/**
	 * Checks to see if Bodgys right side belly is touching a wall/ceiling/floor that can be sticked to.
	*/
	public bool TouchesBellyRight()
	{
		BodgyRay rightRay = (BodgyRay)rays[RAY_BELLY_RIGHT];
		return Touches( rightRay );
	}
	
	/**
	 * Checks to see if Bodgys left side belly is touching a wall/ceiling/floor that can be sticked to.
	*/
	public bool TouchesBellyLeft()
	{
		BodgyRay leftRay  = (BodgyRay)rays[RAY_BELLY_LEFT];
		return Touches( leftRay );
	}
	
	// Single ray touches check that assumes the ray starts in Bodgy's centre and includes an offset for the rays.
	private bool Touches( BodgyRay ray )
	{	
		float distance = ray.findWall();
		
		// Only surfaces Bodgy can stick to count as touching.
		if( !ray.wallCanBeSticked() ) return false;
		
		return ( distanceFromBodgysEdgeToWall( distance, ray.positiveDirection() ) <= controller.data.stickingThreshold );		
	}
	
	/**
	 * Will find the nearest wall from the a lost of rays (raysToIterate). It will iterate through all of those rays, check to see if it hits a wall
	 * that Bodgy can walk on and then check the distance. Returns a vector towards that nearest wall or zero if it can't find any walls. The function also
	 * takes offsetting into account, which means that the "distance" returned from this function is the distance from Bodgy's edge and towards the wall.
	*/
	private Vector2 FindWalls( ICollection raysToIterate )
	{
		float distanceThatIsNearest = float.NaN;
		Vector2 wallDirection = Vector2.zero;
		
		foreach( BodgyRay ray in raysToIterate )
		{
			float distance = ray.findWall();
			if( ray.wallCanBeSticked() && !float.IsNaN( distance ) )
			{
				float edgeDistance = distanceFromBodgysEdgeToWall( distance, ray.positiveDirection() );
				// NaN stands for "no wall found yet", so the first stickable hit is always taken.
				bool noOtherWalls = float.IsNaN( distanceThatIsNearest ); // Null == NaN
				bool correctWall  = 
					!float.IsNaN( distanceThatIsNearest ) && 
					!float.IsNaN( distance ) && 
					( Mathf.Abs( edgeDistance ) < Mathf.Abs( distanceThatIsNearest ) );
				
				if( noOtherWalls || correctWall )
				{
					distanceThatIsNearest = edgeDistance;
					wallDirection = ray.positiveDirection();
				}
			}
		}
		// float.Equals treats NaN as equal to NaN, so this catches the case where no ray hit.
		if( ( distanceThatIsNearest ).Equals( float.NaN ) ) return Vector2.zero;
		// The returned vector's length is the distance from Bodgy's edge to the wall, not from his
		// centre.
		return wallDirection * Mathf.Abs( distanceThatIsNearest );
	}
	
	// Will convert distance from centre axis to distance from Bodgy's rim, depending on rayDirection.
	public float distanceFromBodgysEdgeToWall( float distanceToWallFromCentreAxis, Vector2 direction )
	{	
		float distanceFromCentreToEdge = 0;
		
		// A ray along the belly axis (within about 18 degrees) uses half the height, and any other
		// ray uses half the width. For example, a belly hit 0.2 from the centre with height 0.3
		// gives 0.2 - 0.15 = 0.05 from the edge.
		if( Vector2.Dot( direction, controller.BellyDirection() ) > 0.95f ||
			Vector2.Dot( direction, controller.BellyDirection() * -1) > 0.95f )
		{
			distanceFromCentreToEdge = bodgyHeight / 2;
		}
		else
		{
			distanceFromCentreToEdge = bodgyWidth  / 2;
		}
		
		return distanceToWallFromCentreAxis - distanceFromCentreToEdge;
	}
}
