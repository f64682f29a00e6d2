/*
 * Runs a contact enemy that damages the player the moment a contact cooldown expires, with no
 * wind-up coroutine. It chases and faces the player through the animator float "enemy1", loses
 * points on "Shoot" triggers and on player hits made while control.cios is set, and dies once
 * after reaching zero. Because nothing clears enemyHit here, it plays no part in dealing damage.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy5 : MonoBehaviour
{
	public enemy5()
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
		next = Time.time + frameRate;
		targetHero = GameObject.FindWithTag("Player");
		target = targetHero.transform;
	}
	
	public virtual void FixedUpdate()
	{
		if (targetHero != null)
		{
			// The upward push needs the "Drabina" trigger, drabOK, and the player strictly above
			// the enemy.
			if (drabTest && enemyLive > 0) if (target.transform.position.y > gameObject.transform.position.y && drabOK) GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
			if (enemyLive < 1 && !enemyDead)
			{
				if (boss) openDoor.open = true;
				anim.SetFloat("enemy1", 3);
				// Only a roll of 2 from 0 to 2 drops a heart, a 1 in 3 chance when
				// control.mocHeart is set.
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
				anim.SetFloat("enemy1", 1);
				gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, destination, Time.deltaTime * cameraSpring);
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
			// Damage lands at once, one point per frameRate while contact lasts. With the default
			// 1 s, three seconds of contact cost about three points, and the shield roll used by
			// the other enemies is never made.
			if (next < Time.time)
			{
				next = Time.time + frameRate;
				daneIn.allHits++;
				control.heroLive -= 1;
				// The effect spawns at the player's position instead of near the enemy.
				Instantiate(prefab, target.position, Quaternion.identity);
			}
			if (control.cios && next2 < Time.time)
			{
				next2 = Time.time + frameRate;
				// Player hits obey their own frameRate cooldown, which is independent of the
				// enemy's strike timer.
				if (target.transform.position.x > gameObject.transform.position.x && control.kierunek == -1)
				{
					Instantiate(prefab2, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					// control.mocStrength doubles the loss, so five points last three hits.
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
	
	public virtual void OnTriggerExit2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Drabina") drabTest = false;
	}
	
	public virtual void OnTriggerStay2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Drabina") drabTest = true;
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
	public GameObject heartPrefab;
	private bool enemyDead;
}
