using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for one level: settings from key=value arguments, the scene's objects,
/// then each other argument is a pickup the player touches, followed by a frame of 1 s.
/// </summary>
public static class Program
{
	static readonly string[] boostNames = { "damage", "fireRate", "moveSpeed", "maxHp", "slowEnemy", "regen", "god", "through" };

	public static void Main(string[] args){
		List<string> tags = new List<string>();
		foreach (string arg in args) {
			string[] setting = arg.Split('=', 2);
			if (setting.Length == 1) {
				tags.Add(arg);
			} else if (int.TryParse(setting[1], out int number)) {
				PlayerPrefs.SetInt(setting[0], number);
			} else {
				PlayerPrefs.SetString(setting[0], setting[1]);
			}
		}
		TakeBonus bonus = LoadLevel();
		foreach (string tag in tags) {
			Touch(bonus, tag);
			Print(bonus, tag);
		}
		MonoBehaviour.PlayFrame(2f);
		Print(bonus, "2 s later");
	}

	/// <summary>
	/// Builds the objects that the level's scene holds and returns the player's TakeBonus.
	/// </summary>
	public static TakeBonus LoadLevel(){
		new GameObject("pickUp").AddComponent<AudioSource>();
		GameObject player = new GameObject("Player");
		player.AddComponent<Player>();
		new GameObject("GlobalScripts").AddComponent<GlobalScripts>();
		TakeBonus bonus = player.AddComponent<TakeBonus>();
		bonus.countMoneyText = new GameObject("countMoney").AddComponent<Text>();
		bonus.bonusName = Hidden("bonusName");
		bonus.bonusName.AddComponent<Text>();
		bonus.armorObj = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			bonus.armorObj[i] = Hidden("armor" + (i + 1));
		}
		bonus.ObjWithTime = new GameObject[] {
			Boost<DamageTimer>(0), Boost<FireRateTimer>(1), Boost<MoveSpeedTimer>(2), Boost<MaxHpTimer>(3),
			Boost<SlowTimer>(4), Boost<RegenTimer>(5), Boost<GodTimer>(6), Boost<ThroughTimer>(7)
		};
		bonus.timer = bonus.ObjWithTime;
		bonus.haveBonus = new bool[8];
		return bonus;
	}

	/// <summary>
	/// The player touches a pickup of this tag, then a frame of 1 s is played.
	/// </summary>
	public static void Touch(TakeBonus bonus, string tag){
		bonus.OnTriggerEnter2D(new GameObject("pickup") { tag = tag }.AddComponent<Collider2D>());
		MonoBehaviour.PlayFrame(1f);
	}

	static GameObject Hidden(string name){
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	static GameObject Boost<T>(int slot) where T : MonoBehaviour, new() {
		GameObject obj = Hidden(boostNames[slot]);
		obj.AddComponent<T>();
		return obj;
	}

	static void Print(TakeBonus bonus, string what){
		AudioSource sound = GameObject.Find("pickUp").GetComponent<AudioSource>();
		string shown = bonus.bonusName.activeSelf ? bonus.bonusName.GetComponent<Text>().text : "-";
		string armor = "", boosts = "";
		foreach (GameObject obj in bonus.armorObj) {
			if (obj.activeSelf) armor += " " + obj.name;
		}
		for (int i = 0; i < 8; i++) {
			if (bonus.ObjWithTime[i].activeSelf) {
				boosts += " " + boostNames[i] + " " + ((dynamic)bonus.timer[i].GetComponent<MonoBehaviour>()).timerFloat;
			}
		}
		Console.WriteLine($"{what}: coins {bonus.countMoneyText.text}, hp {GlobalScripts.playerScript.hp}, armor {GlobalScripts.playerScript.armor} ({armor.Trim()}), grenades {GrenadeFire.grenades}, name {shown}, sound {(sound.isPlaying ? "played" : "-")}, boosts{boosts}");
		sound.Stop();
	}
}
