/*
 * In Awake, spawns five prefabs at this object's position and then destroys this object, so it
 * acts only as a one-shot spawner when its scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class keyMenuStartowe : MonoBehaviour
{
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefab3;
	public GameObject prefab4;
	public GameObject prefab5;

	public virtual void Awake()
	{
		Instantiate(prefab1, gameObject.transform.position, Quaternion.identity);
		
		Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
		
		Instantiate(prefab3, gameObject.transform.position, Quaternion.identity);
		
		Instantiate(prefab4, gameObject.transform.position, Quaternion.identity);
		
		Instantiate(prefab5, gameObject.transform.position, Quaternion.identity);
			
			Destroy(gameObject);
	}
}
