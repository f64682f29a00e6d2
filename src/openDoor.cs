/*
 * Watches the shared static flag open, which each instance's Start resets to false. Once the flag
 * is true, every openDoor spawns prefab and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class openDoor : MonoBehaviour
{
	public GameObject prefab;
	[NonSerialized]
	public static bool open;

	public virtual void Start()
	{
	open = false;	
	}

	public virtual void FixedUpdate()
	{
		if(open)
		{
		Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
		Destroy(gameObject);
		}
	}
}
