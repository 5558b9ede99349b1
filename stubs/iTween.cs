// Stand-in for iTween, the tweening library: a small working replacement for the calls the screens
// make. Each tween is a script on its target, driven by the engine's frames in game time; easing is
// linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	string property;
	Hashtable args;
	bool from;
	Vector3 start, end;
	float delay, time, elapsed;
	bool running;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "position", args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "alpha", args, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "alpha", args, true); }

	/// <summary>A From tween sets the given value at once and goes back to the value the object had.</summary>
	static void Launch(GameObject target, string property, Hashtable args, bool from) {
		iTween tween = target.AddComponent<iTween>();
		tween.property = property;
		tween.args = args;
		tween.from = from;
		tween.delay = Number("delay", 0, args);
		tween.time = Number("time", 1, args);
		if (from) {
			tween.end = tween.Value();
			tween.Value(tween.Given(tween.end));
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running) {
			running = true;
			start = Value();
			if (!from)
				end = Given(start);
		}
		float t = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		Value(new Vector3(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t, start.z + (end.z - start.z) * t));
		if (t < 1)
			return;
		enabled = false;
		GameObject target = args["onCompleteTarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("onComplete"))
			target.SendMessage((string)args["onComplete"]);
	}

	static float Number(string key, float otherwise, Hashtable args) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>The value with the parts that the tween names replaced; alpha is kept in x.</summary>
	Vector3 Given(Vector3 value) {
		if (property == "alpha")
			return new Vector3(Number("alpha", value.x, args), 0, 0);
		return new Vector3(Number("x", value.x, args), Number("y", value.y, args), Number("z", value.z, args));
	}

	Vector3 Value() {
		if (property == "position")
			return transform.position;
		if (property == "scale")
			return transform.localScale;
		GUITexture texture = GetComponent<GUITexture>();
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		return new Vector3(texture != null ? texture.color.a : sprite != null ? sprite.color.a : 1, 0, 0);
	}

	void Value(Vector3 value) {
		if (property == "position")
			transform.position = value;
		else if (property == "scale")
			transform.localScale = value;
		else {
			GUITexture texture = GetComponent<GUITexture>();
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			if (texture != null)
				texture.color.a = value.x;
			if (sprite != null)
				sprite.color.a = value.x;
		}
	}
}
