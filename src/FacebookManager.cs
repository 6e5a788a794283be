using UnityEngine;

public class FacebookManager : MonoBehaviour {

	public static FacebookManager Instance;

	void Awake() {
		Instance = this;
	}

	public void GetAvartarById(string id, UITexture texture, int width, int height) {
		FB.API("/" + id + "/picture?width=" + width + "&height=" + height, delegate(FBResult result) {
			texture.mainTexture = result.Texture;
		});
	}
}
