/*
 * Turns the object from the device gyroscope's rotation rate. Awake enables the gyroscope and
 * records whether it came up, and Update then passes the x and y rates through a dead zone into
 * pitch and yaw about the object's own position. Keyboard rotation and sensor logging reuse the
 * same helpers, and all logging depends on onDebug.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime.Interop;

[Serializable]
public class GyroRotate : MonoBehaviour
{
	[NonSerialized]
	public static float sensitivity = 60f;
	private Gyroscope gyro;
	public bool onDebug;
	private bool enabledGyro;
	private float x;
	private float y;
	public virtual void Awake()
	{
		this.SetUpGyro();
	}

	public virtual void SetUpGyro()
	{
		Input.gyro.enabled = true;
		if (Input.gyro.enabled)
		{
			this.enabledGyro = true;
		}
		else
		{
			this.ToErrorDebug("The device's gyroscope can't be detected");
		}
		this.ToDebug(RuntimeServices.op_Addition("Gyro Enabled: ", Input.gyro.enabled));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (this.enabledGyro)
		{
			this.GyroRotation();
		}
	}

	public virtual void GyroRotation()
	{
		this.x = Input.gyro.rotationRate.x;
		this.y = Input.gyro.rotationRate.y;
		this.RotateUpDown(this.FilterGyroValues(this.x, "x"));
		this.RotateRightLeft(this.FilterGyroValues(this.y, "y"));
	}

	public virtual float FilterGyroValues(float axis, string axisName)
	{
		// Rates within ±0.1 count as zero so small sensor noise does not turn the object; 0.05
		// becomes 0, while 0.2 passes unchanged.
		return axis >= -0.1f && axis <= 0.1f ? 0 : axis;
	}

	public virtual void calibrateMovementEditor()
	{
		if (Input.GetKey("w"))
		{
			// Each key feeds a fixed 5, so a held key turns at 5 × 60 = 300 degrees per second
			// with the default sensitivity.
			this.RotateUpDown(5);
		}
		if (Input.GetKey("s"))
		{
			this.RotateUpDown(-5);
		}
		if (Input.GetKey("a"))
		{
			this.RotateRightLeft(5);
		}
		if (Input.GetKey("d"))
		{
			this.RotateRightLeft(-5);
		}
	}

	public virtual void RotateUpDown(float axis)
	{
		// The angle is negated, so the object turns against the sensed rate about its own local
		// right axis.
		base.transform.RotateAround(base.transform.position, base.transform.right * 40, - axis * Time.deltaTime * GyroRotate.sensitivity);
	}

	public virtual void RotateRightLeft(float axis)
	{
		// Yaw uses world up rather than a local axis, so left-right turns stay level at any pitch.
		base.transform.RotateAround(base.transform.position, Vector3.up, - axis * Time.deltaTime * GyroRotate.sensitivity);
	}

	public virtual void debug3DSensors()
	{
		if (this.enabledGyro)
		{
			this.ToDebug(RuntimeServices.op_Addition("Gyro attitude: ", Input.gyro.attitude));
			this.ToDebug(RuntimeServices.op_Addition("Gyro gravity: ", Input.gyro.gravity));
			this.ToDebug(RuntimeServices.op_Addition("Gyro rotation rate ", Input.gyro.rotationRate));
		}
	}

	public virtual void ToDebug(object info)
	{
		// Nothing is logged unless onDebug is set, including the gyroscope error from SetUpGyro.
		if (this.onDebug)
		{
			Debug.Log(RuntimeServices.op_Addition("GyroRotate: \n", info));
		}
	}

	public virtual void ToErrorDebug(object info)
	{
		if (this.onDebug)
		{
			Debug.LogError(RuntimeServices.op_Addition("GyroRotate: \n", info));
		}
	}
}
