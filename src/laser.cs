/*
 * Each time the Player enters this trigger while control.heroLive is above 0, lowers it by one and
 * spawns two effects. The laser stays, so each new entry hits again.
 */
using System;
using UnityEngine;

[Serializable]
public class laser : MonoBehaviour
{

	public GameObject prefab;
	public GameObject prefab1;

	public virtual void Start()
	{

	}

	public virtual void OnTriggerEnter2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Player" && control.heroLive > 0)
		{
		Instantiate(prefab1, gameObject.transform.position, Quaternion.identity);
			
			control.heroLive -= 1;
			
			Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
			
		}
	}
}
