/*
 * Turns the player's 2D trigger contacts with tagged pickups into game effects. Coins add to a
 * money total saved in PlayerPrefs, health and grenade pickups change values on
 * GlobalScripts.playerScript and GrenadeFire, armor pickups raise an armor level and show a
 * matching object, and timed pickups either activate a tracking object or reset its timer. Every
 * recognised pickup plays a shared sound unless the "sfx" preference is "dontPlay", and each
 * non-coin pickup also sets a caption shown by the ShowBonusName coroutine. Awake must run before
 * any trigger because it loads the saved totals and finds the sound source.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TakeBonus : MonoBehaviour
{
	/// <summary>
	/// Armor display objects are indexed by the armor level before the pickup: going from level x
	/// to x+1 activates armorObj[x], so this array needs at least five entries.
	/// </summary>
	public GameObject[] armorObj;
	public GameObject[] ObjWithTime; // массив объектов которые следят за бонусом. назначен в инспекторе
	public GameObject[] timer; // массив таймеров бонусов. назначен в инспекторе
	/// <summary>
	/// There is one index per timed bonus: 0 damage, 1 fire rate, 2 move speed, 3 max hp, 4 slow, 5
	/// regen, 6 god, 7 through. The timer and ObjWithTime arrays use the same indices, so all three
	/// arrays need at least eight entries. Nothing in this class sets a flag back to false.
	/// </summary>
	public bool[] haveBonus; // проверяет был ли уже взят такой бонус
    public GameObject bonusName;
	public Text countMoneyText;
	int countMoney;
    /// <summary>
    /// This value is static and loaded from the "doubleCoins" preference. Only the value 1 doubles
    /// coin rewards, and any other value gives the base amount.
    /// </summary>
    public static int isDoubleCoins;
    GameObject pickUp; // аудио файл для звука
    AudioSource pickUpSound;

	/// <summary>
	/// Loads the saved coin total so pickups add to it, and caches the AudioSource from the scene
	/// object named "pickUp". Find returns null when no active object has that name, and the next
	/// line then throws.
	/// </summary>
	private void Awake(){
		countMoney = PlayerPrefs.GetInt ("countMoney");
        isDoubleCoins = PlayerPrefs.GetInt("doubleCoins");
        pickUp = GameObject.Find("pickUp");
        pickUpSound = pickUp.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
		// The label is refreshed every frame rather than only on pickup, so the text follows
		// countMoney without other code touching the Text.
		countMoneyText.text = countMoney.ToString();
	}
	/// <summary>
	/// Each check below is a separate if, so a collider is tested against every tag in turn, and
	/// only a block whose tag matches has any effect.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D col){
		// Coin rewards are: coin_1 gives 10, coin_5 gives 20, coin_10 gives 50 and coin_100 gives
		// 100. Each is doubled when isDoubleCoins is 1, so coin_10 with doubling gives 100.
		if (col.tag == "coin_1") {
            if (isDoubleCoins != 1)
            {
                countMoney += 10;
            }
            else
            {
                countMoney += 20;
            }
            // The total is saved right after each coin so it survives leaving the scene, and Awake
            // reads it back.
            PlayerPrefs.SetInt ("countMoney", countMoney);
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
        }
		if (col.tag == "coin_5") {
            if (isDoubleCoins != 1)
            {
                countMoney += 20;
            }
            else
            {
                countMoney += 40;
            }
            PlayerPrefs.SetInt ("countMoney", countMoney);
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
        }
		if (col.tag == "coin_10") {
            if (isDoubleCoins != 1)
            {
                countMoney += 50;
            }
            else
            {
                countMoney += 100;
            }
            PlayerPrefs.SetInt ("countMoney", countMoney);
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
        }
		if (col.tag == "coin_100") {
            if (isDoubleCoins != 1)
            {
                countMoney += 100;
            }
            else
            {
                countMoney += 200;
            }
            PlayerPrefs.SetInt ("countMoney", countMoney);
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
        }

		if (col.CompareTag ("25hp")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            // Stopping before starting restarts the two-second caption. Quick successive pickups
            // each get the full two seconds, instead of an earlier coroutine hiding the newer
            // caption early. StopCoroutine by name works here because the coroutine is also
            // started by name.
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "+ 25 hp";
			// Order matters here. This check first sets hp in the 76–100 range to maxHp, and the
			// next check then adds 25 only to hp at or below 75. For example, 60 becomes 85 and 90
			// becomes maxHp, while hp above 100 is left as is.
			if (GlobalScripts.playerScript.hp > 75 && GlobalScripts.playerScript.hp <= 100) {
				GlobalScripts.playerScript.hp = GlobalScripts.playerScript.maxHp;
			}
			if (GlobalScripts.playerScript.hp <= 75) {
				GlobalScripts.playerScript.hp = GlobalScripts.playerScript.hp + 25;
			}
		}
		if (col.CompareTag ("50hp")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "+ 50 hp";
			// The same pattern applies with 50: hp of 30 becomes 80, and hp of 70 becomes maxHp.
			if (GlobalScripts.playerScript.hp > 50 && GlobalScripts.playerScript.hp <= 100) {
				GlobalScripts.playerScript.hp = GlobalScripts.playerScript.maxHp;
			}
			if (GlobalScripts.playerScript.hp <= 50) {
				GlobalScripts.playerScript.hp = GlobalScripts.playerScript.hp + 50;
			}
		}
		if (col.CompareTag ("100hp")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "+ 100 hp";
			// Any hp up to 100 is set straight to maxHp, and higher hp, such as that left by the
			// maxHp pickup, is not lowered.
			if (GlobalScripts.playerScript.hp <= 100) {
				GlobalScripts.playerScript.hp = GlobalScripts.playerScript.maxHp;
			}
		}

		if (col.CompareTag ("grenade")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "+ 5 grenades";
			// Counts from 0 to 5 gain five, so 3 becomes 8. Any other count, including a negative
			// one, is set to maxGrenades.
			if (GrenadeFire.grenades >= 0 && GrenadeFire.grenades <= 5) {
				GrenadeFire.grenades = GrenadeFire.grenades + 5;
            } else {
				GrenadeFire.grenades = GrenadeFire.maxGrenades;
			}
			PlayerPrefs.SetInt ("grenades", GrenadeFire.grenades);//сохранение количества гранат
		}
		if (col.CompareTag ("maxGrenade")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Maximum grenades";
            GrenadeFire.grenades = GrenadeFire.maxGrenades;
			PlayerPrefs.SetInt ("grenades", GrenadeFire.grenades);//сохранение количества гранат
		}

		if (col.CompareTag ("armor")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "More armor";
			// Each armor level from 0 to 4 maps to the next level. At level 5, or any other value,
			// no entry matches and the pickup changes nothing beyond the caption and sound.
			int[] currentArmor = { 0, 1, 2, 3, 4 }; // массив текущей брони
			int[] targetArmor = { 1, 2, 3, 4, 5 }; // целевой массив брони
			for (int x = 0; x < 5; x++) {
				if (GlobalScripts.playerScript.armor == currentArmor [x]) {
					GlobalScripts.playerScript.armor = targetArmor [x];
					armorObj [x].SetActive (true);
					break;
				}
			}
		}

		if (col.CompareTag ("damage")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "More damage";
			// A bonus that is already running just has its timer pushed back to the full 30
			// seconds. The first pickup instead marks the bonus as taken and activates its
			// tracking object. This relies on each timer object carrying the named timer
			// component.
			if (haveBonus [0]) {
				timer [0].GetComponent<DamageTimer> ().timerFloat = 30f;
			} else {
				haveBonus [0] = true;
				ObjWithTime [0].SetActive (true);
			}
		}
		if (col.CompareTag ("fireRate")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Faster shoot speed";
			if (haveBonus [1]) {
				timer [1].GetComponent<FireRateTimer> ().timerFloat = 30f;
			} else {
				haveBonus [1] = true;
				ObjWithTime [1].SetActive (true);
			}
		}
		if (col.CompareTag ("moveSpeed")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Faster move speed";
			if (haveBonus [2]) {
				timer [2].GetComponent<MoveSpeedTimer> ().timerFloat = 30f;
			} else {
				haveBonus [2] = true;
				ObjWithTime [2].SetActive (true);
			}
		}

		if (col.CompareTag ("maxHp")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Full hp";
            // hp at or below 100 gains 100, so 80 becomes 180, and anything higher is set to 200.
            // Unlike the other hp pickups, this one does not use maxHp.
            if (GlobalScripts.playerScript.hp <= 100)
            {
                GlobalScripts.playerScript.hp = GlobalScripts.playerScript.hp + 100;
            }
            else if (GlobalScripts.playerScript.hp > 100)
            {
                GlobalScripts.playerScript.hp = 200;
            }
            if (haveBonus [3]) {
				// The max hp timer resets to 10 seconds, shorter than the 30 used for the damage,
				// fire rate and move speed bonuses.
				timer [3].GetComponent<MaxHpTimer> ().timerFloat = 10f;
			} else {
				haveBonus [3] = true;
				ObjWithTime [3].SetActive (true);
			}
		}

		if (col.CompareTag ("slowEnemy")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Slow bullets";
			// Slow and through bullets reset to 15 seconds, regeneration to 20 and god mode to 5.
			if (haveBonus [4]) {
				timer [4].GetComponent<SlowTimer> ().timerFloat = 15f;
			} else {
				haveBonus [4] = true;
				ObjWithTime [4].SetActive (true);
			}
		}

		if (col.CompareTag ("regen")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Regeniration hp";
			if (haveBonus [5]) {
				timer [5].GetComponent<RegenTimer> ().timerFloat = 20f;
			} else {
				haveBonus [5] = true;
				ObjWithTime [5].SetActive (true);
			}
		}

		if (col.CompareTag ("god")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "God mode";
            if (haveBonus [6]) {
				timer [6].GetComponent<GodTimer> ().timerFloat = 5f;
			} else {
				haveBonus [6] = true;
				ObjWithTime [6].SetActive (true);
			}
		}
		if (col.CompareTag ("through")) {
            if (PlayerPrefs.GetString("sfx") != "dontPlay")
            {
                pickUpSound.Play();
            }
            StopCoroutine("ShowBonusName");
            StartCoroutine("ShowBonusName");
            bonusName.GetComponent<Text>().text = "Through bullets";
            if (haveBonus [7]) {
				timer [7].GetComponent<ThroughTimer> ().timerFloat = 15f;
			} else {
				haveBonus [7] = true;
				ObjWithTime [7].SetActive (true);
			}
		}
    }

    /// <summary>
    /// Shows the caption object for two seconds, then hides it. The caller writes the caption text
    /// right after starting this coroutine, still within the same frame, so the new text is what
    /// appears.
    /// </summary>
    IEnumerator ShowBonusName()
    {
        bonusName.SetActive(true);
        yield return new WaitForSeconds(2f);
        bonusName.SetActive(false);
    }
}
