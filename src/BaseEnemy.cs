using UnityEngine;

public class BaseEnemy : CharacterEntity {

	public bool ForceFollowPlayer;

	void Start() {
		base.Init(null);
		CharacterManager.Instance.ListEnemies.Add(this);
		IsInited = true;
	}

	public override void GetShootAtContact(float damage, Vector3 contactPoint) {
		CurrentHp -= damage;
		if(CurrentHp <= 0) {
			CharacterManager.Instance.ListEnemies.Remove(this);
			Destroy(gameObject);
		}
	}
}
