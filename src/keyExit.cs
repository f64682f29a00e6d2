/*
 * Draws one scaled, unlabeled 200x100 button at (850,860) on the 1920x1080 layout. A click spawns
 * prefabClick and then asks the application to quit.
 */
using UnityEngine;

public class keyExit : MonoBehaviour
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

		if(GUI.Button(new Rect(850,860,200,100),""))
		{
			Instantiate(prefabClick, transform.position, Quaternion.identity);
			
			// Application.Quit is ignored in the editor, so there the click only spawns
			// prefabClick.
			Application.Quit();
		}
	}
}
