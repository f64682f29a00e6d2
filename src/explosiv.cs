/*
 * A short-lived hazard that lasts 0.2 seconds; touching the Player costs one point, adds to
 * daneIn.allHits and removes the hazard at once.
 */
using System;
using UnityEngine;

[Serializable]
public class explosiv : MonoBehaviour
{
	public virtual void Start() => Destroy(gameObject, 0.2f);
	
	public virtual void OnTriggerEnter2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			daneIn.allHits++;
			control.heroLive--;
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
