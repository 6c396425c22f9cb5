/*
 * Slides the object across its local x-z plane by device tilt, turning accelerometer readings into
 * movement scaled by speed and frame time each frame.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime.Interop;

[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
	public float speed;
	public NewBehaviourScript()
	{
		this.speed = 10f;
	}

	public virtual void Update()
	{
		Vector3 vector = Vector3.zero;
		vector.x = - Input.acceleration.y;
		vector.z = Input.acceleration.x;
		// Capping the length at 1 keeps diagonal tilt from moving faster than tilt along one axis.
		if (vector.sqrMagnitude > 1)
		{
			vector.Normalize();
		}
		vector *= Time.deltaTime;
		base.transform.Translate(vector * this.speed);
	}
}
