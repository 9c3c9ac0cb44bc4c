// Stand-in for the NGUI plug-in's label, sprite and scale tween. Nothing is drawn: a label keeps its text,
// a sprite its name and fill.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}//end class UILabel

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
}//end class UISprite

public class TweenScale : MonoBehaviour {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1;
	public Action onFinished;
	float factor;

	//while enabled it scales from 'from' to 'to', then disables itself and calls onFinished
	void Update() {
		factor = Math.Min(factor + Time.deltaTime / duration, 1);
		transform.localScale = from + (to - from) * factor;
		if (factor < 1) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}

	public void ResetToBeginning() {
		factor = 0;
		transform.localScale = from;
	}
}//end class TweenScale
