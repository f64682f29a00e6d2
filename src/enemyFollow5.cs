/*
 * Toggles the parent enemy2's enemyFollow flag and drives its own Animator's "enemy1" float: 1
 * while the player is inside and 0 after the player leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyFollow5 : MonoBehaviour
{
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		// The float is read for any collider, but it only matters for the Player.
		x = anim.GetFloat("enemy1");
		// A current value of 2 is left alone, so an attack state is not overwritten by 1.
		if (hit.gameObject.tag == "Player" && x != 2)
		{
			((enemy2) transform.parent.GetComponent(typeof(enemy2))).enemyFollow = true;
			anim.SetFloat("enemy1", 1);
		}
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			((enemy2) transform.parent.GetComponent(typeof(enemy2))).enemyFollow = false;
			anim.SetFloat("enemy1", 0);
		}
	}
	
	public virtual void Main()
	{
	}
	
	public Animator anim;
	public float x;
}
