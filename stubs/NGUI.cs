// Stand-in for NGUI, which no registry serves: a small working replacement with the members that src/ calls.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIScrollBar : MonoBehaviour {
	/// <summary>
	/// Not clamped here; NGUI clamps a bar's value to 0..1.
	/// </summary>
	public float value;
}

public class UIProgressBar : MonoBehaviour {
	public float value, alpha = 1;
}

public class TweenAlpha : MonoBehaviour {
	public float value = 1;	// the alpha of the UI on this object
	float from, to, duration, elapsed;

	public static TweenAlpha Begin (GameObject go, float duration, float alpha) {
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		if (duration <= 0) tween.value = alpha;
		tween.enabled = true;
		return tween;
	}

	void Update () {
		elapsed += Time.deltaTime;
		value = elapsed < duration ? from + (to - from) * elapsed / duration : to;
	}
}
