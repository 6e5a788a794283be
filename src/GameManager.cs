using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public Camera gameCamera;

	void Awake() {
		Instance = this;
	}
}
