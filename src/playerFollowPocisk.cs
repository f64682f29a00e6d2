/*
 * Points targetHero on the parent's pociskFollow2 at an Enemy inside this trigger and clears it
 * when an Enemy leaves; the parent must carry that component.
 */
using System;
using UnityEngine;

[Serializable]
public class playerFollowPocisk : MonoBehaviour
{

	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Enemy")
		{
		((pociskFollow2) transform.parent.GetComponent(typeof(pociskFollow2))).targetHero = hit.gameObject;
		}
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Enemy")
		{
		((pociskFollow2) transform.parent.GetComponent(typeof(pociskFollow2))).targetHero = null;
		}
	}
}
