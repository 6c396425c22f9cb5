/*
 * Toggles the object's Light on and off every timer seconds, one second by default, for as long as
 * the component runs.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime.Interop;

[Serializable]
public class glowing : MonoBehaviour
{
	public float timer;
	public glowing()
	{
		this.timer = 1f;
	}

	public virtual IEnumerator Start()
	{
		for (; ; )
		{
			yield return new WaitForSeconds(this.timer);
			base.GetComponent<Light>().enabled = !base.GetComponent<Light>().enabled;
		}
	}
}
