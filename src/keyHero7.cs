/*
 * Works like keyHero6 with a different gate: once daneIn.allNecro exceeds 4, which matches
 * keyStart's prefab8 gate, it sets the fly flags, selects skill 6 and loads scene 28; otherwise it
 * spawns prefab at (0,2,-5).
 */
using System;
using UnityEngine;

[Serializable]
public class keyHero7 : MonoBehaviour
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
		// Scale is measured against a 1920x1080 layout. At 1280x720 with sizegui 1 both ratios are
		// 2/3, so Rect(1600,500,200,200) draws near (1067,333) at about 133 pixels square.
		guiRatioX = (((sWidth/1920)*sizegui));
		guiRatioY = (((sHeight/1080)*sizegui));
		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	public virtual void OnGUI()
	{
		GUI.skin.button = style;
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF);


		if (GUI.Button(new Rect(1600, 500, 200, 200), "")) 
		{
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);

			if(daneIn.allNecro > 4)
			{
				control.fly = true;

				control.mocFly = true;
				
				control.skill1 = 6;
				control.skillNumber = 1;

				daneIn.poziom = 28;
				
				Application.LoadLevel(28);
			}
			else
			{
				Instantiate(prefab, new Vector3(0,2,-5), Quaternion.identity);
			}
		}
	}
}
