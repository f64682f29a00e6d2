/*
 * Scales this object's GUIText font by Screen.width / 320. For example, at width 1000 the factor
 * is 3.125, so size 10 becomes 31.
 */
using System;
using UnityEngine;

[Serializable]
public class fontSkala : MonoBehaviour
{
	public virtual void Start()
	{
		xMax = Screen.width;
		xMax /= 320;
		// The cast to int truncates, so 31.25 becomes 31.
		GetComponent<GUIText>().fontSize = (int) (GetComponent<GUIText>().fontSize*xMax);
	}
	
	public virtual void Main()
	{
	}
	
	public float xMax;
}
