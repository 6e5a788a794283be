using UnityEngine;

public class MyPrefabManager {

	public static Object GetObjectPrefabPath(string path) {
		return Resources.Load(path);
	}
}
