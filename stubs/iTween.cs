// Stand-in for the iTween animation library, which no package registry serves: PunchScale only.
// The punch swings localScale away from its rest value by "amount" and back, dying out over
// "time" after "delay", then restores the rest scale and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic }

	Vector3 rest;
	Vector3 amount;
	float time;
	float delay;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { table[args[i]] = args[i + 1]; }
		return table;
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rest = target.transform.localScale;
		tween.amount = (Vector3)args["amount"];
		tween.time = (float)args["time"];
		tween.delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = (elapsed - delay) / time;
		if (t < 0f) { return; }
		if (t >= 1f)
		{
			transform.localScale = rest;
			Destroy(this);
			return;
		}
		// Three swings out and back, each smaller than the last.
		transform.localScale = rest + amount * ((float)Math.Sin(t * Math.PI * 6) * (1f - t));
	}
}
