/*
 * Draws one scaled button that spawns a click effect. If daneIn.allSkulls exceeds 24, which is the
 * same gate keyStart uses for prefab7, it sets skill flags on the static control class, records
 * scene 24 in daneIn.poziom and loads that scene; otherwise it spawns prefab at (0,2,-5).
 */
using System;
using UnityEngine;

[Serializable]
public class keyHero6 : MonoBehaviour
{
	

	public GameObject prefab;
	public GameObject prefabClick;

	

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
		guiRatioX = (((sWidth/1920)*sizegui));
		guiRatioY = (((sHeight/1080)*sizegui));
		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	public virtual void OnGUI()
	{
		GUI.skin.button = style;
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF);


		if (GUI.Button(new Rect(1350, 500, 200, 200), "")) 
		{
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);

			// The comparison is strict, so a count of exactly 24 still takes the else branch.
			if(daneIn.allSkulls > 24)
			{
				control.skull = true;

				control.mocSkull = true;
				
				control.skill1 = 4;
				control.skillNumber = 1;

				daneIn.poziom = 24;
				
				Application.LoadLevel(24);
			}
			else
			{
				Instantiate(prefab, new Vector3(0,2,-5), Quaternion.identity);
			}
		}
	}
}
