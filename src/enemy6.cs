/*
 * Runs a contact enemy whose chase never pulls it downward: when it is above the player, its
 * target height stays at its own. Otherwise it shares the strike, ladder, damage and death flow of
 * the other "enemy1" animator enemies. A contact strike sets enemyHit and starts PlayLive,
 * OnCollisionExit2D clears enemyHit, and death runs once under enemyDead.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy6 : MonoBehaviour
{
	public enemy6()
	{
		cameraSpring = 3f;
		frameRate = 1;
		enemyLive = 5;
	}
	
	public virtual void Start()
	{
		enemyDead = false;
		enemyHit = false;
		drabTest = false;
		// The first strike waits frameRate seconds after Start, and the player must already exist
		// with the Player tag.
		next = Time.time + frameRate;
		targetHero = GameObject.FindWithTag("Player");
		target = targetHero.transform;
	}
	
	public virtual void FixedUpdate()
	{
		if (targetHero != null)
		{
			if (drabTest && enemyLive > 0) if (target.transform.position.y > gameObject.transform.position.y && drabOK) GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
			// The heart roll happens inside the once-only death block, so each enemy rolls for at
			// most one heart.
			if (enemyLive < 1 && !enemyDead)
			{
				if (boss) openDoor.open = true;
				anim.SetFloat("enemy1", 3);
				if (UnityEngine.Random.Range(0, 3) > 1 && control.mocHeart && !enemyDead) Instantiate(heartPrefab, gameObject.transform.position, Quaternion.identity);
				enemyDead = true;
				daneIn.allEnemyKills++;
				Destroy(gameObject, 1.6f);
			}
			if (target == null && enemyLive > 0) anim.SetFloat("enemy1", 0);
			if (!this.enemyFollow && enemyLive > 0) anim.SetFloat("enemy1", 0);
			if (control.heroLive < 1 && enemyLive > 0) anim.SetFloat("enemy1", 0);
			if (target != null && this.enemyFollow && control.heroLive > 0 && enemyLive > 0)
			{
				if (target.transform.position.x > gameObject.transform.position.x)
				{
					Vector3 scaleRight = gameObject.transform.localScale;
					scaleRight.x = 1;
					gameObject.transform.localScale = scaleRight;
				}
				if (target.transform.position.x < gameObject.transform.position.x)
				{
					Vector3 scaleLeft = gameObject.transform.localScale;
					scaleLeft.x = -1;
					gameObject.transform.localScale = scaleLeft;
				}
				Vector3 destination = target.position;
				destination.z = gameObject.transform.position.z;
				// Keeping its own y when higher means the Lerp closes only the horizontal gap.
				// When the enemy is lower, it also climbs toward the player: from y 0 to a player
				// at 2, with t = 0.06, it rises 0.12.
				if (gameObject.transform.position.y > target.position.y) destination.y = gameObject.transform.position.y;
				anim.SetFloat("enemy1", 1);
				gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, destination, Time.deltaTime * cameraSpring);
			}
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D hit1)
	{
		// Every "Shoot" trigger entry removes one point, even after death.
		if (hit1.gameObject.tag == "Shoot") enemyLive -= 1;
	}
	
	public virtual void OnCollisionStay2D(Collision2D hit)
	{
		if (hit.gameObject.tag == "Player" && control.heroLive > 0 && enemyLive > 0)
		{
			if (next < Time.time)
			{
				anim.SetFloat("enemy1", 2);
				// Strikes repeat at most every frameRate + 0.5 seconds, 1.5 s by default.
				next = Time.time + frameRate + 0.5f;
				enemyHit = true;
				StartCoroutine(PlayLive());
			}
			if (control.cios && next2 < Time.time)
			{
				next2 = Time.time + frameRate;
				// The kierunek check requires the player to face the enemy: -1 from its right, 1
				// from its left.
				if (target.transform.position.x > gameObject.transform.position.x && control.kierunek == -1)
				{
					Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					if (control.mocStrength) enemyLive -= 1;
				}
				if (target.transform.position.x < gameObject.transform.position.x && control.kierunek == 1)
				{
					Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					if (control.mocStrength) enemyLive -= 1;
				}
			}
		}
	}
	
	public virtual void OnCollisionExit2D(Collision2D hit)
	{
		// Breaking contact before PlayLive resumes leaves enemyHit false.
		if (hit.gameObject.tag == "Player") enemyHit = false;
	}
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Drabina") drabTest = false;
	}
	
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Drabina") drabTest = true;
	}
	
	public virtual System.Collections.IEnumerator PlayLive()
	{
		yield return new WaitForSeconds(0.5f);
		// The effect spawns 0.1 below the enemy and uses the player's z, so it needs target to
		// still exist.
		if (target != null) Instantiate(prefab, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + -0.1f, target.position.z), Quaternion.identity);
		// The shield roll gives 0, 1 or 2, and 0 without control.mocShield.
		if (control.mocShield) block = UnityEngine.Random.Range(0, 3);
		else block = 0;
		if (enemyHit && block < 2)
		{
		}
	}
	
	public virtual void Main()
	{
	}
	
	public bool enemyFollow;
	public Animator anim;
	public float cameraSpring;
	public Transform target;
	public GameObject targetHero;
	public float next;
	public float next2;
	public float frameRate;
	public int enemyLive;
	public bool drabTest;
	public bool drabOK;
	public bool enemyHit;
	public bool boss;
	public GameObject prefab;
	public GameObject prefab2;
	public int block;
	public GameObject heartPrefab;
	private bool enemyDead;
}
