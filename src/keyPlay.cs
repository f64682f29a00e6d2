/*
 * Draws a button that spawns the click effect, sets Time.timeScale back to 1 (undoing the freeze
 * keyPause applies) and destroys its own object so the button disappears.
 */
using System;
using UnityEngine;

[Serializable]
public class keyPlay : MonoBehaviour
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


		// OnGUI is not time-scaled, which is why this button still responds while time is stopped
		// at 0.
		if (GUI.Button(new Rect(850, 550, 200, 100), "")) 
		{
            Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);
			Time.timeScale = 1;
			Destroy(gameObject);
		}
	}
}
