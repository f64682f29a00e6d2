/*
 * Draws a pause button that does anything only while control.heroLive is above 0. It then spawns
 * the click effect and, at normal speed, freezes time and spawns prefab.
 */
using System;
using UnityEngine;

[Serializable]
public class keyPause : MonoBehaviour
{
	

	public float w;
	public float h;
	public float zw;
	public float zh;
	public GUISkin s1;
	public GameObject prefabClick;
	public GUIStyle style;

	float guiRatioX;
	float guiRatioY;
	float sWidth;
	float sHeight;
	Vector3 GUIsF;

	public int sizegui;

	public GameObject prefab;

	public virtual void Awake()
	{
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


		if (GUI.Button(new Rect(100, 250, 220, 200), "")) 
		{
			if(control.heroLive > 0)
			{
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);
			
			// Because the check is for exactly 1, a second press while paused plays only the click
			// effect and spawns no second prefab.
			if(Time.timeScale==1)
			{
				Time.timeScale = 0;		
				Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
			}
			}
		}
	}
}
