using UnityEngine;

public class TweenAlphaTk2d : UITweener {

	public float from = 1f;
	public float to = 0f;

	protected override void OnUpdate(float factor) {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		Color color = sprite.color;
		color.a = from + (to - from) * factor;
		sprite.color = color;
	}
}
