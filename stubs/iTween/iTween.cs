// Stand-in for the iTween tweening asset: a small working replacement with the calls this game makes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only two ease types exist in this stub, and any other value is eased linearly; iTween itself
	/// defines many more, such as easeInQuad or spring.
	/// </summary>
	public enum EaseType { linear, easeOutExpo }

	enum Kind { Move, Rotate, RotateBy }

	Kind kind;
	float duration, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	Vector3 from, to;
	bool[] axes = { true, true, true };
	bool hasLook;
	Vector3 lookPoint;
	string lookAxis;
	Quaternion lookFrom;
	string onComplete;
	GameObject onCompleteTarget;
	bool finished;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
		for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	public static void RotateBy(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), Kind.RotateBy, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool reverse)
	{
		// A newer tween of the same kind replaces the running one on that object.
		foreach (iTween old in target.GetComponents<iTween>())
			if (!old.finished && (old.kind == Kind.Move) == (kind == Kind.Move)) { old.finished = true; Destroy(old); }
		iTween tween = target.AddComponent<iTween>();
		tween.Setup(args, kind, reverse);
	}

	void Setup(Hashtable args, Kind kind, bool reverse)
	{
		this.kind = kind;
		// Only time, easetype, oncomplete, oncompletetarget, position, rotation, amount, x, y, z,
		// looktarget and axis are read here; iTween keys such as delay, looptype or islocal are
		// ignored by this stub.
		duration = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		if (args.Contains("easetype")) ease = (EaseType)args["easetype"];
		onComplete = args["oncomplete"] as string;
		onCompleteTarget = args["oncompletetarget"] as GameObject ?? gameObject;
		Vector3 current = kind == Kind.Move ? transform.position : transform.eulerAngles;
		Vector3 given = current;
		string vectorKey = kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "amount";
		if (args.Contains(vectorKey)) given = (Vector3)args[vectorKey];
		else
		{
			axes = new[] { args.Contains("x"), args.Contains("y"), args.Contains("z") };
			if (axes[0]) given.x = Convert.ToSingle(args["x"]);
			if (axes[1]) given.y = Convert.ToSingle(args["y"]);
			if (axes[2]) given.z = Convert.ToSingle(args["z"]);
		}
		if (kind == Kind.RotateBy) { from = Vector3.zero; to = given * 360f; }
		else if (reverse) { from = given; to = current; Apply(0f, 0f); }
		else { from = current; to = given; }
		if (kind == Kind.Rotate)
			to = new Vector3(from.x + DeltaAngle(from.x, to.x), from.y + DeltaAngle(from.y, to.y), from.z + DeltaAngle(from.z, to.z));
		if (args.Contains("looktarget"))
		{
			hasLook = true;
			lookPoint = (Vector3)args["looktarget"];
			lookAxis = args["axis"] as string;
			lookFrom = transform.rotation;
		}
	}

	static float DeltaAngle(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f; else if (d < -180f) d += 360f;
		return d;
	}

	float Ease(float t)
	{
		if (t >= 1f) return 1f;
		return ease == EaseType.easeOutExpo ? 1f - (float)Math.Pow(2.0, -10.0 * t) : t;
	}

	void Apply(float previous, float now)
	{
		if (kind == Kind.RotateBy) { transform.Rotate((to - from) * (now - previous), Space.Self); return; }
		Vector3 value = kind == Kind.Move ? transform.position : transform.eulerAngles;
		Vector3 step = from + (to - from) * now;
		if (axes[0]) value.x = step.x;
		if (axes[1]) value.y = step.y;
		if (axes[2]) value.z = step.z;
		if (kind == Kind.Move) transform.position = value; else transform.eulerAngles = value;
	}

	void Look(float t)
	{
		Vector3 dir = lookPoint - transform.position;
		if (dir.sqrMagnitude < 1e-8f) return;
		Quaternion goal = Quaternion.LookRotation(dir);
		if (lookAxis != null)
		{
			Vector3 e = lookFrom.eulerAngles, g = goal.eulerAngles;
			if (lookAxis == "x") e.x = g.x; else if (lookAxis == "y") e.y = g.y; else if (lookAxis == "z") e.z = g.z;
			goal = Quaternion.Euler(e);
		}
		transform.rotation = Quaternion.Slerp(lookFrom, goal, t);
	}

	void Update()
	{
		if (finished) return;
		float before = Ease(duration > 0f ? elapsed / duration : 1f);
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		if (t > 0.99999f) t = 1f; // a sum of frame times may fall a hair short of the duration
		Apply(before, Ease(t));
		if (hasLook) Look(t);
		if (t < 1f) return;
		finished = true;
		Destroy(this);
		if (onComplete != null && onCompleteTarget != null)
			onCompleteTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
	}
}
