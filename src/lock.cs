/*
 * Destroys itself and any Lock-tagged object entering its trigger; the @ escapes the keyword lock.
 */
using System;
using UnityEngine;

[Serializable]
public class @lock : MonoBehaviour
{

	public virtual void Start()
	{

	}

	public virtual void OnTriggerEnter2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Lock")
		{
		Destroy(hit.gameObject);
		Destroy(gameObject);
		}
	}
}
