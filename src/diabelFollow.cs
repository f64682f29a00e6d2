/*
 * Makes an object chase the hero, turning to face it every physics step. On its first touch with a
 * living hero it costs one life and removes itself a second later. Start finds the "Player"-tagged
 * object and sets the first facing, and FixedUpdate repeats the facing before gliding toward the
 * hero.
 */
using System;
using UnityEngine;
 
[Serializable]
public class diabelFollow : MonoBehaviour
{

  public float cameraSpring = 3;
  public Transform target;
  public GameObject targetHero;
  public GameObject prefab;
  public GameObject prefab1;
  public Animator anim;

  public virtual void Start()
  {
    targetHero = GameObject.FindWithTag("Player");
    target = targetHero.transform;
    if (target != null)
    {
      // localScale.x is forced to 1 or -1 to mirror the sprite toward the hero; an equal x leaves
      // the scale unchanged.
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
    }
  }

  public virtual void FixedUpdate()
  {
    if (target != null)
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
    }
    if (target != null)
    {
      Vector3 pos;
      pos = target.position;
      pos.z = this.transform.position.z;
      // Lerp closes a fixed fraction of the gap each step: with a 0.02 s step and cameraSpring 3
      // the factor is 0.06. Lerp clamps the factor at 1, so a large cameraSpring snaps onto the
      // hero.
      this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * cameraSpring);
    }
  }

  public virtual void OnTriggerEnter2D(Collider2D hit)
  {
    // Counts the hit in daneIn.allHits, takes one hero life and spawns both effect prefabs. The
    // object keeps following during its 1 s before destruction.
    if (hit.gameObject.tag == "Player" && control.heroLive > 0)
    {
      Instantiate(prefab1, this.transform.position, Quaternion.identity);
      daneIn.allHits++;
      control.heroLive--;
      Instantiate(prefab, this.transform.position, Quaternion.identity);
      anim.SetFloat("enemy1", 1);
      Destroy(this.gameObject, 1);
    }
  }
}
