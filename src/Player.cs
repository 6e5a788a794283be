using UnityEngine;
using System.Collections;

public class Player : CharacterEntity {

	public Transform handTransform;
	// A weapon per profile slot; null for an empty one.
	public ArrayList WeaponList = new ArrayList();

	void Start() {
		base.Init(null);
		foreach(int type in SaveManager.MyProfile.ListActiveWeapon) {
			WeaponBase weapon = null;
			if(type > -1) {
				GameObject temp = Instantiate(MyPrefabManager.GetObjectPrefabPath("Weapon/" + (WeaponType)type)) as GameObject;
				temp.transform.parent = handTransform;
				weapon = temp.GetComponent<WeaponBase>();
				weapon.Init(this, (WeaponType)type);
			}
			WeaponList.Add(weapon);
		}
		IsInited = true;
	}

	public void RecoveryHp(float hp) {
		CurrentHp = System.Math.Min(CurrentHp + hp, MaxHP);
	}
}
