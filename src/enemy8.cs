/*
 * Runs a laser enemy that fires on a timer whenever the player exists, in addition to firing on
 * contact. It chases only along x and faces the player through the animator float "enemy1". Three
 * timers are kept apart: next paces the free-running laser, next3 paces contact strikes and next2
 * paces the player's hits. Only contact strikes start PlayLive, which may damage the player. Death
 * runs once under enemyDead.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy8 : MonoBehaviour
{
	public enemy8()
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
		// All three timers start frameRate seconds after Start, so even the player's first hit
		// waits one second.
		next = Time.time + frameRate;
		this.next2 = Time.time + frameRate;
		next3 = Time.time + frameRate;
		targetHero = GameObject.FindWithTag("Player");
		target = targetHero.transform;
	}
	
	public virtual void FixedUpdate()
	{
		if (targetHero != null)
		{
			if (drabTest && enemyLive > 0) if (target.transform.position.y > gameObject.transform.position.y && drabOK) GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
			if (enemyLive < 1 && !enemyDead)
			{
				if (boss) openDoor.open = true;
				anim.SetFloat("enemy1", 3);
				if (UnityEngine.Random.Range(0, 3) > 1 && control.mocHeart && !enemyDead) Instantiate(heartPrefab, gameObject.transform.position, Quaternion.identity);
				enemyDead = true;
				daneIn.allEnemyKills++;
				// The free-running laser below is not gated by enemyLive, so it keeps firing
				// during the 1.6 s before removal.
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
				// Setting destination.y to its own height keeps the chase horizontal. Vertical
				// motion comes only from physics and the ladder push.
				destination.y = gameObject.transform.position.y;
				anim.SetFloat("enemy1", 1);
				gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, destination, Time.deltaTime * cameraSpring);
			}
			// This laser fires every frameRate + 1 seconds, two by default, whether or not the
			// enemy is chasing. It sets enemyHit but starts no PlayLive.
			if (next < Time.time)
			{
				anim.SetFloat("enemy1", 2);
				GameObject laserShot = Instantiate(laser, gameObject.transform.position, Quaternion.identity);
				float laserScaleX = laserShot.transform.localScale.x * gameObject.transform.localScale.x;
				Vector3 laserScale = laserShot.transform.localScale;
				laserScale.x = laserScaleX;
				laserShot.transform.localScale = laserScale;
				laserShot.transform.parent = gameObject.transform;
				next = Time.time + frameRate + 1;
				enemyHit = true;
			}
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D hit1)
	{
		if (hit1.gameObject.tag == "Shoot") enemyLive -= 1;
	}
	
	public virtual void OnCollisionStay2D(Collision2D hit)
	{
		if (hit.gameObject.tag == "Player" && control.heroLive > 0 && enemyLive > 0)
		{
			// Contact strikes use next3 with a 1.5 s cooldown, separate from the timed laser
			// above, so both can fire close together.
			if (next3 < Time.time)
			{
				anim.SetFloat("enemy1", 2);
				GameObject laserShot = Instantiate(laser, gameObject.transform.position, Quaternion.identity);
				float laserScaleX = laserShot.transform.localScale.x * gameObject.transform.localScale.x;
				Vector3 laserScale = laserShot.transform.localScale;
				laserScale.x = laserScaleX;
				laserShot.transform.localScale = laserScale;
				laserShot.transform.parent = gameObject.transform;
				next3 = Time.time + frameRate + 0.5f;
				enemyHit = true;
				StartCoroutine(PlayLive());
			}
			if (control.cios && next2 < Time.time)
			{
				// A player hit counts only if kierunek points toward the enemy. Each one spawns
				// prefab on the enemy.
				next2 = Time.time + frameRate;
				if (target.transform.position.x > gameObject.transform.position.x && control.kierunek == -1)
				{
					Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					// control.mocStrength makes each hit cost two points.
					if (control.mocStrength) enemyLive -= 1;
				}
				if (target.transform.position.x < gameObject.transform.position.x && control.kierunek == 1)
				{
					Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					if (control.mocStrength) enemyLive -= 1;
				}
			}
		}
	}
	
	public virtual void OnCollisionExit2D(Collision2D hit)
	{
		// This can clear an enemyHit set by the timed laser as well as one set by contact.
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
		// The shield roll gives 0, 1 or 2 with control.mocShield and 0 without it. Values below 2
		// let the strike through.
		if (control.mocShield) block = UnityEngine.Random.Range(0, 3);
		else block = 0;
		if (enemyHit && block < 2)
		{
			// The effect spawns at the player's position. The player loses one point only if
			// contact still holds.
			Instantiate(prefab, target.transform.position, Quaternion.identity);
			daneIn.allHits++;
			control.heroLive--;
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
	public float next3;
	public float frameRate;
	public int enemyLive;
	public bool drabTest;
	public bool drabOK;
	public bool enemyHit;
	public bool boss;
	public GameObject prefab;
	public int block;
	public GameObject heartPrefab;
	private bool enemyDead;
	public GameObject laser;
}
