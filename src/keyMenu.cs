/*
 * Draws one button that swaps the current menu. Pressing it destroys every object tagged
 * EditorOnly, spawns four replacement prefabs and a click effect at this object's position, then
 * destroys this object so the button stops drawing.
 */
using System;
using UnityEngine;

[Serializable]
public class keyMenu : MonoBehaviour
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
		GUI.skin.button = style;
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF);


		if (GUI.Button(new Rect(850, 860, 200, 100), "")) 
		{
			GameObject[] gos;	

			// The search runs before the new prefabs exist, so they are not caught by it even if
			// they carry the tag. Destroy is deferred to the end of the frame, so the spawns below
			// still run.
			gos = GameObject.FindGameObjectsWithTag("EditorOnly");
			
			foreach (GameObject go in gos)
			{
				Destroy(go.gameObject);
			}

			
			Instantiate(prefab1, gameObject.transform.position, Quaternion.identity);
			Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
			Instantiate(prefab3, gameObject.transform.position, Quaternion.identity);
			Instantiate(prefab4, gameObject.transform.position, Quaternion.identity);
			
			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);
			
			Destroy(gameObject);
		}
	}
}
