using UnityEngine;
	
#if UNITY_EDITOR
using UnityEditor;
#endif


public class tk2dFontData : MonoBehaviour
{
	public float lineHeight;
	public tk2dFontChar[] chars;
	public tk2dFontKerning[] kerning;
	public float largestWidth;
	public Material material;
}
