// A weapon type per active slot (-1 for empty) and a level per weapon type.
public class Profile {

	public int[] ListActiveWeapon = { 0, 1, 2 };
	public int[] Levels = { 1, 1, 1 };

	public int GetLevel(WeaponType type) {
		return Levels[(int)type];
	}

	public void SetLevel(int level, WeaponType type) {
		Levels[(int)type] = level;
		SaveManager.Save();
	}
}
