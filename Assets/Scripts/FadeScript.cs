using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime.Interop;

[Serializable]
public class FadeScript : MonoBehaviour
{
	public float timer;
	public FadeScript()
	{
		this.timer = 10f;
	}

	public virtual void Start()
	{
		int num = 1;
		Color color = ((Material) ((Renderer) base.GetComponent<Renderer>()).material).color;
		float num2;
		// Alpha starts at 1, fully opaque.
		color.a = num2 = num;
		((Material) ((Renderer) base.GetComponent<Renderer>()).material).color = color;
	}

	public virtual void Update()
	{
		this.timer -= Time.deltaTime;
		// Alpha falls 0.3 per second for as long as timer stays at or above -5.
		if (!(this.timer < (float) (-5)))
		{
			float num = ((Material) ((Renderer) base.GetComponent<Renderer>()).material).color.a - 0.300000011f * Time.deltaTime;
			Color color = ((Material) ((Renderer) base.GetComponent<Renderer>()).material).color;
			float num2;
			color.a = num2 = num;
			((Material) ((Renderer) base.GetComponent<Renderer>()).material).color = color;
		}
		// With the default timer of 10, this happens about 15 seconds after start and hides the
		// object.
		if (!(this.timer > (float) (-5)))
		{
			this.timer = -5f;
			base.gameObject.SetActive(false);
		}
	}
}
