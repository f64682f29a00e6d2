using System;
using UnityEngine;

/// <summary>
/// The hero's shot. It flies as pociskFollow does, following the height of the Enemy that
/// playerFollowPocisk, on its child trigger, hands it as targetHero.
/// </summary>
[Serializable]
public class pociskFollow2 : MonoBehaviour
{
	public float cameraSpring = 3.0f;
	public GameObject targetHero;

	public virtual void Start()
	{
		// The projectile is destroyed after 5 seconds whether or not it hits.
		Destroy(gameObject, 5);
	}

	public virtual void FixedUpdate()
	{
		Vector3 p = transform.position;
		if (targetHero != null)
			p.y = targetHero.transform.position.y;
		p.x = p.x + (gameObject.transform.localScale.x * Time.deltaTime * 20);
		transform.position = Vector3.Lerp(transform.position, p, Time.deltaTime * cameraSpring);
	}
}
