/*
 * Draws one scaled button at (750,740) on the 1920x1080 layout. A click spawns prefabClick, then
 * ReplaceMenu spawns prefab1 at (0,9,0) and replaces every EditorOnly-tagged object with a copy of
 * prefab2 at this object's position.
 */
using UnityEngine;

public class keyCredits : MonoBehaviour
{
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefabClick;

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

		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(GUI.Button(new Rect(750,740,400,100),""))
		{
			Instantiate(prefabClick, transform.position, Quaternion.identity);
			
			ReplaceMenu();
		}
	}

		public GameObject ReplaceMenu() 
		{
			// prefab1 is spawned before the tag search, so if it carries the EditorOnly tag it is
			// found and destroyed in the same pass.
			Instantiate(prefab1, new Vector3(0, 9, 0), Quaternion.identity);

			GameObject[] gos;
			gos = GameObject.FindGameObjectsWithTag("EditorOnly");
			// One prefab2 is created per tagged object found, so three tagged objects yield three
			// stacked copies and none yields none.
			foreach (GameObject go in gos) {
					Destroy(go.gameObject);
					Instantiate(prefab2, transform.position, Quaternion.identity);

				}
			
			return null;
		}
}
