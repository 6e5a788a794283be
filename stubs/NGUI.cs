// Stand-in for NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITexture : MonoBehaviour {
	public Texture2D mainTexture;
}

// Runs while enabled, then disables itself and executes onFinished.
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float elapsed;

	void Update() {
		elapsed += Time.deltaTime;
		OnUpdate(System.Math.Min(1f, elapsed / duration));
		if(elapsed >= duration) {
			elapsed = 0f;
			enabled = false;
			foreach(EventDelegate d in onFinished) d.Execute();
		}
	}

	protected virtual void OnUpdate(float factor) {
	}
}

public class TweenScale : UITweener {
}

public class TweenPosition : UITweener {
}

public class EventDelegate {
	MonoBehaviour target;
	string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute() {
		target.GetType().GetMethod(methodName).Invoke(target, null);
	}
}

public class BetterList<T> : List<T> {
	public int size {
		get { return Count; }
	}
}
