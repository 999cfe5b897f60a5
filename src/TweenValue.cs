using UnityEngine;

/// <summary>
/// Runs a value to a target over its duration; BeginUILabel also writes it into a label each frame.
/// </summary>
public class TweenValue : UITweener
{
	public float from;
	public float to;
	public float value;
	public string format;
	UILabel m_label;

	protected override void OnUpdate(float factor)
	{
		value = from + (to - from) * factor;
		if (m_label != null)
			m_label.text = string.Format(format, value);
	}

	public static TweenValue Begin(GameObject go, float duration, float value)
	{
		TweenValue tween = Begin<TweenValue>(go, duration);
		tween.from = tween.value;
		tween.to = value;
		tween.m_label = null;
		return tween;
	}

	public static TweenValue BeginUILabel(GameObject go, Transform label, float duration, float from, float to, string format)
	{
		TweenValue tween = Begin(go, duration, to);
		tween.from = from;
		tween.m_label = label.GetComponent<UILabel>();
		tween.format = format;
		return tween;
	}
}
