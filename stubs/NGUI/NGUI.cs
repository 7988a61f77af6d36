// Stand-in for the NGUI widgets the scripts use: components that hold what NGUI would draw. Nothing is
// drawn; the host prints them.
using System;
using AnimationOrTween;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

/// <summary>
/// Fades its value between from and to over duration seconds, forward or back. It counts unscaled
/// time, so it still moves while the time scale is 0.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	public float from, to = 1, duration = 0.5f;
	float factor;
	Direction direction = Direction.Reverse;

	public float value => from + (to - from) * factor;

	public void PlayForward() => direction = Direction.Forward;

	public void PlayReverse() => direction = Direction.Reverse;

	void Update()
	{
		factor = Math.Clamp(factor + (int)direction * Time.unscaledDeltaTime / duration, 0, 1);
	}
}
