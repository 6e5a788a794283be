public class WeaponData {
	public int level;
	public float damage;
}
