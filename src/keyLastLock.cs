/*
 * Computes the same screen scaling as keyLast and draws a button in the same rectangle, but
 * pressing it runs no action.
 */
using System;
using UnityEngine;

[Serializable]
public class keyLastLock : MonoBehaviour
{

	public float w;
	public float h;
	public float zw;
	public float zh;
	public GUISkin s1;
	public GUIStyle style;

	float guiRatioX;
	float guiRatioY;
	float sWidth;
	float sHeight;
	Vector3 GUIsF;

	public int sizegui;

	public virtual void Awake()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;
		// If sizegui is 0, both ratios are 0 and the matrix shrinks every control to a point.
		guiRatioX = (((sWidth/1920)*sizegui));
		guiRatioY = (((sHeight/1080)*sizegui));
		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	public virtual void OnGUI()
	{
		GUI.skin.button = style;
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF);

		if (GUI.Button(new Rect(1175, 860, 550, 100), "")) 
		{
			
		}
		
	}
	
	
}
