/*
 * Draws a 200x200 scaled button at (350,500). Every click spawns prefabClick. If
 * daneIn.allEnemyKills exceeds 99, the click sets the strength flags on control, sets skill1 and
 * skillNumber to 1, and loads scene 12. Otherwise it spawns prefab at (0,2,-5).
 */
using UnityEngine;

public class keyHero2 : MonoBehaviour
{
	public GameObject prefab;
	public float w;
	public float h;
	
	public float zw;
	public float zh;

	public GUISkin s1;
	public GameObject prefabClick;
	public GUIStyle style;

	private float guiRatioX;
	private float guiRatioY;

	private float sWidth;
	private float sHeight;

	private Vector3 GUIsF;

	public int sizegui;
	
	void Awake()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;

		guiRatioX = (sWidth / 1920) * sizegui;
		guiRatioY = (sHeight / 1080) * sizegui;

		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	

	void OnGUI()
	{
		GUI.skin.button = style;

		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(GUI.Button(new Rect(350,500,200,200),""))
		{
			Instantiate(prefabClick, transform.position, Quaternion.identity);

				// A count of 100 passes; 99 spawns prefab instead and leaves control unchanged.
				if (daneIn.allEnemyKills > 99) 
				{
					control.strength = true;
					control.mocStrength = true;
					// skill1 takes 1 here, where keyHero3, keyHero4 and keyHero5 use 2, 3 and 5.
					control.skill1 = 1;
					control.skillNumber = 1;
					// poziom is set to the same index as the scene load that follows.
					daneIn.poziom = 12;
					Application.LoadLevel(12);
				} else Instantiate(prefab, new Vector3(0, 2, -5), Quaternion.identity);
			
		}
	}
}
