/*
 * Draws a thin additive-shaded line from target to this object, updated each frame so the thread
 * follows both ends.
 */
using UnityEngine;

public class spiderWebDraw : MonoBehaviour {
	
	public Color colour = Color.white;
	public int lengthOfLineRenderer = 2;
	public Transform target;
	public Material lineMat;
	
	// Use this for initialization
	public virtual void Start (){
		var lineRenderer = (LineRenderer)gameObject.AddComponent (typeof(LineRenderer));
		lineRenderer.material = new Material (Shader.Find("Particles/Additive"));
		lineRenderer.SetColors (colour , colour);
		lineRenderer.SetWidth (0.01f , 0.01f);
		// Update writes only points 0 and 1, so lengthOfLineRenderer must be at least 2.
		lineRenderer.SetVertexCount (lengthOfLineRenderer);
	}
	
	// Update is called once per frame
	public virtual void Update (){
		var line = (LineRenderer)GetComponent (typeof(LineRenderer));
		line.SetPosition (0 , target.transform.position);
		line.SetPosition (1 , transform.position);
	}

	public virtual void Main (){
	}
}
