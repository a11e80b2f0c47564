// Small working replacement for NGUI 2.x: widgets keep their text, sprite and colour; tweens run
// over time; sliders follow the pointer; the delivery NGUI's UICamera does for the scripts (OnPress,
// OnClick, OnDrag).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public Transform cachedTransform { get { return transform; } }
	public Vector2 relativeSize = new Vector2(1, 1);
	/// <summary>
	/// This body is empty, whereas NGUI's MakePixelPerfect adjusts the widget's position and scale
	/// to whole screen pixels.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public Vector4 border;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;

	void OnPress(bool pressed) { if (pressed) Follow(); }

	void OnDrag(Vector2 delta) { Follow(); }

	/// <summary>The value is the pointer's place along the slider's collider, from its left end (0) to its right end (1).</summary>
	void Follow()
	{
		float width = GetComponent<BoxCollider>().size.x;
		float value = (Camera.main.ScreenToWorldPoint(Input.mousePosition).x - transform.position.x) / width + 0.5f;
		sliderValue = value < 0 ? 0 : value > 1 ? 1 : value;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? (UIEventListener)go.AddComponent(typeof(UIEventListener));
	}
}

/// <summary>What NGUI's camera sends to the object under the finger.</summary>
public static class UICamera
{
	public static void Press(GameObject go, bool pressed) { go.SendMessage("OnPress", pressed); }

	public static void Click(GameObject go) { go.SendMessage("OnClick"); }

	public static void Drag(GameObject go, Vector2 delta) { go.SendMessage("OnDrag", delta); }
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public delegate void OnFinished(UITweener tween);

	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
	public float duration = 1;
	public Method method;
	public OnFinished onFinished;
	float factor;

	/// <summary>
	/// The forward argument is ignored here and the tween always runs from 0 toward 1, whereas
	/// NGUI's Play(false) runs it backwards.
	/// </summary>
	public void Play(bool forward) { enabled = true; }

	public void Reset() { factor = 0; }

	void Update()
	{
		factor += duration > 0 ? Time.deltaTime / duration : 1;
		float t = factor > 1 ? 1 : factor;
		// Only EaseIn reshapes t here; EaseOut and EaseInOut behave as Linear, unlike NGUI, which
		// eases them too.
		if (method == Method.EaseIn) t = 1 - Mathf.Sin(0.5f * (float)System.Math.PI * (1 - t));
		Sample(animationCurve.Evaluate(t));
		if (factor < 1) return;
		enabled = false;
		if (onFinished != null) onFinished(this);
	}

	protected abstract void Sample(float factor);
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, factor);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha t = go.GetComponent<TweenAlpha>() ?? (TweenAlpha)go.AddComponent(typeof(TweenAlpha));
		UIWidget w = go.GetComponent<UIWidget>();
		t.from = w != null ? w.alpha : 1;
		t.to = alpha;
		t.duration = duration;
		t.Reset();
		t.Play(true);
		return t;
	}
}
