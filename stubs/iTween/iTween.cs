// Replacement of iTween (outside tween library): ScaleTo, MoveTo along a path or to a height, Stop and PutOnPath. A tween is
// a component on its object that runs in scaled time, eases, and sends "oncomplete" with SendMessage when done.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Launch ends any running tween of the same kind, scale or move, without its callback, then adds a
/// new one; Update waits out the delay, eases the elapsed share of time and sets the value until it
/// ends.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutQuart }

	bool scale;
	Vector3 start, end;
	Vector3[] path;
	float time = 1, delay, elapsed;
	EaseType ease;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.localScale, to = args.ContainsKey("scale") ? (Vector3)args["scale"] : from;
		to = new Vector3(Get(args, "x", to.x), Get(args, "y", to.y), Get(args, "z", to.z));
		Launch(target, args, true, from, to, null);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.position;
		Vector3[] nodes = args["path"] as Vector3[];
		Vector3 to = nodes != null ? nodes[nodes.Length - 1] : new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		Launch(target, args, false, from, to, nodes);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween) ((iTween)c).Finish(false);
	}

	/// <summary>Puts the object at that share (0 to 1) of the path's length.</summary>
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>
	/// Walks straight segments by length; iTween proper follows a Catmull-Rom curve through the
	/// nodes.
	/// </summary>
	static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(percent) * total;
		for (int i = 1; i < path.Length; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (left <= segment && segment > 0) return Vector3.Lerp(path[i - 1], path[i], left / segment);
			left -= segment;
		}
		return path[path.Length - 1];
	}

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, Hashtable args, bool scale, Vector3 from, Vector3 to, Vector3[] path)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).scale == scale) ((iTween)c).Finish(false);
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.start = from;
		tween.end = to;
		tween.path = path;
		tween.time = Get(args, "time", 1);
		tween.delay = Get(args, "delay", 0);
		object easeName = args.ContainsKey("easetype") ? args["easetype"] : args["easeType"];
		// Defaults to easeOutQuart, where iTween proper defaults to easeOutExpo.
		tween.ease = easeName is EaseType ? (EaseType)easeName : easeName == null ? EaseType.easeOutQuart : (EaseType)Enum.Parse(typeof(EaseType), easeName.ToString());
		tween.oncomplete = args["oncomplete"] as string;
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		float eased = Ease(t);
		Vector3 value = path != null ? PointOnPath(path, eased) : start + (end - start) * eased;
		if (scale) transform.localScale = value; else transform.position = value;
		if (t >= 1) Finish(true);
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutBack:
				float s = 1.70158f;
				t -= 1;
				return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeOutQuart:
				t -= 1;
				return 1 - t * t * t * t;
			default:
				return t;
		}
	}

	void Finish(bool completed)
	{
		enabled = false;
		Destroy(this);
		if (completed && oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}
