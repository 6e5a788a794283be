public enum CharacterType {
	HOSTAGE
}
