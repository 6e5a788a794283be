public enum SoundEffectType {
	OPEN_JAIL, ITEM
}
