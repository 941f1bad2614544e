/*
 * Keeps the whole game state in static tables and persists it to PlayerPrefs. The static
 * constructor fills every key: NewGame sets the progress keys, and the coin, hint-purchase and
 * analytics keys are added once and left out of any reset. Save writes each table under its own
 * prefix. Load reads back only keys already in the tables and keeps the current value as the
 * default, so a key that exists neither in flagNames nor in the constructor is never saved or
 * loaded.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲームの状態。読まれるキーは最初から全部ある（無いキーはインデクサが例外を投げる）。
/// flags, count, itemBag はニューゲームで戻る。コインとヒントの購入と analytics はポイントサーバーの残高と
/// 揃えるため戻さない。
/// </summary>
public class Globals {

	/// <summary>
	/// A flag that the event command "flag" adds under a new name is saved, but it is neither reset
	/// by NewGame nor read back by Load.
	/// </summary>
	public static Dictionary<string, bool> flags = new Dictionary<string, bool>();
	public static Dictionary<string, bool> coinFlags = new Dictionary<string, bool>();
	public static Dictionary<string, bool> analytics = new Dictionary<string, bool>();
	public static Dictionary<string, int> count = new Dictionary<string, int>();
	public static Dictionary<string, int> coinCount = new Dictionary<string, int>();
	/// <summary>
	/// One entry per bar slot, 0 meaning empty; GameScript.GetItem and LostItem keep this layout.
	/// </summary>
	public static int[] itemBag = new int[8];
	public static int selectedItem = 0;
	public static int nowArea = 1;
	public static int nowRoom = 1;

	/// <summary>ヒントの数（13番目は部屋から analytics に送るクリア）</summary>
	public static int hintAll = 13;

	/// <summary>
	/// NewGame sets each of these names to false, which makes them the progress flags that Save and
	/// Load cover.
	/// </summary>
	private static string[] flagNames = {
		"GameStarted", "openingEvent", "parcentageImageOff", "tutorial", "itemAll",
		"storyEvent1", "storyEvent2", "storyEvent3", "storyEvent4", "changeBackground1",
		"buttonNum1", "buttonNum2", "buttonNum3", "buttonNum4",
		"R2_WingPanelQuestClear", "R3_PanelQuestClear", "R5_PanelQuestClear", "R6_BoxQuestClear",
		"R6_PanelQuestClear", "R7_BambooQuestClear", "R7_PanelQuestClear",
		"afterTap", "bambooTap1", "bambooTap2", "bambooTap3", "bambooTap4", "basketOpen", "boardTap",
		"buttonPush", "buttonPushTap", "fadeOutEnd_Bamboo", "fadeOutEnd_QuestPanel", "famiryCrestOpen",
		"fusumaOpen", "hairpinTap", "plateTap", "scrollTap", "vaseTap", "vaseTap_Left", "vaseTap_Right",
		"item1Get", "item1Use_Brazier", "item1Use_Vase", "item2Get", "item2Use", "item3Get", "item3Use",
		"item3Use_Box", "item4Get", "item4Use", "item5Get", "item5Use", "item6Get", "item6Use", "item7Get",
		"item7Use", "item8Get", "item8Use_Cover", "item8Use_Scar_1", "item8Use_Scar_2l", "item8Use_Scar_2r",
		"item8Use_Scar_3", "item8Use_Scar_4l", "item8Use_Scar_4r", "item8Use_Scar_5l", "item8Use_Scar_5r",
		"item9Get", "item9Use", "item10Get", "item10Use", "item11Get", "item11Use", "item12Get", "item13Get",
		"item13Use", "item14Get", "item14Use", "item15Get", "item15Use", "item16Get",
		"item16Use_1", "item16Use_2", "item16Use_3", "item16Use_4", "item16Use_5"
	};

	/// <summary>
	/// Runs before Globals is first used. It adds hintCoin1Get to hintCoin9Get, then two purchase
	/// flags and one analytics flag for each hint from 1 to hintAll.
	/// </summary>
	static Globals() {
		NewGame();
		for (int i = 1; i <= 9; i++) {
			coinFlags["hintCoin" + i + "Get"] = false;
		}
		for (int i = 1; i <= hintAll; i++) {
			coinFlags["coinUse_Hint" + i] = false;
			coinFlags["coinUse_HintMore" + i] = false;
			analytics["hint" + i] = false;
		}
		coinCount["hintCoin"] = 0;
	}

	/// <summary>
	/// ニューゲーム: エリア1の部屋1から
	/// </summary>
	public static void NewGame() {
		// Only progress is reset: coinFlags, coinCount and analytics keep their values. itemBag
		// becomes a new array, so any reference kept to the old array no longer follows the bag.
		foreach (string name in flagNames) {
			flags[name] = false;
		}
		count["parcentage"] = 0;
		count["axUse"] = 0;
		itemBag = new int[8];
		selectedItem = 0;
		nowArea = 1;
		nowRoom = 1;
	}

	public static void Save() {
		// Keys look like "flags.GameStarted", and a bool is stored as 1 or 0.
		foreach (KeyValuePair<string, bool> pair in flags) PlayerPrefs.SetInt("flags." + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, bool> pair in coinFlags) PlayerPrefs.SetInt("coinFlags." + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, bool> pair in analytics) PlayerPrefs.SetInt("analytics." + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, int> pair in count) PlayerPrefs.SetInt("count." + pair.Key, pair.Value);
		foreach (KeyValuePair<string, int> pair in coinCount) PlayerPrefs.SetInt("coinCount." + pair.Key, pair.Value);
		for (int i = 0; i < itemBag.Length; i++) {
			PlayerPrefs.SetInt("itemBag" + i, itemBag[i]);
		}
		PlayerPrefs.SetInt("nowArea", nowArea);
		PlayerPrefs.SetInt("nowRoom", nowRoom);
		// Writes the values set above to disk, so they survive a crash before quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// セーブが無ければ今の値のまま
	/// </summary>
	public static void Load() {
		LoadBools("flags.", flags);
		LoadBools("coinFlags.", coinFlags);
		LoadBools("analytics.", analytics);
		LoadInts("count.", count);
		LoadInts("coinCount.", coinCount);
		for (int i = 0; i < itemBag.Length; i++) {
			// Each saved value is read with the current value as its default.
			itemBag[i] = PlayerPrefs.GetInt("itemBag" + i, itemBag[i]);
		}
		nowArea = PlayerPrefs.GetInt("nowArea", nowArea);
		nowRoom = PlayerPrefs.GetInt("nowRoom", nowRoom);
	}

	private static void LoadBools(string prefix, Dictionary<string, bool> values) {
		// Copying the keys first lets the loop assign into the same dictionary it walks. A stored
		// value other than 1 reads as false.
		foreach (string key in new List<string>(values.Keys)) {
			values[key] = PlayerPrefs.GetInt(prefix + key, values[key] ? 1 : 0) == 1;
		}
	}

	private static void LoadInts(string prefix, Dictionary<string, int> values) {
		foreach (string key in new List<string>(values.Keys)) {
			values[key] = PlayerPrefs.GetInt(prefix + key, values[key]);
		}
	}
}
