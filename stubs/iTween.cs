// Stand-in for the iTween tweening plug-in (served by no registry): ScaleTo and MoveTo, run as a
// component on the target, on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool move;
	bool begun;
	float elapsed;
	Vector3 from, to;

	/// <summary>
	/// Pairs of key and value; keys are read regardless of case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	/// <summary>
	/// A new tween replaces the one of the same kind still running on the target.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, bool move)
	{
		foreach (Component c in target.components)
		{
			if (c is iTween old && old.move == move)
				Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.move = move;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = move ? transform.position : transform.localScale;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float t = (elapsed - delay) / Number("time", 1f);
		if ("pingPong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase))
			t = 1f - Math.Abs(t % 2f - 1f);
		else if (t >= 1f)
		{
			t = 1f;
			Destroy(this);
		}
		if (!"linear".Equals(args["easetype"]) && t < 1f)
			t = 1f - (float)Math.Pow(2, -10 * t);
		Vector3 v = from + (to - from) * t;
		if (move)
			transform.position = v;
		else
			transform.localScale = v;
	}
}
