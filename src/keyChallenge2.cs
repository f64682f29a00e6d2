/*
 * Draws one scaled, unlabeled button at (675,450) on the 1920x1080 layout. A click records 34 in
 * daneIn.poziom and loads the scene at build index 34.
 */
using UnityEngine;

public class keyChallenge2 : MonoBehaviour {


	public float w;
	public float h;

	public float zw;
	public float zh;

	public GUISkin s1;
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

		// The matrix translates by the ratios and scales by them, so each reference point p maps
		// to ratio times p plus ratio.
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(GUI.Button(new Rect(675,450,550,100),""))
		{
			// poziom and the loaded build index are kept equal.
			daneIn.poziom = 34;
			Application.LoadLevel(34);
		}
	}
}
