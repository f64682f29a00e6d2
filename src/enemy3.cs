/*
 * Runs one chasing enemy that climbs on "Drabina" triggers and follows the hero in both x and y,
 * so unlike a clamped chaser it also moves downward. Its life drops by one per "Shoot" trigger and
 * by melee strikes counted in OnCollisionStay2D. Its own contact attack goes through PlayLive,
 * which waits 0.5 s and then takes a hero life if touching still holds. Death sets animation state
 * 3, raises daneIn.allEnemyKills, may drop a heart, opens the door for a boss and destroys the
 * object after 1.6 s.
 */
using System;
using System.Collections;
using UnityEngine;
 
[Serializable]
public class enemy3 : MonoBehaviour
{

  public bool enemyFollow;
  public Animator anim;
  /// <summary>
  /// Set once on death so the branch does not repeat before the delayed destroy.
  /// </summary>
  bool enemyDead;
  public float cameraSpring = 3;
  public Transform target;
  public GameObject targetHero;
  /// <summary>
  /// Earliest contact attack time; Start places it frameRate after the start.
  /// </summary>
  public float next;
  /// <summary>
  /// Earliest time the next melee strike from the hero can count.
  /// </summary>
  public float next2;
  public float frameRate = 1;
  /// <summary>
  /// A mocStrength strike subtracts 2, so this can go negative.
  /// </summary>
  public int enemyLive = 5;
  public bool drabTest;
  public bool drabOK;
  public bool enemyHit;
  public bool boss;
  public GameObject prefab;
  /// <summary>
  /// Set in PlayLive: 0, 1 or 2 under mocShield, otherwise 0.
  /// </summary>
  public int block;
  public GameObject heartPrefab;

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
      // With drabOK, while inside a "Drabina" trigger and below the hero, vertical velocity is set
      // to 0.2 each step.
      if (drabTest && enemyLive > 0)
        if (target.transform.position.y > this.transform.position.y && drabOK)
          this.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
      if (enemyLive < 1 && !enemyDead)
      {
        if (boss)
          openDoor.open = true;
        anim.SetFloat("enemy1", 3);
        // Range(0, 3) yields 0 to 2, so the heart needs a 2: one chance in three with mocHeart.
        if (UnityEngine.Random.Range(0, 3) > 1 && control.mocHeart && !enemyDead)
          Instantiate(heartPrefab, this.transform.position, Quaternion.identity);
        enemyDead = true;
        daneIn.allEnemyKills++;
        Destroy(this.gameObject, 1.6f);
      }
      // Idle state 0 only while alive, so the death animation keeps state 3.
      if (target == null && enemyLive > 0)
        anim.SetFloat("enemy1", 0);
      if (this.enemyFollow == false && enemyLive > 0)
        anim.SetFloat("enemy1", 0);
      if (control.heroLive < 1 && enemyLive > 0)
        anim.SetFloat("enemy1", 0);
      if (target != null && this.enemyFollow && control.heroLive > 0 && enemyLive > 0)
      {
        if (target.transform.position.x > this.transform.position.x)
        {
          Vector3 scale;
          scale = this.transform.localScale;
          scale.x = 1;
          this.transform.localScale = scale;
        }
        if (target.transform.position.x < this.transform.position.x)
        {
          Vector3 scale;
          scale = this.transform.localScale;
          scale.x = -1;
          this.transform.localScale = scale;
        }
        Vector3 pos;
        pos = target.position;
        // Only z is kept, so the enemy moves toward the hero on both x and y.
        pos.z = this.transform.position.z;
        anim.SetFloat("enemy1", 1);
        // With a 0.02 s step and cameraSpring 3 the enemy closes 6% of the gap each step.
        this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * cameraSpring);
      }
    }
  }

  public virtual void OnTriggerEnter2D(Collider2D hit1)
  {
    if (hit1.gameObject.tag == "Shoot")
      enemyLive--;
  }

  public virtual void OnCollisionStay2D(Collision2D hit)
  {
    if (hit.gameObject.tag == "Player" && control.heroLive > 0 && enemyLive > 0)
    {
      if (next < Time.time)
      {
        anim.SetFloat("enemy1", 2);
        // By default a new attack can start only 1.5 s after the last one.
        next = Time.time + frameRate + 0.5f;
        enemyHit = true;
        StartCoroutine(PlayLive());
      }
      // A melee strike counts once per frameRate seconds, with kierunek 1 when the hero is at or
      // left of the enemy, or -1 when at or right. mocStrength doubles it.
      if (control.cios)
        if (next2 < Time.time)
        {
          next2 = Time.time + frameRate;
          if (target.transform.position.x <= this.transform.position.x && control.kierunek == 1)
          {
            Instantiate(prefab, this.transform.position, Quaternion.identity);
            enemyLive--;
            if (control.mocStrength)
              enemyLive--;
          }
          if (target.transform.position.x >= this.transform.position.x && control.kierunek == -1)
          {
            Instantiate(prefab, this.transform.position, Quaternion.identity);
            enemyLive--;
            if (control.mocStrength)
              enemyLive--;
          }
        }
    }
  }

  public virtual void OnCollisionExit2D(Collision2D hit)
  {
    if (hit.gameObject.tag == "Player")
    {
      // Ending contact clears enemyHit, so the damage of a waiting PlayLive is dropped.
      enemyHit = false;
    }
  }

  public virtual void OnTriggerExit2D(Collider2D hit)
  {
    if (hit.gameObject.tag == "Drabina")
      drabTest = false;
  }

  public virtual void OnTriggerStay2D(Collider2D hit)
  {
    if (hit.gameObject.tag == "Drabina")
      drabTest = true;
  }

  public virtual IEnumerator PlayLive()
  {
    yield return new WaitForSeconds(0.5f);
    if (control.mocShield)
      block = UnityEngine.Random.Range(0, 3);
    else
      block = 0;
    // A hit needs contact still held and a roll under 2; it spawns prefab at the hero, counts
    // daneIn.allHits and removes one life.
    if (enemyHit && block < 2)
    {
      Instantiate(prefab, target.transform.position, Quaternion.identity);
      daneIn.allHits++;
      control.heroLive--;
    }
  }
}
