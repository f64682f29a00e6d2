/*
 * Sets enemyFollow on the parent's enemy4 component while the Player collider stays in this
 * trigger, and clears it when the player leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyFollow4 : MonoBehaviour
{
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		// Stay fires every physics step the player remains inside, keeping the flag true.
		if (hit.gameObject.tag == "Player") ((enemy4) transform.parent.GetComponent(typeof(enemy4))).enemyFollow = true;
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player") ((enemy4) transform.parent.GetComponent(typeof(enemy4))).enemyFollow = false;
	}
	
	public virtual void Main()
	{
	}
	
}
