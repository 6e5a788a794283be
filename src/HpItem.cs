/*
 * Health pickup that plays a sound when it touches a living player, swaps its sprite and restores
 * a random amount of HP, then runs the shared lift-and-fade removal.
 */
using UnityEngine;
using System.Collections;

public class HpItem : BaseItem {

	private tk2dSprite avatar;

	public override void Init (Transform parent)
	{
		base.Init (parent);
		this.avatar = GetComponent<tk2dSprite>();
		this.rigidbody.useGravity = true;
	}

	public override void GetShoot() {
		base.GetShoot ();
	}

	public override void OnCollisionEnter (Collision coll)
	{
		// The base handler runs first, so the item is already parented to the player before the
		// alive check.
		base.OnCollisionEnter (coll);
		if(coll.transform.tag.Equals("Player")) {
			if(CharacterManager.Instance.player.CurrentActionType == ActionType.DIED || CharacterManager.Instance.player.CurrentHp <= 0) {
				return;
			}
			AudioManager.Instance.PlayEffectSound(SoundEffectType.ITEM);
			avatar.SetSprite("pu_hp");
			StartCoroutine(RecoveryHpForPlayer());
		}
	}

	private IEnumerator RecoveryHpForPlayer() {
		if(CharacterManager.Instance.player.CurrentActionType == ActionType.DIED || CharacterManager.Instance.player.CurrentHp <= 0) {
			yield return null;
		} else {
			StartCoroutine(GetItemEffect());
			// Range(0, 10) gives 0 to 9: 0 to 5 restore 25 (6 in 10), 6 to 8 restore 50 (3 in 10)
			// and 9 restores 100.
			int random = Random.Range(0, 10);
			if(random <= 5) {
				CharacterManager.Instance.player.RecoveryHp(25);
			} else if(random > 5 && random <= 8) {
				CharacterManager.Instance.player.RecoveryHp(50);
			} else {
				CharacterManager.Instance.player.RecoveryHp(100);
			}
			yield return null;
		}
	}

	public override IEnumerator GetItemEffect ()
	{
		StartCoroutine(base.GetItemEffect());
		yield return null;
	}
}
