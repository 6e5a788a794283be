using UnityEngine;

// The start, doing the host's part: builds the scene, runs frames, delivers collisions, prints the jobs.
public class Scene {

	public static Transform ground;

	public static GameObject Make(string name, Transform parent, float x) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, 0, 0);
		return go;
	}

	public static T Part<T>(Transform parent) where T : Component, new() {
		return Make(typeof(T).Name, parent, 0).AddComponent<T>();
	}

	static GameObject Blinking(string name, Transform parent) {
		GameObject go = Make(name, parent, 0);
		go.AddComponent<tk2dSprite>();
		go.AddComponent<AnimationBlinking>();
		return go;
	}

	public static void Touch(BaseItem item, Transform other) {
		item.OnCollisionEnter(new Collision(other));
	}

	public static void Run(float seconds) {
		for(int i = 0; i < System.Math.Round(seconds / Time.deltaTime); i++) {
			MonoBehaviour.Frame();
		}
	}

	public static Player Build() {
		foreach(GameObject go in GameObject.all.ToArray()) {
			Object.Destroy(go);
		}
		SaveManager.MyProfile = new Profile();
		Part<CharacterManager>(null);
		Part<FacebookManager>(null);
		AudioManager audio = Part<AudioManager>(null);
		audio.effectSource = audio.gameObject.AddComponent<AudioSource>();
		audio.effectClips = new AudioClip[] { new AudioClip { name = "OPEN_JAIL" }, new AudioClip { name = "ITEM" } };
		HUDManager hud = Part<HUDManager>(null);
		hud.lbWeaponLevel = new UILabel[3];
		for(int i = 0; i < 3; i++) {
			hud.lbWeaponLevel[i] = Blinking("Slot", null).AddComponent<UILabel>();
			Resources.assets["Weapon/" + (WeaponType)i] = Part<WeaponBase>(null).gameObject;
		}
		ground = Make("MeshPiece", null, 0).transform;
		Player player = Part<Player>(null);
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<Rigidbody>();
		player.handTransform = player.transform;
		player.MaxHP = player.CurrentHp = 100;
		Part<GameManager>(null).gameCamera = Part<Camera>(player.transform);
		CharacterManager.Instance.player = player;
		MonoBehaviour.Frame();
		return player;
	}

	public static T Item<T>() where T : BaseItem, new() {
		GameObject go = Make("Item", null, 0);
		go.AddComponent<Rigidbody>().drag = 5;
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dSprite>();
		go.AddComponent<TweenAlphaTk2d>().enabled = false;
		GameObject chute = Make("Parachute", go.transform, 0);
		chute.AddComponent<tk2dSprite>();
		chute.AddComponent<TweenAlphaTk2d>().enabled = false;
		chute.AddComponent<TweenPosition>().enabled = false;
		chute.AddComponent<TweenScale>().enabled = false;
		T item = go.AddComponent<T>();
		item.Init(null);
		return item;
	}

	public static BaseEnemy Enemy(float x, float hp) {
		BaseEnemy enemy = Make("Enemy", null, x).AddComponent<BaseEnemy>();
		enemy.CurrentHp = hp;
		enemy.ForceFollowPlayer = true;
		return enemy;
	}

	public static Hostage Caged(float x) {
		Hostage hostage = Make("Hostage", null, x).AddComponent<Hostage>();
		hostage.gameObject.AddComponent<Rigidbody>();
		hostage.gameObject.AddComponent<tk2dSpriteAnimator>().clips = new tk2dSpriteAnimationClip[] {
			new tk2dSpriteAnimationClip { name = "Idle" },
			new tk2dSpriteAnimationClip { name = "Run" },
			new tk2dSpriteAnimationClip { name = "Hit", length = 0.3f } };
		hostage.info = Make("info", null, x);
		Blinking("Arrow", hostage.info.transform);
		hostage.lbName = Part<UILabel>(hostage.info.transform);
		hostage.lbScore = Part<UILabel>(hostage.info.transform);
		hostage.hpBarContent = Part<tk2dClippedSprite>(hostage.transform);
		hostage.hpBar = hostage.hpBarContent.transform;
		hostage.hpBar.gameObject.SetActive(false);
		hostage.handTransform = hostage.transform;
		hostage.orgWeapon = Make("orgWeapon", hostage.transform, 0).transform;
		return hostage;
	}

	public static Hostage Rescued(float x) {
		Hostage hostage = Caged(x);
		Run(0.02f);
		hostage.Rescue();
		return hostage;
	}

	public static void MovePlayer(float x, ActionType action) {
		CharacterManager.Instance.player.transform.position = new Vector3(x, 0, 0);
		CharacterManager.Instance.player.CurrentActionType = action;
	}

	// Fills a ranking row and reads back what it shows.
	public static string Row() {
		MyRanking row = Part<MyRanking>(null);
		row.lbNumber = Part<UILabel>(null);
		row.lbName = Part<UILabel>(null);
		row.lbScore = Part<UILabel>(null);
		row.avatar = Part<UITexture>(null);
		row.InitData(3, new PlayerWithScore { user = new PlayerWithScore.User { id = "7", name = "Alice" }, score = 1200 });
		return row.lbNumber.text + " " + row.lbName.text + " " + row.lbScore.text + " " + row.avatar.mainTexture.width + " x " + row.avatar.mainTexture.height;
	}

	static void Say(string line) {
		System.Console.WriteLine(line);
	}

	public static void Main() {
		Player player = Build();
		player.CurrentHp = 30;
		HpItem hp = Item<HpItem>();
		Touch(hp, ground);
		Say("HP item landed, chute tweens on: " + hp.Parachute.GetComponent<TweenScale>().enabled);
		Run(1.1f);
		Touch(hp, player.transform);
		Say("Touched, chute deleted: " + (hp.Parachute == null) + "; player HP 30 -> " + player.CurrentHp + ", " + hp.GetComponent<tk2dSprite>().spriteName);
		Run(0.5f);
		Say("Item rose to y " + hp.transform.position.y + ", destroyed: " + (hp == null));
		for(int i = 0; i < 2; i++) {
			Touch(Item<LevelUpItem>(), player.transform);
			for(int slot = 0; slot < 3; slot++) {
				Say("Level up: slot " + slot + " Lv " + ((WeaponBase)player.WeaponList[slot]).Data.level + ", HUD " + HUDManager.Instance.lbWeaponLevel[slot].text);
			}
			Say("Saved levels " + string.Join(",", SaveManager.Load().Levels) + (i == 0 ? "; all to max:" : ""));
			SaveManager.MyProfile.Levels = new int[] { 5, 5, 5 };
			SaveManager.Save();
		}
		player.CurrentHp = 50;
		BaseEnemy enemy = Enemy(12, 30);
		Hostage hostage = Rescued(3);
		Run(0.02f);
		Say("Rescue: player HP 50 -> " + player.CurrentHp + ", labels shown: " + hostage.lbName.gameObject.activeSelf + ", " + hostage.CurrentWeapon.Type + "; enemy HP 30 -> " + enemy.CurrentHp);
		Run(3f);
		Say("Enemy killed: " + (enemy == null) + "; hostage " + hostage.CurrentActionType + " at x " + hostage.transform.position.x);
		MovePlayer(10, ActionType.RUN_FORWARD);
		Run(0.02f);
		Say("The player runs, hostage: " + hostage.CurrentActionType);
		hostage.GetShootAtContact(5, Vector3.zero);
		Say("Hostage shot: " + hostage.CurrentAnimator.CurrentClip.name + ", bar x " + hostage.hpBarContent.ClipRect.x);
		Rescued(10);
		Hostage third = Rescued(10);
		third.GetShootAtContact(20, Vector3.zero);
		Say("Third rescue sent the weakest home: " + hostage.IsWeak + "; at 0 HP sent home: " + third.IsWeak);
		Run(2f);
		Hostage own = Caged(10);
		own.IsMe = true;
		Run(0.02f);
		own.Rescue();
		Run(0.5f);
		Say("30 units behind, destroyed: " + (hostage == null) + "; own hostage ran to x " + own.transform.position.x + ", armed: " + (own.CurrentWeapon != null));
		Say("Ranking row: " + Row());
	}
}
