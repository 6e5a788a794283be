public enum WeaponType {
	PISTOL, SHOTGUN, MACHINEGUN
}
