/*
 * Draws one scaled, unlabeled button. A click spawns prefab1 and prefabClick, then rebuilds a menu
 * of five challenge entries. Each entry is picked from a pair of prefabs by whether a counter on
 * daneIn is above zero. Awake fixes the GUI scale once, OnGUI applies it every frame, and
 * ReplaceMenu clears every EditorOnly-tagged object before spawning the new entries.
 */
using UnityEngine;

public class keyChallenge : MonoBehaviour
{
	public GameObject prefab1;
	public GameObject prefabClick;

	public GameObject prefabCh1;
	public GameObject prefabCh2;
	public GameObject prefabCh3;
	public GameObject prefabCh4;
	public GameObject prefabCh5;

	public GameObject prefabCh13;
	public GameObject prefabCh23;
	public GameObject prefabCh33;
	public GameObject prefabCh43;
	public GameObject prefabCh53;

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

		// Float division against a 1920x1080 reference. At 1280x720 with sizegui 1 both ratios are
		// about 0.667, so the rect at (700,620) lands near (467,414).
		guiRatioX = (sWidth / 1920) * sizegui;
		guiRatioY = (sHeight / 1080) * sizegui;

		GUIsF = new Vector3(guiRatioX, guiRatioY, 1);
	}
	
	

	void OnGUI()
	{
		GUI.skin.button = style;

		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);

		if(GUI.Button(new Rect(700,620,500,100),""))
		{
			Instantiate(prefab1, transform.position, Quaternion.identity);
			Instantiate(prefabClick, transform.position, Quaternion.identity);	
		ReplaceMenu();
		}
	}

	public GameObject ReplaceMenu() 
		{
			GameObject[] gos;
			// The array is captured before any entry is spawned, so the prefabs created below are
			// not destroyed by this call even if they carry the same tag.
			gos = GameObject.FindGameObjectsWithTag("EditorOnly");

			foreach (GameObject go in gos) {
					Destroy(go.gameObject);
				}
			
			// A counter above zero picks the first prefab of its pair; zero or below picks the
			// alternate.
			if(daneIn.allNecro > 0)
			Instantiate(prefabCh1, transform.position, Quaternion.identity);
			else
			Instantiate(prefabCh13, transform.position, Quaternion.identity);

			if(daneIn.ch1 > 0)
			Instantiate(prefabCh2, transform.position, Quaternion.identity);
			else
			Instantiate(prefabCh23, transform.position, Quaternion.identity);

			if(daneIn.ch2 > 0)
			Instantiate(prefabCh3, transform.position, Quaternion.identity);
			else
			Instantiate(prefabCh33, transform.position, Quaternion.identity);

			if(daneIn.ch3 > 0)
			Instantiate(prefabCh4, transform.position, Quaternion.identity);
			else
			Instantiate(prefabCh43, transform.position, Quaternion.identity);

			if(daneIn.ch4 > 0)
			Instantiate(prefabCh5, transform.position, Quaternion.identity);
			else
			Instantiate(prefabCh53, transform.position, Quaternion.identity);

			return null;
		}
}
