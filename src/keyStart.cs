/*
 * Draws the start button and, through ReplaceMenu, rebuilds the menu. It destroys every object
 * tagged EditorOnly, then spawns fixed prefabs plus one of two prefabs per progress counter in
 * daneIn: the unlocked variant when the counter passes its threshold, the locked one otherwise.
 * The skull and necro thresholds match the gates keyHero6 and keyHero7 check before loading their
 * levels.
 */
using System;
using UnityEngine;

[Serializable]
public class keyStart : MonoBehaviour
{
    public GameObject prefab1; 
    public GameObject prefab2; 
    public GameObject prefab3; 
    public GameObject prefab4; 
    public GameObject prefab5; 
    public GameObject prefab6; 
    public GameObject prefab7; 
    public GameObject prefab8; 
    public GameObject prefab9; 
    public GameObject prefab13; 
    public GameObject prefab14; 
    public GameObject prefab15; 
    public GameObject prefab16; 
    public GameObject prefab17; 
    public GameObject prefab18; 
    public GameObject prefabLast; 
    public GameObject prefabLast1; 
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


		// prefab1 and the click effect are spawned first. ReplaceMenu then builds the rest,
		// and its return value is not used.
		if (GUI.Button(new Rect(800, 500, 300, 100), "")) 
		{
			Instantiate(prefab1, gameObject.transform.position, Quaternion.identity);

			Instantiate(prefabClick, gameObject.transform.position, Quaternion.identity);
						
			ReplaceMenu();		
		}

		
		
		
	}
	
	
	/// <summary>
	/// The tag search runs inside this call, after the caller has spawned prefab1, so prefab1 is
	/// destroyed too if it carries the EditorOnly tag. Prefabs spawned below are created after the
	/// search and are not affected.
	/// </summary>
	public virtual GameObject ReplaceMenu()
	{	
		GameObject[] gos;	

		gos = GameObject.FindGameObjectsWithTag("EditorOnly");
		
		foreach (GameObject go in gos)
		{
			Destroy(go.gameObject);
		}
		
		Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
		
		// Every pair uses a strict comparison: 99 kills still selects prefab13, while 100 selects
		// prefab3.
		if(daneIn.allEnemyKills > 99)
		{
		Instantiate(prefab3, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab13, gameObject.transform.position, Quaternion.identity);	
		}
		
		if(daneIn.allTreasures > 9)
		{		
		Instantiate(prefab4, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab14, gameObject.transform.position, Quaternion.identity);		
		}
		
		if(daneIn.allHits > 99)
		{
		Instantiate(prefab5, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab15, gameObject.transform.position, Quaternion.identity);	
		}
		
		if(daneIn.allHearts > 99)
		{
		Instantiate(prefab6, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab16, gameObject.transform.position, Quaternion.identity);
		}
		
		if(daneIn.allSkulls > 24)
		{
		Instantiate(prefab7, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab17, gameObject.transform.position, Quaternion.identity);	
		}
		
		if(daneIn.allNecro > 4)
		{
		Instantiate(prefab8, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefab18, gameObject.transform.position, Quaternion.identity);	
		}
		
		// allNecro is tested twice with different limits: a value of 2 gives prefab18 above and
		// prefabLast here, while 0 gives prefab18 and prefabLast1.
		if(daneIn.allNecro > 0)
		{
		Instantiate(prefabLast, gameObject.transform.position, Quaternion.identity);	
		}
		else
		{
		Instantiate(prefabLast1, gameObject.transform.position, Quaternion.identity);	
		}

		// prefab9 is the only spawn placed at the world origin instead of at this object's
		// position.
		Instantiate(prefab9, new Vector3(0,0,0), Quaternion.identity);
					
		return null;
	}
}
