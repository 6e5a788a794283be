public enum ActionType {
	IDLE, RUN_FORWARD, RUN_BACK, RUSH, WAITING, DIED
}
