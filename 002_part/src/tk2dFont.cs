using UnityEngine;
	
#if UNITY_EDITOR
using UnityEditor;
#endif


[System.Serializable]
public class tk2dFontChar
{
	public Vector3 p0, p1;
	public Vector3 uv0, uv1;
	public float advance; 
}

[System.Serializable]
public class tk2dFontKerning
{
	public int c0, c1;
	public float amount;
}

public class tk2dFont : MonoBehaviour
{
	public Object bmFont;
	public Material material;
	public Texture texture;
	public int targetHeight = 640;
	public float targetOrthoSize = 1.0f;
	public bool dupeCaps, flipTextureY;
	public tk2dFontData data;
	
	[System.NonSerialized, HideInInspector] public int numCharacters = 256;
}
