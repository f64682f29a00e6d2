/*
 * Draws one button that spawns the click effect and loads scene 43, the same scene keyMenu2 loads,
 * but it saves no counters and does not reset Time.timeScale.
 */
using System;
using UnityEngine;

[Serializable]
public class keyHome : MonoBehaviour
{
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefab3;
	public GameObject prefab4;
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
		// Assigning the style replaces the button style of the active skin, so any later
		// GUI.Button drawn with that skin also uses it.
		GUI.skin.button = style;
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF);


		if (GUI.Button(new Rect(850, 860, 200, 100), "")) 
		{
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);
			Application.LoadLevel(43);
		}
	}
}
