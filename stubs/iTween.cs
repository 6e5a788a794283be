// Stand-in for iTween: MoveTo along y, local or world, linearly over the given time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	float fromY, toY, time, elapsed;
	bool isLocal;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for(int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.isLocal = Equals(args["islocal"], true);
		tween.fromY = tween.isLocal ? target.transform.localPosition.y : target.transform.position.y;
		tween.toY = (float)args["y"];
		tween.time = (float)args["time"];
	}

	void Update() {
		elapsed += Time.deltaTime;
		float y = fromY + (toY - fromY) * System.Math.Min(1f, elapsed / time);
		Vector3 p = isLocal ? transform.localPosition : transform.position;
		p.y = y;
		if(isLocal) transform.localPosition = p; else transform.position = p;
		if(elapsed >= time) Destroy(this);
	}
}
