/*
 * Draws one button that spawns the click effect, stores six lifetime counters from daneIn in
 * PlayerPrefs under matching keys, restores normal time and loads scene 43.
 */
using System;
using UnityEngine;

[Serializable]
public class keyMenu2 : MonoBehaviour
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

		if (GUI.Button(new Rect(850, 400, 200, 100), "")) 
		{
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);

			// Each counter is written with SetFloat, so reading it back needs GetFloat with the
			// same key.
			PlayerPrefs.SetFloat("allEnemyKills",daneIn.allEnemyKills);
			
			PlayerPrefs.SetFloat("allTreasures",daneIn.allTreasures);
			
			PlayerPrefs.SetFloat("allHits",daneIn.allHits);
			
			PlayerPrefs.SetFloat("allHearts",daneIn.allHearts);
			
			PlayerPrefs.SetFloat("allSkulls",daneIn.allSkulls);
			
			PlayerPrefs.SetFloat("allNecro",daneIn.allNecro);
									
			// Time.timeScale is global and survives a scene load, so without this line a game
			// frozen by keyPause would stay frozen in scene 43.
			Time.timeScale = 1;
			Application.LoadLevel(43);
		}
		
		
		
	}
}
