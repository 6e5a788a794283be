public class WeaponDataTemp {

	public static int LevelMax = 5;
	public static float[] BaseDamage = { 5f, 8f, 3f };

	public static WeaponData GetWeaponData(WeaponType type) {
		WeaponData data = new WeaponData();
		data.level = SaveManager.MyProfile.GetLevel(type);
		data.damage = BaseDamage[(int)type] * data.level;
		return data;
	}
}
