// Stand-in for iTween, the tween library: each tween is a component on its target that brings it to
// the end state once delay + time have passed (on unscaled time with "ignoretimescale"), then sends
// "oncomplete" to "oncompletetarget" (or the target). Keys are read case-blind; easing is not drawn.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Action finish;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, () => target.transform.localScale = To(target.transform.localScale, args));
	}

	/// <summary>Sets the given scale at once and returns to the one the target had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = To(end, args);
		Launch(target, args, () => target.transform.localScale = end);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (Flag(args, "islocal")) Launch(target, args, () => t.localPosition = To(t.localPosition, args));
		else Launch(target, args, () => t.position = To(t.position, args));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (Flag(args, "islocal")) Launch(target, args, () => t.localRotation = Quaternion.Euler(To(t.localRotation.eulerAngles, args)));
		else Launch(target, args, () => t.eulerAngles = To(t.eulerAngles, args));
	}

	/// <summary>Brings the alpha of the target's Image or Text colour to "alpha".</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, () =>
		{
			Graphic g = target.GetComponent<Graphic>();
			if (g != null) g.color = new Color(g.color.r, g.color.g, g.color.b, Number(args, "alpha", g.color.a));
		});
	}

	static void Launch(GameObject target, Hashtable args, Action finish)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween.finish = finish;
		if (Number(args, "delay", 0) + Number(args, "time", 1) <= 0) tween.Complete();
	}

	void Update()
	{
		if (finish == null) return;
		elapsed += Flag(args, "ignoretimescale") ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed >= Number(args, "delay", 0) + Number(args, "time", 1) - 0.0001f) Complete();
	}

	void Complete()
	{
		Action end = finish;
		finish = null;
		end();
		Destroy(this);
		if (args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message, args["oncompleteparams"]);
	}

	static Vector3 To(Vector3 from, Hashtable args)
	{
		return new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
	}

	static float Number(Hashtable args, string key, float otherwise) { return args[key] == null ? otherwise : Convert.ToSingle(args[key]); }
	static bool Flag(Hashtable args, string key) { return args[key] is bool b && b; }
}
