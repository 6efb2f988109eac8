// Small replacement for NGUI (an asset-store UI package that can't be had here): the widgets hold
// what the screen would show, a disabled UIButton takes no clicks (the host checks it), and
// TweenPosition really moves its transform over its duration.
using UnityEngine;

public class UILabel : Behaviour
{
	public string text = "";
}

public class UISprite : Behaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public Color color = new Color(1f, 1f, 1f);
}

public class UIButton : Behaviour
{
	public bool isEnabled = true;
}

public class UIToggle : Behaviour
{
	public bool value;
}

public class UIProgressBar : Behaviour
{
	public float value;
}

public class UIRoot : Behaviour
{
	public int manualHeight = 720;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}
}

public class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once
	}

	public Style style = Style.Once;
	public float duration = 1f;
	protected float factor;
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.position;
		tween.to = pos;
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f) : 1f;
		transform.position = from + (to - from) * factor;
		if (factor >= 1f && style == Style.Once) enabled = false;
	}
}
