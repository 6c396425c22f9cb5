/*
 * Turns the object by dragging the first touch. A touch start stores the point and the current
 * angles, and each move sets absolute yaw and pitch from the drag distance since that start.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime.Interop;

[Serializable]
public class Touch : MonoBehaviour
{
	private Vector3 firstpoint;
	private Vector3 secondpoint;
	private float xAngle;
	private float yAngle;
	private float xAngTemp;
	private float yAngTemp;
	public virtual void Start()
	{
		this.xAngle = 0;
		this.yAngle = 0;
		base.transform.rotation = Quaternion.Euler(this.yAngle, this.xAngle, 0);
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.firstpoint = Input.GetTouch(0).position;
				this.xAngTemp = this.xAngle;
				this.yAngTemp = this.yAngle;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				this.secondpoint = Input.GetTouch(0).position;
				// A drag across the full screen width adds 180 degrees of yaw, and a full-height
				// drag changes pitch by 90.
				this.xAngle = this.xAngTemp + (this.secondpoint.x - this.firstpoint.x) * 180f / Screen.width;
				this.yAngle = this.yAngTemp - (this.secondpoint.y - this.firstpoint.y) * 90f / Screen.height;
				// Both angles are negated here but applied unnegated in Start; at zero the two
				// agree.
				base.transform.rotation = Quaternion.Euler(- this.yAngle, - this.xAngle, 0);
			}
		}
	}
}
