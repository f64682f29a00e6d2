/*
 * Switches the parent enemy8's enemyFollow flag on while the Player stays in this trigger and off
 * when the player exits.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyFollow8 : MonoBehaviour
{
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		// The parent needs an enemy8 component; otherwise the cast gives null and the assignment
		// throws.
		if (hit.gameObject.tag == "Player") ((enemy8) transform.parent.GetComponent(typeof(enemy8))).enemyFollow = true;
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player") ((enemy8) transform.parent.GetComponent(typeof(enemy8))).enemyFollow = false;
	}
	
	public virtual void Main()
	{
	}
}
