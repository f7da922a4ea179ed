/*
 * Drives the pickup handling through Program.LoadLevel and Program.Touch, then checks coins,
 * health, armour, grenades, boost objects, the shown name, the pickup sound and the saved
 * settings. Each test builds its own level, and the constructor empties PlayerPrefs so saved coins
 * or grenades from one test do not carry into the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine's settings and the game's statics are shared, so the tests run one at a time.
public class TakeBonusTests
{
	/// <summary>
	/// The four coin tags come first; the name test slices them off with [4..], so keep that order.
	/// </summary>
	static readonly string[] allTags = { "coin_1", "coin_5", "coin_10", "coin_100", "25hp", "50hp", "100hp", "grenade", "maxGrenade", "armor",
		"damage", "fireRate", "moveSpeed", "maxHp", "slowEnemy", "regen", "god", "through" };

	public TakeBonusTests(){
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Find returns the newest active "pickUp", so this is always the sound of the level loaded
	/// last.
	/// </summary>
	static AudioSource Sound() => GameObject.Find("pickUp").GetComponent<AudioSource>();

	[Fact]
	public void LevelStartReadsSavedCoinsAndDoubleCoinsAndShowsTheTotal(){
		PlayerPrefs.SetInt("countMoney", 50);
		PlayerPrefs.SetInt("doubleCoins", 1);
		TakeBonus bonus = Program.LoadLevel();
		MonoBehaviour.PlayFrame(1f);
		Assert.Equal("50", bonus.countMoneyText.text);
		Program.Touch(bonus, "coin_1");
		Assert.Equal("70", bonus.countMoneyText.text);
		Assert.True(Sound().isPlaying);
	}

	[Theory]
	[InlineData("coin_1", 10)]
	[InlineData("coin_5", 20)]
	[InlineData("coin_10", 50)]
	[InlineData("coin_100", 100)]
	public void CoinsAddTheirAmountTwiceWithDoubleCoinsAndTheNextLevelStartsFromTheTotal(string tag, int amount){
		TakeBonus bonus = Program.LoadLevel();
		Program.Touch(bonus, tag);
		Assert.Equal(amount.ToString(), bonus.countMoneyText.text);
		PlayerPrefs.SetInt("doubleCoins", 1);
		bonus = Program.LoadLevel();
		Program.Touch(bonus, tag);
		Assert.Equal((3 * amount).ToString(), bonus.countMoneyText.text);
		Assert.Equal(3 * amount, PlayerPrefs.GetInt("countMoney"));
	}

	[Fact]
	public void EveryPickupPlaysTheSoundUnlessSfxIsDontPlay(){
		TakeBonus bonus = Program.LoadLevel();
		foreach (string tag in allTags) {
			Sound().Stop();
			Program.Touch(bonus, tag);
			Assert.True(Sound().isPlaying, tag);
		}
		PlayerPrefs.SetString("sfx", "dontPlay");
		bonus = Program.LoadLevel();
		foreach (string tag in allTags) {
			Program.Touch(bonus, tag);
			Assert.False(Sound().isPlaying, tag);
		}
	}

	[Theory]
	[InlineData("25hp", 60, 85)]
	[InlineData("25hp", 80, 100)]
	[InlineData("50hp", 40, 90)]
	[InlineData("50hp", 60, 100)]
	[InlineData("100hp", 30, 100)]
	[InlineData("100hp", 150, 150)]
	[InlineData("maxHp", 40, 140)]
	[InlineData("maxHp", 150, 200)]
	public void HealingAddsOrFillsToMaxHpAndMaxHpBoostAdds100Or200(string tag, int hp, int healed){
		TakeBonus bonus = Program.LoadLevel();
		GlobalScripts.playerScript.hp = hp;
		Program.Touch(bonus, tag);
		Assert.Equal(healed, GlobalScripts.playerScript.hp);
	}

	[Theory]
	[InlineData("grenade", 3, 8)]
	[InlineData("grenade", 6, 10)]
	[InlineData("maxGrenade", 2, 10)]
	public void GrenadesAddFiveUpToFiveElseSetTheMaximumAndAreSaved(string tag, int grenades, int after){
		TakeBonus bonus = Program.LoadLevel();
		GrenadeFire.grenades = grenades;
		Program.Touch(bonus, tag);
		Assert.Equal(after, GrenadeFire.grenades);
		Assert.Equal(after, PlayerPrefs.GetInt("grenades"));
	}

	[Fact]
	public void ArmorRaisesOneLevelAndTurnsOnItsObjectUpToFive(){
		TakeBonus bonus = Program.LoadLevel();
		for (int level = 1; level <= 5; level++) {
			Program.Touch(bonus, "armor");
			Assert.Equal(level, GlobalScripts.playerScript.armor);
			Assert.True(bonus.armorObj[level - 1].activeSelf);
			Assert.Equal(level, System.Array.FindAll(bonus.armorObj, o => o.activeSelf).Length);
		}
		// A sixth pickup leaves armour at its top level of 5.
		Program.Touch(bonus, "armor");
		Assert.Equal(5, GlobalScripts.playerScript.armor);
	}

	[Theory]
	[InlineData("damage", 0, 30f)]
	[InlineData("fireRate", 1, 30f)]
	[InlineData("moveSpeed", 2, 30f)]
	[InlineData("maxHp", 3, 10f)]
	[InlineData("slowEnemy", 4, 15f)]
	[InlineData("regen", 5, 20f)]
	[InlineData("god", 6, 5f)]
	[InlineData("through", 7, 15f)]
	public void BoostTurnsOnItsObjectAndARepeatSetsItsTimerBack(string tag, int slot, float seconds){
		TakeBonus bonus = Program.LoadLevel();
		Program.Touch(bonus, tag);
		Assert.True(bonus.haveBonus[slot]);
		Assert.True(bonus.ObjWithTime[slot].activeSelf);
		Assert.Single(bonus.ObjWithTime, o => o.activeSelf);
		dynamic timer = bonus.timer[slot].GetComponent<MonoBehaviour>();
		Assert.Equal(seconds, (float)timer.timerFloat);
		// Lowering the timer shows that a repeat pickup restores the full duration.
		timer.timerFloat = 1f;
		Program.Touch(bonus, tag);
		Assert.Equal(seconds, (float)timer.timerFloat);
	}

	[Fact]
	public void BonusNameShowsForTwoSecondsButNotForCoins(){
		TakeBonus bonus = Program.LoadLevel();
		Program.Touch(bonus, "coin_1");
		Assert.False(bonus.bonusName.activeSelf);
		Program.Touch(bonus, "god");
		Assert.True(bonus.bonusName.activeSelf);
		Assert.Equal("God mode", bonus.bonusName.GetComponent<Text>().text);
		// Touch already played 1 s, so this frame makes 2 s and the name hides.
		MonoBehaviour.PlayFrame(1f);
		Assert.False(bonus.bonusName.activeSelf);
	}

	[Fact]
	public void EachPickupWithinTwoSecondsKeepsTheNameShownForAFullTwoSeconds(){
		TakeBonus bonus = Program.LoadLevel();
		Program.Touch(bonus, "god");
		foreach (string tag in allTags[4..]) {
			Program.Touch(bonus, tag);
			Assert.True(bonus.bonusName.activeSelf, tag);
		}
		// Only 1 s has passed since the last touch up to here; this frame makes it 2 s, so the
		// name hides.
		MonoBehaviour.PlayFrame(1f);
		Assert.False(bonus.bonusName.activeSelf);
	}

	[Fact]
	public void AnUnknownTagChangesNothing(){
		TakeBonus bonus = Program.LoadLevel();
		GrenadeFire.grenades = 2;
		// The tag "rock" matches no pickup.
		Program.Touch(bonus, "rock");
		Assert.Equal("0", bonus.countMoneyText.text);
		Assert.Equal(100, GlobalScripts.playerScript.hp);
		Assert.Equal(0, GlobalScripts.playerScript.armor);
		Assert.Equal(2, GrenadeFire.grenades);
		Assert.False(Sound().isPlaying);
		Assert.False(bonus.bonusName.activeSelf);
		Assert.DoesNotContain(true, bonus.haveBonus);
	}
}
