using UnityEngine;

public class CharacterManager : MonoBehaviour {

	public static CharacterManager Instance;
	public Player player;
	public BetterList<BaseEnemy> ListEnemies = new BetterList<BaseEnemy>();
	public BetterList<CharacterEntity> ListHostage = new BetterList<CharacterEntity>();

	void Awake() {
		Instance = this;
	}

	public void AddHostage(CharacterEntity hostage) {
		ListHostage.Add(hostage);
	}

	public void DeleteHostage(CharacterEntity hostage) {
		ListHostage.Remove(hostage);
	}
}
