using UnityEngine;
using System.Collections;

public class AnimationBlinking : MonoBehaviour {

	public void Play() {
		StartCoroutine(Blink());
	}

	IEnumerator Blink() {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		while(true) {
			sprite.enabled = !sprite.enabled;
			yield return new WaitForSeconds(0.2f);
		}
	}
}
