/*
 * Item that drops under a parachute and is picked up by the player. Init caches the parachute
 * child and its tweens, and must run before any collision because OnCollisionEnter uses them.
 * Landing on MeshPiece starts the parachute's fade, scale and move tweens, and the end of the
 * scale tween calls DeleteParachute. Touching the player attaches the item to it, and subclasses
 * then run GetItemEffect to lift, fade and destroy it.
 */
using UnityEngine;
using System.Collections;

public class BaseItem : MonoBehaviour {

	private GameObject parachute;
	private TweenAlphaTk2d tweenAlphaEffect;
	private TweenAlphaTk2d tweenAlphaParachute;
	private TweenScale tweenScaleParachute;
	private TweenPosition tweenPositionParachute;
	
	public GameObject Parachute {
		get {
			return parachute;
		}
		set {
			parachute = value;
		}
	}

	public virtual void Init(Transform parent) {
		this.parachute = Utilizer.FindChildByName(transform, "Parachute").gameObject;
		tweenAlphaParachute = parachute.GetComponent<TweenAlphaTk2d>();
		tweenScaleParachute = parachute.GetComponent<TweenScale>();
		tweenPositionParachute = parachute.GetComponent<TweenPosition>();
		tweenAlphaEffect = GetComponent<TweenAlphaTk2d>();
		// The callback is bound by method name, so renaming DeleteParachute stops the parachute
		// from being removed after its scale tween ends.
		tweenScaleParachute.onFinished.Add(new EventDelegate(this, "DeleteParachute"));
	}

	public virtual void GetShoot() {

	}

	public virtual IEnumerator GetItemEffect () {
		transform.GetComponent<BoxCollider>().enabled = false;
		transform.localEulerAngles = Vector2.zero;
		// Freezing every axis and turning off gravity lets iTween move the item without physics
		// pulling against it.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY
			| RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		rigidbody.useGravity = false;
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + 7, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		tweenAlphaEffect.enabled = true;
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}

	public virtual void OnCollisionEnter(Collision coll) {
		if(coll.transform.name.Equals("MeshPiece")) {
			// Nonzero drag marks the first landing, and zeroing it makes later MeshPiece hits skip
			// the tween start.
			if(rigidbody.drag != 0) {
				rigidbody.drag = 0;
				if(parachute != null && !tweenScaleParachute.enabled) {
					tweenAlphaParachute.enabled = true;
					tweenScaleParachute.enabled = true;
					tweenPositionParachute.enabled = true;
				}
			}
		} else if(coll.transform.tag.Equals("Player")) {
			Destroy(Parachute);
			transform.parent = coll.transform;
			transform.position = coll.transform.position;
		}
	}

	public void DeleteParachute() {
		if(parachute != null) {
			Destroy(parachute);
			parachute = null;
		}
	}
}
