/*
 * Sets control.kolFollow true while an Enemy overlaps this trigger and clears it when any Enemy
 * leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class playerFollow : MonoBehaviour
{

	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Enemy")
		{
		control.kolFollow = true;
		}
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Enemy")
		{
		control.kolFollow = false;
		}
	}
}
