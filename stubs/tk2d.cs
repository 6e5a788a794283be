// Stand-in for 2D Toolkit.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public string spriteName;
	public Color color = new Color { a = 1 };

	public void SetSprite(string name) {
		spriteName = name;
	}
}

public class tk2dClippedSprite : MonoBehaviour {
	public Rect ClipRect;
}

public class tk2dSpriteAnimationClip {
	public string name;
	public float length;
}

// A clip with a length does not loop: it ends after it and calls AnimationCompleted.
public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip[] clips;
	public tk2dSpriteAnimationClip CurrentClip;
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float clipTime;

	public void Play(string name) {
		foreach(tk2dSpriteAnimationClip clip in clips) {
			if(clip.name == name) CurrentClip = clip;
		}
		clipTime = 0f;
	}

	void Update() {
		if(CurrentClip == null || CurrentClip.length == 0) return;
		clipTime += Time.deltaTime;
		if(clipTime >= CurrentClip.length && clipTime - Time.deltaTime < CurrentClip.length && AnimationCompleted != null) {
			AnimationCompleted(this, CurrentClip);
		}
	}
}
