using UnityEngine;

public class HUDManager : MonoBehaviour {

	public static HUDManager Instance;
	// A level label per weapon slot, with an AnimationBlinking.
	public UILabel[] lbWeaponLevel;

	void Awake() {
		Instance = this;
	}

	public void PlayLevelUpWeaponEffect(int slot, WeaponBase weapon) {
		lbWeaponLevel[slot].text = "Lv " + weapon.Data.level;
		lbWeaponLevel[slot].GetComponent<AnimationBlinking>().Play();
	}
}
