/*
 * Draws a 200x200 scaled button at (100,500) on the 1920x1080 layout. A click spawns prefabClick,
 * records 3 in daneIn.poziom and loads the scene at build index 3, with no condition, unlike
 * keyHero2 to keyHero5.
 */
using UnityEngine;

public class keyHero1 : MonoBehaviour
{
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


		if(GUI.Button(new Rect(100,500,200,200),""))
		{
			Instantiate(prefabClick, transform.position, Quaternion.identity);
			// poziom and the loaded build index are kept equal.
			daneIn.poziom = 3;
			Application.LoadLevel(3);

			
		}

	}
}
