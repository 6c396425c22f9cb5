/*
 * Fades the object's renderer from opaque toward transparent starting on its first frame. Once its
 * countdown reaches -5 it deactivates the object; with the default timer of 10, that is about 15
 * seconds after start.
 */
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
		Color color = base.GetComponent<Renderer>().material.color;
		color.a = 1;
		base.GetComponent<Renderer>().material.color = color;
	}

	public virtual void Update()
	{
		this.timer -= Time.deltaTime;
		if (this.timer >= -5)
		{
			Color color = base.GetComponent<Renderer>().material.color;
			// At 0.3 per second, alpha falls from 1 to 0 in about 3.3 seconds.
			color.a -= 0.3f * Time.deltaTime;
			base.GetComponent<Renderer>().material.color = color;
		}
		if (this.timer <= -5)
		{
			this.timer = -5f;
			base.gameObject.SetActive(false);
		}
	}
}
