// Stand-in for the iTween tweening asset, which is not here: a small working replacement written from
// its one caller, Buttonanim. ScaleFrom sets the given x and y at once and, after "delay", brings the
// object back to the scale it had over "time" on the ease-out-back curve; Stop ends that.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Vector3 Fromscale, Toscale;
	float Delay, Duration, Elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>();
		if (!tween)
		{
			tween = target.AddComponent<iTween>();
		}
		tween.Toscale = target.transform.localScale;
		tween.Fromscale = new Vector3(Read(args, "x", tween.Toscale.x), Read(args, "y", tween.Toscale.y), tween.Toscale.z);
		tween.Delay = Read(args, "delay", 0);
		tween.Duration = Read(args, "time", 1);
		tween.Elapsed = 0;
		target.transform.localScale = tween.Fromscale;
		tween.enabled = true;
	}

	public static void Stop(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween)
		{
			tween.enabled = false;
		}
	}

	static float Read(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		Elapsed += Time.deltaTime;
		float t = Mathf.Clamp((Elapsed - Delay) / Duration, 0, 1);
		// easeoutback: overshoots a little past the end, then settles on it.
		const float s = 1.70158f;
		float eased = (t - 1) * (t - 1) * ((s + 1) * (t - 1) + s) + 1;
		transform.localScale = Fromscale + (Toscale - Fromscale) * eased;
		if (t >= 1)
		{
			enabled = false;
		}
	}
}
