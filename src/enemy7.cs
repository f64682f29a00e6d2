/*
 * Runs a laser enemy whose contact strike hurts the player half a second later unless contact ends
 * or a shield roll blocks it. It chases and faces the player through the animator float "enemy1",
 * and it uses prefab both as its own hit effect and as the effect on the player. Hit points start
 * at five and drop on "Shoot" triggers and on player hits made while control.cios is set. Death
 * runs once and destroys the object after 1.6 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy7 : MonoBehaviour
{
	public enemy7()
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
			// When all conditions hold, velocity becomes (0, 0.2), replacing any horizontal speed.
			if (drabTest && enemyLive > 0) if (target.transform.position.y > gameObject.transform.position.y && drabOK) GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
			if (enemyLive < 1 && !enemyDead)
			{
				if (boss) openDoor.open = true;
				anim.SetFloat("enemy1", 3);
				// A heart drops only on a roll of 2, about one death in three, when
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
			if (next < Time.time)
			{
				anim.SetFloat("enemy1", 2);
				GameObject laserShot = Instantiate(laser, gameObject.transform.position, Quaternion.identity);
				// The laser's x scale is multiplied by the facing sign (1 or -1), which mirrors it
				// toward the player. Parenting keeps it attached as the enemy moves.
				float laserScaleX = laserShot.transform.localScale.x * gameObject.transform.localScale.x;
				Vector3 laserScale = laserShot.transform.localScale;
				laserScale.x = laserScaleX;
				laserShot.transform.localScale = laserScale;
				laserShot.transform.parent = gameObject.transform;
				// The cooldown is 1.5 s by default, so with the 0.5 s wind-up, a held contact
				// gives a strike every 1.5 s.
				next = Time.time + frameRate + 0.5f;
				enemyHit = true;
				StartCoroutine(PlayLive());
			}
			if (control.cios && next2 < Time.time)
			{
				next2 = Time.time + frameRate;
				if (target.transform.position.x > gameObject.transform.position.x && control.kierunek == -1)
				{
					// prefab marks the enemy here, and PlayLive uses the same prefab on the
					// player.
					Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
					enemyLive -= 1;
					// With control.mocStrength, each hit costs two points.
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
		// Clearing enemyHit here cancels the damage step of any PlayLive still waiting.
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
		// With control.mocShield, block is 0, 1 or 2 and only 2 blocks, so two strikes in three
		// land.
		if (control.mocShield) block = UnityEngine.Random.Range(0, 3);
		else block = 0;
		// Damage requires contact to still hold after the 0.5 s wait. The player then loses one
		// point and daneIn.allHits grows by one.
		if (enemyHit && block < 2)
		{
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
