/*
 * Draws one wide button that records scene 42 in daneIn.poziom and loads that scene; unlike the
 * keyHero buttons, it spawns no click effect.
 */
using System;
using UnityEngine;

[Serializable]
public class keyLast : MonoBehaviour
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
		// Screen size is read only once in Awake, so the scale stays as computed at load even if
		// the resolution changes later.
		sWidth = Screen.width;
		sHeight = Screen.height;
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
			daneIn.poziom = 42;
			Application.LoadLevel(42);
			
		}
		
	}
	
	
}
