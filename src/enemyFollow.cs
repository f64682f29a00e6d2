/*
 * A child trigger switches chasing for the enemy component on its parent: set while the Player
 * collider stays inside, cleared when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyFollow : MonoBehaviour
{
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		// The parent must carry an enemy component, because a missing one makes the cast yield
		// null and the write throw.
		if (hit.gameObject.tag == "Player") ((enemy) transform.parent.GetComponent(typeof(enemy))).enemyFollow = true;
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player") ((enemy) transform.parent.GetComponent(typeof(enemy))).enemyFollow = false;
	}
	
	public virtual void Main()
	{
	}
	
}
