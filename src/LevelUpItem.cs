/*
 * Weapon level-up pickup that, on touching the player, raises the level of one random active
 * weapon type below LevelMax, reloads that weapon's data and plays the HUD effect.
 */
using UnityEngine;
using System.Collections;

public class LevelUpItem : BaseItem {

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
		base.OnCollisionEnter (coll);
		if(coll.transform.tag.Equals("Player")) {
			AudioManager.Instance.PlayEffectSound(SoundEffectType.ITEM);
			avatar.SetSprite("pu_lvup");
			StartCoroutine(LevelUpCurrentWeapon());
		}
	}

	private IEnumerator LevelUpCurrentWeapon() {
		StartCoroutine(GetItemEffect());
		int[] listActivedWeapon = SaveManager.MyProfile.ListActiveWeapon;
		ArrayList totalActive = new ArrayList();
		for(int i=0;i<listActivedWeapon.Length;i++) {
			// Slots holding -1 are empty and weapons already at LevelMax are left out, so with
			// nothing eligible the pickup only plays its removal effect.
			if(listActivedWeapon[i] > -1 && SaveManager.MyProfile.GetLevel((WeaponType)listActivedWeapon[i]) < WeaponDataTemp.LevelMax) {
				totalActive.Add(listActivedWeapon[i]);
			}
		}
		if(totalActive.Count > 0) {
			// The chosen type's slot picks from the player's WeaponList and the HUD effect.
			int weaponLUIndex = Random.Range(0, totalActive.Count);
			Debug.Log(weaponLUIndex);
			int weaponTypeSelected = (int)totalActive[weaponLUIndex];
			// The random index points into totalActive, so it is mapped back to the slot in
			// ListActiveWeapon. With slots {2, -1, 5} and type 2 at its max, totalActive is {5}
			// and the slot becomes 2.
			weaponLUIndex = System.Array.IndexOf(listActivedWeapon, weaponTypeSelected);
			WeaponType weaponType = (WeaponType)weaponTypeSelected;
			int newLevel = SaveManager.MyProfile.GetLevel(weaponType) + 1;
			SaveManager.MyProfile.SetLevel(newLevel, weaponType);
			WeaponBase weapon = CharacterManager.Instance.player.WeaponList[weaponLUIndex] as WeaponBase;
			weapon.InitData(WeaponDataTemp.GetWeaponData(weaponType));
			HUDManager.Instance.PlayLevelUpWeaponEffect(weaponLUIndex, weapon);
		}
		yield return null;
	}
	
	public override IEnumerator GetItemEffect ()
	{
		StartCoroutine(base.GetItemEffect());
		yield return null;
	}
}
