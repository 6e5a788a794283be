using UnityEngine;

public class WeaponBase : MonoBehaviour {

	public CharacterEntity Owner;
	public WeaponType Type;
	public WeaponData Data;

	public void Init(CharacterEntity owner, WeaponType type) {
		Owner = owner;
		Type = type;
		InitData(WeaponDataTemp.GetWeaponData(type));
	}

	public void InitData(WeaponData data) {
		Data = data;
	}

	public void ChangeWeapon() {
		Owner.CurrentWeapon = this;
		gameObject.SetActive(true);
	}

	// The bullet hits the enemy standing at the target.
	public void CreateBullet(Vector3 target) {
		foreach(BaseEnemy enemy in CharacterManager.Instance.ListEnemies) {
			if(Vector3.Distance(enemy.transform.position, target) < 1f) {
				enemy.GetShootAtContact(Data.damage, target);
				return;
			}
		}
	}
}
