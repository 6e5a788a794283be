/*
 * Rescued-hostage character that follows the player, shoots nearby enemies and can be sent back
 * off screen. Start reads the player and the enemy list from CharacterManager, and Rescue frees
 * it, arms it and registers it with that manager. While free, Update runs it left through GoHome
 * if it is the IsMe hostage or has been made weak. Otherwise it runs FindEnemy and Attack every
 * frame, then Idle or Move by CurrentActionType. Reaching zero HP calls ForceGoHome instead of
 * dying.
 */
using UnityEngine;

public class Hostage : CharacterEntity {

	public Transform orgWeapon;
	public Transform handTransform;
	public GameObject info;
	public UILabel lbName;
	public UILabel lbScore;
	public tk2dClippedSprite hpBarContent;
	public Transform hpBar;

	private Transform playerTransform;
	private Vector3 targetPosition;
	private CharacterEntity targetEnemy;
	private BetterList<BaseEnemy> listEnemies;
	private float timeToNextShoot = 0f;
	private float elapsedTimeToNextShoot = 0f;
	private bool isFreedom = false;
	private bool isMe = false;
	private bool isWeak = false;

	public bool IsMe {
		get {
			return isMe;
		}
		set {
			isMe = value;
		}
	}

	public bool IsWeak {
		get {
			return isWeak;
		}
	}

	// Use this for initialization
	void Start () {
		base.Init (null);
		playerTransform = CharacterManager.Instance.player.transform;
		// Velocity is Speed times the fixed step, so with a 0.02 s fixed step this gives 21 units
		// per second.
		Speed = 1050f;
		this.CurrentCharacterType = CharacterType.HOSTAGE;
		listEnemies = CharacterManager.Instance.ListEnemies;
		isFreedom = false;
		CurrentHp = MaxHP = 20f;
		IsInited = true;
	}
	
	// Update is called once per frame
	void Update () {
		base.DoUpdate();
		// A hostage more than 30 units behind the player on x is removed from the manager and
		// destroyed.
		if(transform.position.x < playerTransform.position.x - 30) {
			CharacterManager.Instance.DeleteHostage(this);
			Destroy(gameObject);
		}
		if(isFreedom) {
			if(isMe || isWeak) {
				GoHome ();	
			} else {
				FindEnemy();
				Attack ();
				switch (CurrentActionType) {
				case ActionType.IDLE:
					Idle ();
					break;
				case ActionType.RUN_FORWARD:
					Move ();
					break;
				default:
					break;	
				}
			}
		}
	}

	void Move() {
		if(Vector3.Distance(this.transform.position, targetPosition) > 0.5f) {
			// A screen x of 0 or less means the hostage has dropped off the left edge, so it picks
			// a new target 5 to 20 units ahead of the player and is nudged 1 unit right.
			if(GameManager.Instance.gameCamera.WorldToScreenPoint(this.transform.position).x <= 0) {
				CurrentActionType = ActionType.RUN_FORWARD;
				targetPosition = new Vector3(playerTransform.position.x + Random.Range(5f, 20f), playerTransform.position.y, playerTransform.position.z);
				transform.position += new Vector3(1, 0, 0);
			}
			// The 0.5 dead zone on each side stops it flipping back and forth around the target,
			// and inside that zone the hostage goes idle.
			if(this.transform.position.x > targetPosition.x + 0.5f) {
				this.transform.localEulerAngles = new Vector3(0, 180, 0);
				MyRigidbody.velocity = Vector3.left * Time.fixedDeltaTime * Speed + Vector3.up * MyRigidbody.velocity.y;
			} else if(this.transform.position.x < targetPosition.x - 0.5f) {
				this.transform.localEulerAngles = new Vector3(0, 0, 0);
				MyRigidbody.velocity = Vector3.right * Time.fixedDeltaTime * Speed + Vector3.up * MyRigidbody.velocity.y;
			} else {
				CurrentActionType = ActionType.IDLE;
			}
		} else {
			CurrentActionType = ActionType.IDLE;
		}
	}

	void Idle() {
		// Only player movement wakes an idle hostage, sending it toward a point within 15 units on
		// either side of the player.
		if(CharacterManager.Instance.player.CurrentActionType == ActionType.RUN_BACK ||
		   CharacterManager.Instance.player.CurrentActionType == ActionType.RUN_FORWARD ||
		   CharacterManager.Instance.player.CurrentActionType == ActionType.RUSH) {
			targetPosition = new Vector3(playerTransform.position.x + Random.Range(-15f, 15f), playerTransform.position.y, playerTransform.position.z);
			CurrentActionType = ActionType.RUN_FORWARD;
		} 
	}

	public override void Attack ()
	{
		base.Attack ();
		if(targetEnemy != null) {
			// timeToNextShoot starts at 0, so the first shot fires at once, and after that 2
			// seconds of deltaTime must pass between shots.
			if(elapsedTimeToNextShoot >= timeToNextShoot) {
				elapsedTimeToNextShoot = 0;
				if(transform.position.x > targetEnemy.transform.position.x) {
					this.transform.localEulerAngles = new Vector3(0, 180, 0);
				} else {
					this.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				CurrentWeapon.CreateBullet(targetEnemy.transform.position);
				timeToNextShoot = 2;
			} else {
				elapsedTimeToNextShoot += Time.deltaTime;
			}
		}
	}

	void FindEnemy() {
		// Entry 0 is the default pick, and it is replaced only by a later enemy flagged
		// ForceFollowPlayer that is closer than the current pick. With an empty list, index stays
		// 0, the size check fails and no target is set.
		if(targetEnemy == null) {
			int index = 0;
			for(int i=0;i<listEnemies.size-1;i++) {
				if(listEnemies[i+1].ForceFollowPlayer && Vector3.Distance(transform.position, listEnemies[index].transform.position) > Vector2.Distance(transform.position, listEnemies[i+1].transform.position)) {
					index = i + 1;
				}
			}
			if(index < listEnemies.size) {
				targetEnemy = listEnemies[index];
			}
		}
	}

	public void Rescue() {
		AudioManager.Instance.PlayEffectSound(SoundEffectType.OPEN_JAIL);
		// With exactly two hostages already listed, the one with the lowest HP is sent home before
		// this one is added, and on equal HP the first listed one goes.
		if(CharacterManager.Instance.ListHostage.size == 2) {
			CharacterEntity temp = CharacterManager.Instance.ListHostage[0];
			foreach(CharacterEntity h in CharacterManager.Instance.ListHostage) {
				if(h.CurrentHp < temp.CurrentHp) {
					temp = h;
				}
			}
			(temp as Hostage).ForceGoHome();
		}
		isFreedom = true;
		RewardForPlayer();
		if(!IsMe) {
			info.transform.parent = this.transform;
			info.transform.position = new Vector3(info.transform.position.x, transform.position.y + 8, info.transform.position.z);
		}
		CurrentActionType = ActionType.RUN_FORWARD;
		gameObject.layer = playerTransform.gameObject.layer;
		Transform arrow = Utilizer.FindChildByName(info.transform, "Arrow");
		arrow.Rotate(new Vector3(0, 0, -90));
		arrow.localPosition = new Vector3(0, -50, arrow.localPosition.z);
		arrow.GetComponent<AnimationBlinking>().Play();
		lbName.gameObject.SetActive(false);
		lbScore.gameObject.SetActive(false);
		if(!isMe) {
			InitWeapon();
			targetPosition = new Vector3(playerTransform.position.x + Random.Range(5f, 20f), playerTransform.position.y, playerTransform.position.z);
		} else {
			transform.localEulerAngles = new Vector3 (0, 180, 0);
			CurrentAnimator.Play("Run");
		}
		CharacterManager.Instance.AddHostage(this);
	}

	public override void GetShootAtContact (float damage, Vector3 contactPoint)
	{
		// Jailed hostages, the player's own hostage and weak ones ignore damage.
		if(!isFreedom || isMe || isWeak) return;
		base.GetShootAtContact (damage, contactPoint);
		// Moving or idle states are cut short by the Hit animation, and HitCompleteDelegate then
		// clears the callback and returns to Idle.
		if(CurrentActionType == ActionType.IDLE || CurrentActionType == ActionType.WAITING ||
		   CurrentActionType == ActionType.RUSH || CurrentActionType == ActionType.RUN_FORWARD ||
		   CurrentActionType == ActionType.RUN_BACK) {
			CurrentActionType = ActionType.IDLE;
			CurrentAnimator.Play("Hit");
			CurrentAnimator.AnimationCompleted = HitCompleteDelegate;
		}
		CurrentHp -= damage;
		if(CurrentHp <= 0) {
			ForceGoHome();
			return;
		}
		hpBar.gameObject.SetActive(true);
		// The clip rect's x is the lost fraction as a negative offset, so at 15 of 20 HP it is
		// 15/20 - 1 = -0.25.
		hpBarContent.ClipRect = new Rect(CurrentHp/MaxHP - 1, 0, 1, 1);
	}

	public override ActionType CurrentActionType {
		get {
			return base.CurrentActionType;
		}
		set {
			// Animations restart only on a real change, so setting the same state every frame does
			// not replay the clip. Any state other than RUN_FORWARD shows Idle.
			if(base.CurrentActionType != value) {
				base.CurrentActionType = value;
				switch (base.CurrentActionType) {
				case ActionType.RUN_FORWARD:
					CurrentAnimator.Play("Run");
					break;
				case ActionType.IDLE:
					CurrentAnimator.Play("Idle");
					break;
				default:
					CurrentAnimator.Play("Idle");
					break;
				}
			}
		}
	}

	private void InitWeapon() {
		orgWeapon.gameObject.SetActive(false);
		GameObject temp = null;
		//PISTOL, SHOTGUN, MACHINEGUN
		int rand = Random.Range(0, 100);
		if(rand <= 90) {
			temp = Instantiate(MyPrefabManager.GetObjectPrefabPath("Weapon/PISTOL")) as GameObject;
			CurrentWeapon = temp.GetComponent<WeaponBase>();
			temp.transform.parent = handTransform;
			temp.transform.localPosition = Vector3.zero;
			CurrentWeapon.Init(this, WeaponType.PISTOL);
		} else if(rand <= 95 && rand > 90) {
			temp = Instantiate(MyPrefabManager.GetObjectPrefabPath("Weapon/MACHINEGUN")) as GameObject;
			CurrentWeapon = temp.GetComponent<WeaponBase>();
			temp.transform.parent = handTransform;
			temp.transform.localPosition = Vector3.zero;
			CurrentWeapon.Init(this, WeaponType.MACHINEGUN);
		} else {
			temp = Instantiate(MyPrefabManager.GetObjectPrefabPath("Weapon/SHOTGUN")) as GameObject;
			CurrentWeapon = temp.GetComponent<WeaponBase>();
			temp.transform.parent = handTransform;
			temp.transform.localPosition = Vector3.zero;
			CurrentWeapon.Init(this, WeaponType.SHOTGUN);
		}
		temp.transform.parent = handTransform;
		temp.transform.localPosition = Vector3.zero;
		CurrentWeapon.ChangeWeapon();
	}

	void RewardForPlayer() {
		CharacterManager.Instance.player.RecoveryHp(20);
	}

	void GoHome() {
		MyRigidbody.velocity = Vector3.left * Time.fixedDeltaTime * Speed + Vector3.up * MyRigidbody.velocity.y;
	}

	void HitCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		CurrentAnimator.AnimationCompleted = null;
		CurrentAnimator.Play("Idle");
	}

	void ForceGoHome() {
		// isWeak makes Update call GoHome every frame and makes GetShootAtContact ignore further
		// hits, and the hostage turns to face left and shows its original weapon again.
		isWeak = true;
		CharacterManager.Instance.DeleteHostage(this);
		CurrentActionType = ActionType.RUN_FORWARD;
		if(CurrentWeapon != null) {
			Destroy(CurrentWeapon.gameObject);
		}
		orgWeapon.gameObject.SetActive(true);
		transform.localEulerAngles = new Vector3(0, 180, 0);
		CurrentAnimator.Play("Run");
		hpBar.gameObject.SetActive(false);
	}
}
