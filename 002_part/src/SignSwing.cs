/*
 * Rocks the object ±30 degrees about its local z axis, one cycle about every 2.1 seconds.
 */
using UnityEngine;
public class SignSwing : MonoBehaviour {
 private float rotation = 0;
 
 void Start () {
  }
 
 void Update () {
 transform.localEulerAngles = new Vector3(0,0,30*Mathf.Sin(rotation));
 rotation +=3*Time.deltaTime; 
 }
}
