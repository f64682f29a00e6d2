/*
 * Runs a chasing enemy whose contact attack ends in its own death. It climbs on "Drabina"
 * triggers, follows the hero in x and y, and loses life to "Shoot" triggers and to melee while
 * control.cios is set. Once contact starts PlayLive, that coroutine waits 0.5 s, spawns
 * prefabExplo at the hero and zeroes enemyLive, so the next FixedUpdate runs the death branch.
 * Death raises daneIn.allEnemyKills, may drop a heart, opens the door for a boss and destroys the
 * object after 0.75 s, with no death animation state.
 */
using System;
using System.Collections;
using UnityEngine;
 
[Serializable]
public class enemy4 : MonoBehaviour
{

  public bool enemyFollow;
  public Animator anim;
  /// <summary>
  /// Latch that keeps the death branch to one run before destruction.
  /// </summary>
  bool enemyDead;
  public float cameraSpring = 3;
  public Transform target;
  public GameObject targetHero;
  /// <summary>
  /// Earliest contact attack time, first set frameRate after Start.
  /// </summary>
  public float next;
  public float next2;
  public float frameRate = 1;
  /// <summary>
  /// Melee under mocStrength subtracts 2, so this can fall below 0.
  /// </summary>
  public int enemyLive = 5;
  public bool drabTest;
  public bool drabOK;
  public bool enemyHit;
  public bool boss;
  public GameObject prefab;
  public int block;
  public GameObject heartPrefab;
  /// <summary>
  /// Spawned at the hero's position when PlayLive resumes.
  /// </summary>
  public GameObject prefabExplo;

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
      // While in a "Drabina" trigger with drabOK set and the hero above, vertical velocity is set
      // to 0.2 each step.
      if (drabTest && enemyLive > 0)
        if (target.transform.position.y > this.transform.position.y && drabOK)
          this.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
      if (enemyLive < 1 && !enemyDead)
      {
        if (boss)
          openDoor.open = true;
        // A heart needs a roll of 2 out of 0 to 2 and mocHeart, one death in three.
        if (UnityEngine.Random.Range(0, 3) > 1 && control.mocHeart && !enemyDead)
          Instantiate(heartPrefab, this.transform.position, Quaternion.identity);
        enemyDead = true;
        daneIn.allEnemyKills++;
        // The shorter 0.75 s delay leaves no death animation state to wait for.
        Destroy(this.gameObject, 0.75f);
      }
      // Idle checks run only while alive, so after death the animator keeps its last state.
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
        pos.z = this.transform.position.z;
        anim.SetFloat("enemy1", 1);
        // Lerp factor Time.deltaTime * cameraSpring, for example 0.06 with a 0.02 s step and
        // cameraSpring 3.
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
        // One attack per frameRate + 0.5 s; with frameRate 1 the earliest next start is 1.5 s
        // later.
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
      // Clears enemyHit on separation; PlayLive's damage outcome does not rest on it.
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
    // The explosion spawns after 0.5 s whether or not contact still holds.
    Instantiate(prefabExplo, target.transform.position, Quaternion.identity);
    if (control.mocShield)
      block = UnityEngine.Random.Range(0, 3);
    else
      block = 0;
    if (enemyHit && block < 2)
    {
    }
    // Zeroing enemyLive here means every contact attack ends in this enemy's death on the next
    // physics step; no hero life is taken in this coroutine.
    enemyLive = 0;
  }
}
