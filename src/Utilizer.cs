using UnityEngine;

public class Utilizer {

	public static Transform FindChildByName(Transform parent, string name) {
		foreach(Transform child in parent.children) {
			Transform found = child.name == name ? child : FindChildByName(child, name);
			if(found != null) {
				return found;
			}
		}
		return null;
	}
}
