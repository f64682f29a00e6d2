/*
 * A projectile that lives five seconds and drifts toward the Player's side while easing its height
 * toward the Player. On contact it removes one point of control.heroLive, spawns two effects and
 * destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class pociskFollow : MonoBehaviour
{
	 public float cameraSpring = 3.0f;
	 public Transform target;
	 public GameObject targetHero;
	
	public GameObject prefab;
	public GameObject prefab1;

	public pociskFollow()
	{
		cameraSpring = 3.0f;
	}

	public virtual void Start()
	{
		Destroy(gameObject, 5);

	    targetHero = GameObject.FindWithTag("Player");
	    target = targetHero != null ? targetHero.transform : null;
		
		if(target != null)
		{
			// Facing is set only at Start: scale.x becomes 1 if the Player is to the right, -1 if
			// to the left, and stays unchanged at equal x.
			if(target.transform.position.x > gameObject.transform.position.x)
			{
			Vector3 scale;
			
			scale = gameObject.transform.localScale;
			scale.x = 1;
			gameObject.transform.localScale = scale;		
			}
			
			if(target.transform.position.x < gameObject.transform.position.x)
			{
			Vector3 scale;
			
			scale = gameObject.transform.localScale;
			scale.x = -1;
			gameObject.transform.localScale = scale;
							
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (target != null)
		{
			Vector3 p = target.position;
			p.z = transform.position.z;
			p.x = transform.position.x;
			
			// With a fixed step of 0.02 and cameraSpring 3, the goal sits 0.4 ahead in x and Lerp
			// covers 6% of the gap. So x advances about 0.024 per step, and the y gap shrinks 6%
			// per step.
			p.x = p.x +(gameObject.transform.localScale.x * Time.deltaTime * 20);
			
					
			transform.position = Vector3.Lerp (transform.position, p, Time.deltaTime * cameraSpring);
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D hit)
	{
		if(hit.gameObject.tag == "Player" && control.heroLive > 0)
		{
		Instantiate(prefab1, gameObject.transform.position, Quaternion.identity);
			
			control.heroLive -= 1;
			
			Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
			
			Destroy(gameObject);
		}
					
	}
}
