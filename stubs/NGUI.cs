// Stand-in for the NGUI user interface kit: widgets, the grid, the tweens, the language table and
// the sound helper. NGUI can't be had here; nothing is drawn, but every value the game sets is kept.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	/// <summary>Nothing is drawn, so the widget keeps its size.</summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public UIFont font;
}

public class UISprite : UIWidget { public string spriteName; }
public class UITexture : UIWidget { public Material material; }
public class UIFont : MonoBehaviour { }
public class UIAtlas : MonoBehaviour { }

/// <summary>Lays its active children out in a column by name, the first at the bottom, on its next Update.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;
	public bool repositionNow = false;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild(i).gameObject.activeSelf) children.Add(transform.GetChild(i));
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < children.Count; i++) children[i].localPosition = new Vector3(0, cellHeight * i, 0);
	}
}

/// <summary>Runs a value from its start to its target over duration, then tells who asked.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn }

	public float duration = 1f;
	public Method method = Method.Linear;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public Action<UITweener> OnEndTweenAction;
	float m_elapsed;

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		m_elapsed += Time.deltaTime;
		float factor = duration > 0f ? Math.Min(1f, m_elapsed / duration) : 1f;
		OnUpdate(method == Method.EaseIn ? 1f - (float)Math.Cos(factor * Math.PI / 2) : factor);
		if (factor < 1f) return;
		enabled = false;
		if (OnEndTweenAction != null) OnEndTweenAction(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}

	/// <summary>Restarts the object's tween of this type, or adds one, with no receiver.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.m_elapsed = 0f;
		tween.method = Method.Linear;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		tween.OnEndTweenAction = null;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to;
	protected override void OnUpdate(float factor) { GetComponent<UIWidget>().alpha = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localRotation = new Quaternion { eulerAngles = Vector3.Lerp(from, to, factor) }; }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localRotation.eulerAngles;
		tween.to = rot.eulerAngles;
		return tween;
	}
}

public static class NGUITools
{
	/// <summary>A new child object of parent holding a widget of type T.</summary>
	public static T AddWidget<T>(GameObject parent) where T : UIWidget
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>There is no sound device: a clip is only logged.</summary>
	public static void PlaySound(AudioClip clip, float volume = 1f, float pitch = 1f)
	{
		if (clip != null) Debug.Log("sound: " + clip.name);
	}
}

/// <summary>The language table: "key = value" lines of the language file in Resources.</summary>
public class Localization : MonoBehaviour
{
	static Localization mInstance;
	public string startingLanguage = "English";
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (mInstance == null) new GameObject("Localization").AddComponent<Localization>();
			return mInstance;
		}
	}

	void Awake()
	{
		mInstance = this;
		TextAsset asset = (TextAsset)Resources.Load(startingLanguage, typeof(TextAsset));
		foreach (string line in asset.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			// One space stands after "="; any more belong to the value.
			string value = line.Substring(eq + 1).TrimEnd('\r');
			mDictionary[line.Substring(0, eq).Trim()] = value.StartsWith(" ") ? value.Substring(1) : value;
		}
	}

	public string Get(string key)
	{
		string value;
		return mDictionary.TryGetValue(key, out value) ? value : key;
	}
}
