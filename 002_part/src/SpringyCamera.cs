using UnityEngine;

public class SpringyCamera : MonoBehaviour {

	private const float MAX_ACCELERATION = 2.0f;
	private const float MAX_MOVEMENT_SPEED = 5.0f; 
	private const float MAX_MOVEMENT_SPEED_IN_POI_DISTANCE = 10.0f;
	private const float SLOW_RADIOUS = 1.2f;
	private const float MAX_MOVING_RADIOUS_X = 2.5f;
	private const float MAX_MOVING_RADIOUS_Y = 1.3f;
	private const float TARGET_RADIUS = 0.1f;
	private const float SHOW_POI_IN_DISTANCE_FOR = 1f;
	
	private Vector2 seekPoint;
	private Vector2 POI;
	private Vector2 speed;
	private PlayerController bodgyController;
	private bool arrived;
	private float startedPressing;
	private bool showingPoiInDistance;
	private float timeArrivedToPoi;
	private bool shouldBacktrackFromPoi;
	
	// Use this for initialization
	void Start () 
	{
		transform.position = GameObject.Find("bodgyBee").transform.position;
		bodgyController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        
		speed = Vector2.zero;
		FindSeekPoint();
		startedPressing = float.NaN;
		POI = Vector2.zero;
		timeArrivedToPoi = float.NaN;
		showingPoiInDistance = false;
		shouldBacktrackFromPoi = false;
	}
	
	// Update is called once per frame
	void Update () 
	{   
		FindSeekPoint();
		
		Vector2 inputAcceleration = Steering();
		speed += inputAcceleration;

		// Arrived and slow (under 4) snaps to a stop, so it doesn't oscillate round the seek
		// point.
		if (arrived && speed.magnitude < 4f) 
		{
			speed = Vector2.zero;
		}
		
		if (speed.magnitude > MaxMovementSpeed())
		{
			speed  = speed.normalized * MaxMovementSpeed();
		}

		Vector3 transformation = new Vector3(speed.x, speed.y, 0f)  * Time.deltaTime;

		transform.position += transformation;
		
		HandlePoiInDistance();

	}
	
	// M'in attardo sul cammino
	private Vector2 Steering()
	{
		Vector2 direction = seekPoint - PositionIn2D();
				
		float radius = direction.magnitude;
		if(radius < TARGET_RADIUS) 
		{
			arrived = true;
			return Vector2.zero;
		}
		
		if (radius > SLOW_RADIOUS) 
		{
			return direction.normalized * MaxAcceleration();
		}		
					
		// Inside the slow radius the wanted speed shrinks linearly, e.g. radius 0.6 of 1.2 gives
		// half of max speed.
		float targetSpeed = MaxMovementSpeed() * (radius/SLOW_RADIOUS);
			
		// The target velocity combines speed and direction
		Vector2 targetVelocity = direction.normalized * targetSpeed;
			
		// Acceleration tries to get to the target velocity
		Vector2 retVal = targetVelocity - speed; 
		// Divides by the speed gap over the radius; when both speeds match there is no gap to
		// divide by, and the plain difference is clamped below.
		if (targetVelocity.magnitude != speed.magnitude) retVal /= (Mathf.Abs(targetVelocity.magnitude - speed.magnitude)/radius);
		
		// Check if the acceleration is too fast
		if (retVal.magnitude > MaxAcceleration())
		{
			retVal = retVal.normalized * MaxAcceleration();
		}

		return retVal;
	}
	
	private void HandlePoiInDistance()
	{
		if (!showingPoiInDistance) return;
		
		// Once set, backtracking stays on until the camera is back near the bee, even after the
		// one second has passed.
		if (!shouldBacktrackFromPoi) shouldBacktrackFromPoi = !float.IsNaN(timeArrivedToPoi) && Time.time - timeArrivedToPoi > SHOW_POI_IN_DISTANCE_FOR;
		
		// premendo esc bodgy torna subito
		if (Input.GetKeyDown (KeyCode.Escape)) shouldBacktrackFromPoi = true;
		
		if (shouldBacktrackFromPoi) // bodgy torna controllo, camera torna su bodgy
		{    
			if (POI != Vector2.zero)  releaseFromPOI();

			Vector3 bodgysPos = bodgyController.gameObject.transform.position;

			// Control only returns once the camera is within 3 units of the bee.
			if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(bodgysPos.x, bodgysPos.y)) < 3f)
			{
				showingPoiInDistance = false;
				bodgyController.GiveControlToPlayer();
				shouldBacktrackFromPoi = false;
			}
		}
		// fermo a guardare la poi
		else if (!shouldBacktrackFromPoi && float.IsNaN(timeArrivedToPoi) && arrived) 
		{
			timeArrivedToPoi = Time.time;
		}
	}
	
	private void FindSeekPoint()
	{
		// Cleared every frame; only Steering sets it again, so it reflects this frame alone.
		arrived = false;
		
		Vector2 fakePoint = Vector2.zero;
		
		Vector2 bodgyPosition = new Vector2(bodgyController.gameObject.transform.position.x, bodgyController.gameObject.transform.position.y);
		Vector2 remotePoint = bodgyPosition;

		// A zero POI means none, so a point of interest exactly at the world origin can never be
		// targeted.
		if (POI == Vector2.zero) 
		{
			float h = Input.GetAxisRaw("Horizontal");
			float v = Input.GetAxisRaw("Vertical");

			if (float.IsNaN(startedPressing))
			{
				if (Mathf.Abs(h) > 0.5f || Mathf.Abs(v) > 0.5f)
				{
					// Slow down camera speed to let the player creep up on the camera
					speed = Vector2.zero;
					
					// Count how long the player has been doing the same input
					startedPressing = Time.time;
				}
			}
			if (Mathf.Abs(h) < 0.5f && Mathf.Abs(v) < 0.5f) 
			{
				// Reset counter
				startedPressing = float.NaN;
			}
			
			// Ignore input for some time, if this is a new input
			if (!float.IsNaN(startedPressing) && Time.time - startedPressing < 0.4f)
			{
				h = 0;
				v = 0;
			}
		
			// Il fakepoint è calcolato in base all'input da tastiera (le frecce!), prendendo come riferimento di base la posizione di Bodgy Bee
			fakePoint = new Vector2(MAX_MOVING_RADIOUS_X * h, MAX_MOVING_RADIOUS_Y * v);
		}
		else if (POI != Vector2.zero && !showingPoiInDistance)
		{
			Vector2 e = POI - bodgyPosition;
			e.Normalize();

			// Leans toward the POI along the same elliptical radii instead of moving onto it.
			fakePoint = new Vector2(e.x * MAX_MOVING_RADIOUS_X, e.y * MAX_MOVING_RADIOUS_Y);
		}
		else if (POI != Vector2.zero && showingPoiInDistance)
		{
			remotePoint = POI;
			fakePoint = Vector2.zero;
		}
		
		// Quando sto puntando la POI (lightning bug), punto a POI
		seekPoint = remotePoint + fakePoint;
	}
	
	private Vector2 PositionIn2D()
	{
		return new Vector2(transform.position.x, transform.position.y);
	}
	
	private float MaxMovementSpeed()
	{
		// when reaching poi accelerate a little 
		return showingPoiInDistance ? MAX_MOVEMENT_SPEED_IN_POI_DISTANCE : MAX_MOVEMENT_SPEED;
	}

	private float MaxAcceleration()
	{
		// when reaching poi accelerate a little 
		if (showingPoiInDistance) return MAX_ACCELERATION;

		// A faster falling bee lets the camera accelerate harder, catching up with drops.
		float percentOfFallingSpeed = bodgyController.Speed().magnitude / bodgyController.data.maxFallingSpeed;
		
		float target = !float.IsNaN(startedPressing) && Time.time - startedPressing < 1.5f ? TARGET_RADIUS : 0.25f;
		
		// E.g. half falling speed and 0.25 gives 2*0.5*0.25+0.3 = 0.55; capped at 2.
		float retVal = 2 * percentOfFallingSpeed * target + 0.3f;
		
		retVal = Mathf.Min(retVal, 2.0f);
		
		return retVal;
	}
	
	// Punta il POI
	public void directToPOI(Transform t) 
	{
		POI = new Vector2(t.position.x, t.position.y);
	}
	
	public void releaseFromPOI()
	{
		POI = Vector2.zero;
	}
	
	public void cutToBodgy()
	{
		transform.position = bodgyController.gameObject.transform.position;
	}
	
	public void moveToPOI(Transform t) 
	{
		// NaN timestamp means the camera has not yet reached the POI; HandlePoiInDistance stamps
		// it on arrival.
		showingPoiInDistance = true;
		POI = new Vector2(t.position.x, t.position.y);
		arrived = false;
		timeArrivedToPoi = float.NaN;
	}
}
