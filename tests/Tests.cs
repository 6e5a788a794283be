using UnityEngine;
using Xunit;

public class Roll : System.Random {
	int value;
	public Roll(int value) {
		this.value = value;
	}
	public override int Next(int min, int max) {
		return value;
	}
}

public class JobTests : Scene {

	[Fact]
	public void ChuteTweensStartOnceOnLandingAndTheScaleEndDeletesTheChute() {
		Build();
		HpItem item = Item<HpItem>();
		TweenAlphaTk2d fade = item.Parachute.GetComponent<TweenAlphaTk2d>();
		fade.duration = 0.5f;
		Touch(item, ground);
		Assert.True(fade.enabled && item.Parachute.GetComponent<TweenScale>().enabled);
		Run(0.6f);
		Touch(item, ground);
		Assert.False(fade.enabled);
		Run(0.5f);
		Assert.True(item.Parachute == null);
	}

	[Fact]
	public void PlayerTakesTheItemWhichRisesSevenAndIsDestroyedAfterHalfASecond() {
		Player player = Build();
		HpItem item = Item<HpItem>();
		GameObject chute = item.Parachute;
		Touch(item, player.transform);
		Assert.True(chute == null && item.transform.parent == player.transform);
		Run(0.48f);
		Assert.False(item == null);
		Run(0.04f);
		Assert.True(item == null);
		Assert.Equal(7f, item.transform.localPosition.y, 2);
	}

	[Theory]
	[InlineData(0, 35)]
	[InlineData(6, 60)]
	[InlineData(9, 100)]
	public void HpItemHealsByItsRollUpToMaxHp(int roll, float hp) {
		Player player = Build();
		player.CurrentHp = 10;
		Random.source = new Roll(roll);
		HpItem item = Item<HpItem>();
		Touch(item, player.transform);
		Assert.Equal(hp, player.CurrentHp);
		Assert.Equal("ITEM pu_hp", AudioManager.Instance.effectSource.clip.name + " " + item.GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void DeadPlayerGetsNothingFromTheHpItem() {
		Player player = Build();
		player.CurrentActionType = ActionType.DIED;
		HpItem item = Item<HpItem>();
		Touch(item, player.transform);
		Assert.Null(AudioManager.Instance.effectSource.clip);
	}

	static Player PickLevelUp(int roll) {
		Random.source = new Roll(roll);
		Touch(Item<LevelUpItem>(), CharacterManager.Instance.player.transform);
		return CharacterManager.Instance.player;
	}

	[Fact]
	public void LevelUpRaisesOneWeaponsSavedLevelItsDataAndItsHudSlot() {
		Build();
		WeaponBase shotgun = (WeaponBase)PickLevelUp(1).WeaponList[1];
		Assert.Equal(new int[] { 1, 2, 1 }, SaveManager.Load().Levels);
		Assert.Equal(16f, shotgun.Data.damage);
		Assert.Equal("Lv 2", HUDManager.Instance.lbWeaponLevel[1].text);
	}

	[Fact]
	public void LevelUpKeepsTheDrawnWeaponsSlotWhenAnEarlierSlotIsAtMaxAndDoesNothingWhenAllAre() {
		Build();
		SaveManager.MyProfile.SetLevel(WeaponDataTemp.LevelMax, WeaponType.PISTOL);
		Player player = PickLevelUp(0);
		Assert.Equal(2, ((WeaponBase)player.WeaponList[1]).Data.level);
		Assert.Equal(1, ((WeaponBase)player.WeaponList[0]).Data.level);
		Assert.Equal("Lv 2", HUDManager.Instance.lbWeaponLevel[1].text);
		SaveManager.MyProfile.Levels = new int[] { 5, 5, 5 };
		PickLevelUp(0);
		Assert.Equal(new int[] { 5, 5, 5 }, SaveManager.MyProfile.Levels);
		Assert.Null(HUDManager.Instance.lbWeaponLevel[0].text);
	}

	[Fact]
	public void RankingRowShowsRankNameScoreAndAvatar() {
		Build();
		Assert.Equal("3 Alice 1200m 100 x 100", Row());
	}

	[Fact]
	public void RescueHealsBlinksHidesLabelsArmsAndAThirdSendsTheWeakestFollowerHome() {
		Player player = Build();
		player.CurrentHp = 50;
		Random.source = new Roll(93);
		Hostage hostage = Rescued(3);
		Assert.Equal("OPEN_JAIL", AudioManager.Instance.effectSource.clip.name);
		Assert.Equal(70, player.CurrentHp);
		Assert.False(Utilizer.FindChildByName(hostage.info.transform, "Arrow").GetComponent<tk2dSprite>().enabled || hostage.lbName.gameObject.activeSelf);
		Assert.Equal(WeaponType.MACHINEGUN, hostage.CurrentWeapon.Type);
		Hostage second = Rescued(3);
		hostage.GetShootAtContact(5, Vector3.zero);
		Rescued(3);
		Assert.True(hostage.IsWeak && !second.IsWeak);
		Assert.Equal(2, CharacterManager.Instance.ListHostage.size);
	}

	[Fact]
	public void FollowerIdlesNearThePlayerWakesRetargetsAndIsDestroyedFarBehind() {
		Build();
		Hostage hostage = Rescued(0);
		Run(1.5f);
		Assert.Equal(ActionType.IDLE, hostage.CurrentActionType);
		float x = hostage.transform.position.x;
		MovePlayer(0, ActionType.RUN_FORWARD);
		Run(0.02f);
		Assert.Equal(ActionType.RUN_FORWARD, hostage.CurrentActionType);
		MovePlayer(x + 20, ActionType.IDLE);
		x = hostage.transform.position.x;
		Run(0.02f);
		Assert.InRange(hostage.transform.position.x - x, 1f, 1.5f);
		MovePlayer(x + 35, ActionType.IDLE);
		Run(0.02f);
		Assert.True(hostage == null);
		Assert.Empty(CharacterManager.Instance.ListHostage);
	}

	[Fact]
	public void FighterWaitsForAnEnemyShootsTheNearestAtOnceThenEveryTwoSecondsAndTakesTheNext() {
		Build();
		Random.source = new Roll(0);
		Rescued(0);
		Run(1f);
		BaseEnemy first = Enemy(30, 10);
		Enemy(50, 10);
		BaseEnemy next = Enemy(40, 10);
		Run(0.04f);
		Assert.Equal(5f, first.CurrentHp);
		Run(2.1f);
		Assert.True(first == null);
		Run(2f);
		Assert.Equal(5f, next.CurrentHp);
	}

	[Fact]
	public void ShotFollowerPlaysHitThenIdleClipsItsBarAndGoesHomeAtZeroWhileCagedAndWeakIgnoreHits() {
		Build();
		Hostage caged = Caged(0);
		Hostage hostage = Rescued(0);
		hostage.GetShootAtContact(5, Vector3.zero);
		Assert.Equal("Hit", hostage.CurrentAnimator.CurrentClip.name);
		Assert.Equal(-0.25f, hostage.hpBarContent.ClipRect.x);
		Run(0.4f);
		Assert.Equal("Idle", hostage.CurrentAnimator.CurrentClip.name);
		WeaponBase weapon = hostage.CurrentWeapon;
		hostage.GetShootAtContact(15, Vector3.zero);
		hostage.GetShootAtContact(5, Vector3.zero);
		caged.GetShootAtContact(5, Vector3.zero);
		Assert.True(hostage.IsWeak && hostage.CurrentHp == 0 && caged.CurrentHp == 20 && weapon == null && hostage.orgWeapon.gameObject.activeSelf);
		Assert.Empty(CharacterManager.Instance.ListHostage);
	}

	[Fact]
	public void OwnHostageRunsHomeIgnoresHitsAndNeverFights() {
		Build();
		BaseEnemy enemy = Enemy(5, 10);
		Hostage own = Caged(0);
		own.IsMe = true;
		Run(0.02f);
		own.Rescue();
		own.GetShootAtContact(5, Vector3.zero);
		Run(1f);
		Assert.True(enemy.CurrentHp == 10 && own.CurrentHp == 20 && own.CurrentWeapon == null);
		Assert.True(own.transform.position.x < -20);
		Run(0.5f);
		Assert.True(own == null);
		Assert.Empty(CharacterManager.Instance.ListHostage);
	}
}
