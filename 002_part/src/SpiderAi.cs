/*
 * Moves the spider along speed and reverses it when a raycast ahead finds a surface closer than
 * 0.43 units. It also draws a thin line-renderer web straight up to the nearest layer-8 hit. All
 * of this runs only when its AIController allows.
 */
using UnityEngine;

public class SpiderAi : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private AIController aiController;
    
    public Vector3 speed = new Vector3(0, -1.5f, 0);
    public Color colour = Color.white;
    public int lengthOfLineRenderer = 2;

    void Start ()
    {
        lineRenderer = this.GetComponent<LineRenderer>();
        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        lineRenderer.SetColors(colour, colour);
        lineRenderer.SetWidth(0.01f, 0.01f);
        lineRenderer.SetVertexCount(lengthOfLineRenderer);
        aiController = GetComponent<AIController>();
    }
	
    void Update ()
    {
        if (!aiController.ShouldUpdate()) return;

        RaycastHit hit;

        Vector3 origin = gameObject.transform.position;

        Debug.DrawRay(origin, speed.normalized);

        // When moving mostly upward (dot above 0.9), the ray checks layer 8 only; any other
        // direction also checks layer 11.
        int mask = Vector2.Dot(speed.normalized, Vector2.up) > 0.9f ? (1 << 8) : ((1 << 8) | (1 << 11));
        if (Physics.Raycast(origin, speed.normalized, out hit, 100, mask)) 
        {
            if (hit.distance < 0.43f)
            {
                speed *= -1f;
            }
        }

        gameObject.transform.position += speed * Time.deltaTime;
        
        DrawWeb();
    }
    
    void DrawWeb()
    {
        RaycastHit hit;
        
        Vector3 origin = gameObject.transform.position;

        // With no hit within 100 units, the line keeps its last positions.
        if (Physics.Raycast(origin, Vector3.up, out hit, 100, 1 << 8))
        {
            lineRenderer.SetPosition(0, origin);
            lineRenderer.SetPosition(1, origin + Vector3.up * hit.distance);
        }
    }
}
