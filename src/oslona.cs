/*
 * Moves this object along its local x axis at 8 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class oslona : MonoBehaviour
{

	public virtual void Start()
	{

	}

	public virtual void FixedUpdate()
	{
		transform.Translate(Vector3.right * Time.deltaTime * 8);	
	}
}
