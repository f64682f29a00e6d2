/*
 * Runs one chasing enemy. Each physics step it either handles death, idles its animation or walks
 * toward the hero. Contact callbacks trade damage: "Shoot" triggers cost the enemy one life, and
 * melee counts while control.cios is set. PlayLive, started on contact, harms the hero only if
 * contact still holds when it resumes. Death raises daneIn.allEnemyKills, may drop a heart, sets
 * openDoor.open for a boss and destroys the object after 1.6 s. Start needs a "Player"-tagged
 * object, since target is read from it.
 */
using System;
using System.Collections;
using UnityEngine;
 
[Serializable]
public class enemy : MonoBehaviour
{

  public bool enemyFollow;
  public Animator anim;
  /// <summary>
  /// Latch so the death branch runs once, though enemyLive stays below 1 until destruction.
  /// </summary>
  bool enemyDead;
  public float cameraSpring = 3;
  public Transform target;
  public GameObject targetHero;
  /// <summary>
  /// Earliest Time.time for the next contact attack; Start puts it frameRate ahead, so a first
  /// touch can't strike at once.
  /// </summary>
  public float next;
  /// <summary>
  /// Earliest Time.time at which the next hero melee strike can count.
  /// </summary>
  public float next2;
  public float frameRate = 1;
  /// <summary>
  /// Can go below 0, because a strike under mocStrength subtracts 2.
  /// </summary>
  public int enemyLive = 5;
  public bool drabTest;
  public bool drabOK;
  public bool enemyHit;
  public bool boss;
  public GameObject prefab;
  /// <summary>
  /// PlayLive roll: 0 to 2 under mocShield, where only 2 blocks, so one attack in three is blocked.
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
      // In a "Drabina" trigger with drabOK set and the hero higher, velocity is set to 0.2 upward
      // each step.
      if (drabTest && enemyLive > 0)
        if (target.transform.position.y > this.transform.position.y && drabOK)
          this.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0.2f, 0);
      if (enemyLive < 1 && !enemyDead)
      {
        if (boss)
          openDoor.open = true;
        anim.SetFloat("enemy1", 3);
        // Random.Range(0, 3) on ints gives 0, 1 or 2, so only 2 passes: with mocHeart a heart
        // drops one time in three.
        if (UnityEngine.Random.Range(0, 3) > 1 && control.mocHeart && !enemyDead)
          Instantiate(heartPrefab, this.transform.position, Quaternion.identity);
        enemyDead = true;
        daneIn.allEnemyKills++;
        Destroy(this.gameObject, 1.6f);
      }
      // Each idle check needs enemyLive > 0, so none overwrites death state 3.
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
        // Above the hero the enemy keeps its own y and only moves sideways; it still rises toward
        // a higher hero.
        if (this.transform.position.y > target.position.y)
          pos.y = this.transform.position.y;
        anim.SetFloat("enemy1", 1);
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
        // With frameRate 1 an attack starts at most every 1.5 s, which also covers the 0.5 s wait
        // in PlayLive.
        next = Time.time + frameRate + 0.5f;
        enemyHit = true;
        StartCoroutine(PlayLive());
      }
      // A hero melee strike counts at most once per frameRate seconds. It counts only with
      // kierunek 1 when the hero is at or left of the enemy, or kierunek -1 when at or right.
      // mocStrength doubles the damage to 2.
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
      // Clearing enemyHit makes a pending PlayLive that resumes after separation deal no damage.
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
    // After 0.5 s the hit lands only if contact holds, the roll is below 2 and target exists; it
    // spawns prefab at the hero and adds to daneIn.allHits.
    yield return new WaitForSeconds(0.5f);
    if (control.mocShield)
      block = UnityEngine.Random.Range(0, 3);
    else
      block = 0;
    if (enemyHit && block < 2 && target != null)
    {
      Instantiate(prefab, target.transform.position, Quaternion.identity);
      daneIn.allHits++;
      control.heroLive--;
    }
  }
}
