using UnityEngine;

public class CharacterEntity : MonoBehaviour {

	public float Speed;
	public CharacterType CurrentCharacterType;
	public bool IsInited;
	public float CurrentHp;
	public float MaxHP;
	public WeaponBase CurrentWeapon;
	public Rigidbody MyRigidbody;
	public tk2dSpriteAnimator CurrentAnimator;
	public virtual ActionType CurrentActionType { get; set; }

	public void Init(Transform parent) {
		MyRigidbody = rigidbody;
		CurrentAnimator = GetComponent<tk2dSpriteAnimator>();
	}

	public virtual void Attack() {
	}

	public virtual void GetShootAtContact(float damage, Vector3 contactPoint) {
	}

	public void DoUpdate() {
		if(!IsInited) {
			return;
		}
		if(CurrentActionType == ActionType.IDLE) {
			MyRigidbody.velocity = Vector3.up * MyRigidbody.velocity.y;
		}
	}
}
