/*
 * Draws an unlabeled button at the same scaled spot as keyChallenge1's, (675,350) on a 1920x1080
 * layout. Its click branch is empty, so pressing it loads nothing and changes no state.
 */
using UnityEngine;

public class keyChallenge13 : MonoBehaviour {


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

		// The ratios are captured once in Awake, so a later change of resolution keeps the old
		// scale.
		guiRatioX = (sWidth / 1920) * sizegui;
		guiRatioY = (sHeight / 1080) * sizegui;

		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	

	void OnGUI()
	{
		GUI.skin.button = style;

		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(GUI.Button(new Rect(675,350,550,100),""))
		{
		}
	}
}
