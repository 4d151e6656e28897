/*
 * Flies the camera through twelve inspector-set points once activated is set, each with a target
 * roll angle and a dwell time. On reaching a point (within 0.1 units in x and y), it waits that
 * point's time, then heads for the next; right, space or return skip ahead through GotoNext. Going
 * past the last point or pressing Escape loads the "BodgyBee" level through LoadGame. Start copies
 * the numbered fields into three parallel lists indexed by point, which must stay in the same
 * order.
 */
using UnityEngine;
using System.Collections;

public class StoryCamera : MonoBehaviour {
	
	// Le posizioni da raggiungere durante la storyline
	public Transform point1;
	public Transform point2;
	public Transform point3;
	public Transform point4;
	public Transform point5;
	
	public Transform point6;
	public Transform point7;
	public Transform point8;
	public Transform point9;
	public Transform point10;
	public Transform point11;
	public Transform point12;
	
	private ArrayList points;
	private float GOAL_RADIUS = 0.1f;
	
	public float rotation1;
	public float rotation2;
	public float rotation3;
	public float rotation4;
	public float rotation5;
	
	public float rotation6;
	public float rotation7;
	public float rotation8;
	public float rotation9;
	public float rotation10;
	public float rotation11;
	public float rotation12;
	private ArrayList rotations;
	
	public float time1;
	public float time2;	
	public float time3;
	
	public float time4;	
	public float time5;
	public float time6;
	
	public float time7;
	public float time8;
	public float time9;
	public float time10;
	public float time11;
	public float time12;
	private ArrayList times;
	
	public float CAMERA_SPEED = 1f;
	public float ROTATION_SPEED = 5f;
	
	private float arrived_to_point;
	private float started_moving;
	
	private bool movingToPoint;
	private int nextPoint;
	
	private bool loadingLevel;
	
	private float rotated;
	
	public bool activated;
	
	// Use this for initialization
	void Start () 
	{
		points = new ArrayList();
		points.Add(point1);
		points.Add(point2);
		points.Add(point3);
		points.Add(point4);
		points.Add(point5);
		points.Add(point6);
		points.Add(point7);
		points.Add(point8);
		points.Add(point9);
		points.Add(point10);
		points.Add(point11);
		points.Add(point12);

		rotations = new ArrayList();
		rotations.Add(rotation1);
		rotations.Add(rotation2);
		rotations.Add(rotation3);
		rotations.Add(rotation4);
		rotations.Add(rotation5);
		rotations.Add(rotation6);
		rotations.Add(rotation7);
		rotations.Add(rotation8);
		rotations.Add(rotation9);
		rotations.Add(rotation10);
		rotations.Add(rotation11);
		rotations.Add(rotation12);
		
		times = new ArrayList();
		times.Add(time1);
		times.Add(time2);
		times.Add(time3);
		times.Add(time4);
		times.Add(time5);
		times.Add(time6);
		times.Add(time7);
		times.Add(time8);
		times.Add(time9);
		times.Add(time10);
		times.Add(time11);
		times.Add(time12);
		
		// NaN marks "not dwelling": any comparison with NaN is false, so the dwell check in Update
		// cannot fire while it holds.
		arrived_to_point = float.NaN;
		movingToPoint = true;
		started_moving = Time.time;
		nextPoint = 0;
		loadingLevel = false;
		
		rotated = 0f;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!activated) return;
		
		bool shouldLoadLevel = false;
		if (Input.GetKeyDown(KeyCode.Escape)) shouldLoadLevel = true;
		
		if (Input.GetKeyDown("right") || Input.GetKeyDown("space") || Input.GetKeyDown("return")) GotoNext();
		
		// nextPoint is already advanced on arrival, so nextPoint - 1 is the point just reached and
		// its dwell time applies.
		if (!movingToPoint && Time.time - arrived_to_point > (float)times[nextPoint - 1])
		{
			movingToPoint = true;
			arrived_to_point = float.NaN;
			started_moving = Time.time;
		}
		else if (movingToPoint && nextPoint < points.Count)
		{
			Vector3 goalPosition = ((Transform)points[nextPoint]).position;
			float goalRotation = (float)rotations[nextPoint];
			
			float distance = Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(goalPosition.x, goalPosition.y));
			if (distance < GOAL_RADIUS) 
			{
				movingToPoint = false;
				arrived_to_point = Time.time;
				started_moving = float.NaN;
				
				nextPoint++;
				if (nextPoint > points.Count - 1) shouldLoadLevel = true;
			}
			else 
			{
				// Lerping by CAMERA_SPEED × deltaTime closes a fixed fraction of the gap each
				// frame (2% at speed 1 and 0.02 s), so the camera slows near the goal. Depth is
				// held at -2.5.
				Vector3 newCameraPosition = Vector3.Lerp(transform.position, goalPosition, CAMERA_SPEED * Time.deltaTime);
				transform.position = new Vector3(newCameraPosition.x, newCameraPosition.y, -2.5f);
				
				// rotated totals the degrees applied so far, so each rotation is an absolute angle
				// from the starting roll. With goal 90, rotated 0, ROTATION_SPEED 5 and a 0.02 s
				// frame, this frame turns 9 degrees; turning stops within 2 degrees.
				float rotationToDo = goalRotation - rotated;
				if (Mathf.Abs(rotationToDo) > 2f)
				{
					float rotationForFrame = rotationToDo * Time.deltaTime * ROTATION_SPEED;
					rotated += rotationForFrame;
					transform.RotateAround(Vector3.forward, rotationForFrame * Mathf.Deg2Rad);
				}
			}
		}
		
		if (shouldLoadLevel) LoadGame();
	}
	
	private void GotoNext()
	{
		// Gli dò il tempo di partire a muoversi per evitare else if di mettere in pending 
		arrived_to_point = float.NaN;
		
		// A press after more than 0.5 s of moving toward a point skips that point. A press during
		// a dwell only restarts movement toward nextPoint, which arrival already advanced.
		if (movingToPoint && !float.IsNaN(started_moving) && Time.time - started_moving > 0.5f) 
		{
			nextPoint++;
		}
		
		movingToPoint = true;
		
		if (nextPoint > points.Count - 1) LoadGame();
	}
	
	private void LoadGame()
	{
		// Keeps LoadLevel from being called again, since Escape and the end of the tour can both
		// request it.
		if (loadingLevel) return;
		loadingLevel = true;
		Application.LoadLevel("BodgyBee");
	}
}
