/*
 * Destroys its own object once target is destroyed, first setting the static musBack flag when
 * musicBack is enabled.
 */
using System;
using UnityEngine;
 
[Serializable]
public class doorDestroy : MonoBehaviour
{

  public GameObject target;
  public bool musicBack;
  [NonSerialized]
  public static bool musBack;

  public virtual void Start()
  {
  }

  public virtual void Update()
  {
    if (target == null)
    {
      if (musicBack)
        musBack = true;
      Destroy(this.gameObject);
    }
  }
}
