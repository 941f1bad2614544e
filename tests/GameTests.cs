/*
 * Plays the game through the Player test helper, which taps objects by name and reads layouts,
 * messages and sprites. Covers the title, the opening event, event commands, arrows, items, hint
 * coins checked against the point-server balance, the hint screens and the progress digits.
 * POINT_SERVER_DOWN makes the server unreachable, and PLAYERPREFS_FILE names the save file that a
 * restart reads.
 */
using System;
using System.IO;
using System.Linq;
using com.dornetro.unityLibraries.LS;
using Xunit;

/// <summary>The start, the title, events, moving, items, hint coins, hint screens and progress.</summary>
public class GameTests {

	/// <summary>
	/// Key under which the point-server balance is read and raised.
	/// </summary>
	private static string uuid = com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId;

	private static int Balance() {
		return LinkBlastPointServerUtils.GetInstance().GetPointByServer(uuid, 0);
	}

	[Fact]
	public void Start_FillsEveryLayout_InitializesAll_AndShowsTheTitle() {
		Player p = new Player();
		Assert.Equal(p.host.root.transform.childCount, Control.subLayouts.Count);
		Assert.Equal(new[] { "Title" }, p.Layouts);
		Assert.All(new[] { GameScript.GO, TitleScript.GO, Hint.GO, HintList.GO, HintMore.GO, HintPop.GO, ItemGet.GO,
			Room1.GO_detail2, Room2.GO_detail5, Room3.GO_detail8, Room4.GO_detail6, Room5.GO_detail5, Room6.GO_detail7, Room7.GO_detail4 }, Assert.NotEmpty);
		Assert.True(p.Shown("Title/title_start"));
	}

	[Fact]
	public void NewGame_PlaysTheOpeningLineByLine_ThenTheTutorialButton() {
		// The opening plays one line per tap with voice clips. The tutorial button appears only
		// once the ninth tap ends the script.
		Player p = new Player().Tap("title_start");
		Assert.Equal(new[] { "Game", "Room1", "Event" }, p.Layouts);
		Assert.Equal("かぐや姫、月に帰りますよ。@ charlotte_komari", p.Message);
		Assert.Contains("sound: Sound/voice1", p.output.ToString());
		p.Tap("event_tap");
		Assert.Equal("嫌です。私はこの村で暮らします。@ kyouka_ikari", p.Message);
		Assert.Contains("sound: Sound/voice2", p.output.ToString());
		Assert.False(p.Shown("Room1/tutorial"));
		p.Taps("event_tap", 6);
		Assert.Equal("竹の中でそんなことを考えていたの…@ charlotte_niga", p.Message);
		p.Tap("event_tap");
		Assert.Null(p.Message);
		Assert.True(p.Shown("Room1/tutorial"));
	}

	[Fact]
	public void Progress_HiddenInTheOpening_ShownAfterTheTutorial_InTwoDigits_AndThreeAt100() {
		// Progress stays hidden during the opening. After the tutorial, 98 plus the drum-hole use
		// of item 2 reaches 100, which brings in the third digit.
		Player p = new Player().Tap("title_start");
		Assert.False(p.Shown("Game/parcentage"));
		p.Done().Tap("tutorial");
		Assert.True(p.Shown("Game/parcentage/parcentage_number2"));
		Assert.False(p.Shown("Game/parcentage/parcentage_number0"));
		Globals.count["parcentage"] = 98;
		GameScript.GetItem(2);
		p.Tap("room1_drum1").Select(2).Tap("room1detail1_drum_hole1");
		Assert.True(p.Shown("Game/parcentage/parcentage_number0"));
		Assert.Equal(new[] { "1", "0", "0" }, new[] { p.Sprite("Game/parcentage/parcentage_number0"), p.Sprite("Game/parcentage/parcentage_number1"), p.Sprite("Game/parcentage/parcentage_number2") });
	}

	[Fact]
	public void Continue_AfterARestart_KeepsRoomFlagsItemsAndProgress_AndANewGameKeepsFoundCoins() {
		// Collects coin 1 and the hammer, quits, which saves, and restarts from a copy of that
		// save file.
		Player p = new Player().Tap("title_start").Done().Tap("tutorial", "hint_coin1").Done().Tap("item_get_batsu");
		p.Tap("arrow_left", "room3_hanging_scroll", "room3detail1_hammer").Done().Tap("item_get_batsu");
		p.host.Quit();
		string saved = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		File.Copy(saved, saved + ".copy");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", saved + ".copy");

		Player q = new Player(restart: true);
		Assert.Equal(new[] { "Title" }, q.Layouts);
		q.Tap("title_continue");
		// Continue resumes in room 3 with item 1 in the first slot and progress 1.
		Assert.Equal(new[] { "Game", "Room3" }, q.Layouts);
		Assert.True(Globals.flags["item1Get"]);
		Assert.Equal("item_1", q.Sprite("Game/itemBar/item1"));
		Assert.Equal("1", q.Sprite("Game/parcentage/parcentage_number2"));

		// A new game empties the bag, but coin 1 stays found, so it is not shown again.
		Player r = new Player(restart: true).Tap("title_start").Done();
		Assert.Equal(0, Globals.itemBag[0]);
		Assert.False(r.Shown("Room1/hint_coin1"));
	}

	[Fact]
	public void EventScripts_RunEachCommand_AndWaitOnlyOnText() {
		// voice and flag run before the first text, and textbig uses the story window. The empty
		// "text" does not wait, so the tap after the third text runs the flag, the redraw and
		// gameclear together.
		Player p = Player.In(1, 1);
		GameScript.StartEventMode("voice 3", "flag vaseTap true", "text 一@ charlotte_warai", "textbig 二@ kyouka_ikari", "textonly 三@",
			"text", "flag item8Use_Scar_1 true", "changeimagesbyflag()", "gameclear");
		Assert.Contains("sound: Sound/voice3", p.output.ToString());
		Assert.True(Globals.flags["vaseTap"]);
		Assert.Equal("一@ charlotte_warai", p.Message);
		Assert.False(p.Shown("Event/story"));
		Assert.Equal("二@ kyouka_ikari", p.Tap("event_tap").Message);
		Assert.False(p.Shown("Event/message"));
		Assert.Equal("三@", p.Tap("event_tap").Message);
		Assert.True(p.Shown("Room1/room1_scar1"));
		p.Tap("event_tap");
		Assert.True(p.Shown("Room1/room1_scar2"));
		Assert.Equal(new[] { "Game", "Room1", "GameClear" }, p.Layouts);
	}

	[Fact]
	public void Arrows_MoveBetweenRooms_CloseUpsOpenAndClose_AndBackReturnsAcrossAreas() {
		// Room 1 left goes to room 3, which shows only the right arrow. A close-up shows only
		// back, and back restores the room arrows.
		Player p = Player.In(1, 1);
		p.Tap("arrow_left");
		Assert.Equal((3, false, true), (Globals.nowRoom, p.Shown("Game/arrow_left"), p.Shown("Game/arrow_right")));
		p.Tap("arrow_right", "arrow_right");
		Assert.Equal(new[] { "Game", "Room2" }, p.Layouts);
		Assert.False(p.Shown("Game/arrow_right"));
		p.Tap("arrow_left", "room1_drum1");
		Assert.Equal(new[] { "Game", "Room1", "Room1Detail1" }, p.Layouts);
		Assert.Equal((false, false, true), (p.Shown("Game/arrow_left"), p.Shown("Game/arrow_right"), p.Shown("Game/arrow_back")));
		p.Tap("arrow_back");
		Assert.Equal(new[] { "Game", "Room1" }, p.Layouts);
		Assert.True(p.Shown("Game/arrow_left"));

		// Back from room 4 returns to area 1, room 1 behind a blackout that is gone after one
		// second.
		p = Player.In(2, 4).Tap("arrow_right");
		Assert.Equal(5, Globals.nowRoom);
		p.Tap("arrow_left", "arrow_back");
		Assert.Equal((1, 1, "background_area1"), (Globals.nowArea, Globals.nowRoom, p.Sprite("Game/background")));
		Assert.True(Control.subLayouts["BlackOut"].activeSelf);
		p.host.Wait(1);
		Assert.False(Control.subLayouts["BlackOut"].activeSelf);

		// Back from room 7 goes to room 6, and back again to area 1, room 2.
		p = Player.In(3, 7, "storyEvent3 storyEvent4").Tap("arrow_back");
		Assert.Equal(6, Globals.nowRoom);
		p.Tap("arrow_back");
		Assert.Equal((1, 2), (Globals.nowArea, Globals.nowRoom));
	}

	[Fact]
	public void Items_GetSelectZoomDescribeUse_AndRefuseWhenTheBagIsFull() {
		// The bag starts with seven items, so the hammer fills slot 8 and sets itemAll, and the
		// fish bait is then refused.
		Player p = Player.In(1, 3, "", 2, 5, 5, 5, 5, 5, 5);
		p.Tap("room3_hanging_scroll", "room3detail1_hammer");
		Assert.Equal("item_get_1", p.Sprite("ItemGet/item"));
		p.Done().Tap("item_get_batsu");
		Assert.Equal("item_1", p.Sprite("Game/itemBar/item8"));
		Assert.True(Globals.flags["itemAll"]);
		p.Tap("arrow_back", "room3_window", "room3detail2_fish_bait");
		Assert.Equal("！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@", p.Message);
		Assert.DoesNotContain(4, Globals.itemBag);

		// The first tap selects the slot, the second opens the zoom, and tapping the zoomed item
		// shows its description.
		p.Done().Tap("item8");
		Assert.Equal((1, "item_1_select"), (Globals.selectedItem, p.Sprite("Game/itemBar/item8")));
		p.Tap("item8");
		Assert.True(p.Shown("ItemGet/item"));
		Assert.Equal("木槌です@ charlotte_hohoemi", p.Tap("item").Message);
		p.Tap("item_get_batsu");
		Assert.Equal(new[] { "Game", "Room3", "Room3Detail2" }, p.Layouts);

		// Using item 2 from slot 0 frees that slot and clears the selection and itemAll, so the
		// drum money can be picked up.
		p.Tap("arrow_back", "arrow_right", "room1_drum1").Select(2).Tap("room1detail1_drum_hole1").Done();
		Assert.Equal((0, 0, false), (Globals.itemBag[0], Globals.selectedItem, Globals.flags["itemAll"]));
		Assert.Equal("item_none", p.Sprite("Game/itemBar/item1"));
		p.Tap("room1detail1_drum_money");
		Assert.Equal(3, Globals.itemBag[0]);
	}

	[Fact]
	public void HintCoin_RaisesTheServerBalanceAndLeaves_OrShowsTitlePopWhenTheServerIsUnreachable() {
		// With the server down, TitlePop opens and the coin stays. With it up, the server balance,
		// HintPop.coinCount and the saved coin count each become 1.
		Player p = Player.In(1, 1);
		Environment.SetEnvironmentVariable("POINT_SERVER_DOWN", "1");
		p.Tap("hint_coin1");
		Assert.True(Control.subLayouts["TitlePop"].activeSelf);
		Assert.True(p.Shown("Room1/hint_coin1"));
		p.Tap("titlepop_batsu");
		Assert.False(Control.subLayouts["TitlePop"].activeSelf);
		Environment.SetEnvironmentVariable("POINT_SERVER_DOWN", null);
		p.Tap("hint_coin1");
		Assert.Equal("ヒントコインを入手しました@", p.Message);
		Assert.Equal((1, 1, 1), (Balance(), HintPop.coinCount, Globals.coinCount["hintCoin"]));
		Assert.False(p.Shown("Room1/hint_coin1"));
	}

	[Theory]
	[InlineData(1, 2, "", "hint_coin2")]
	[InlineData(1, 3, "room3_chest_door_left", "hint_coin3")]
	[InlineData(1, 3, "room3_chest_door_left", "hint_coin4")]
	[InlineData(1, 3, "room3_hanging_scroll", "hint_coin5")]
	[InlineData(2, 4, "room4_mirror1", "hint_coin6")]
	[InlineData(2, 5, "room5_table", "hint_coin7")]
	[InlineData(2, 5, "", "hint_coin8")]
	[InlineData(2, 5, "room5_quest_box1", "hint_coin9")]
	public void HintCoins_InEveryRoom_AreFoundOnce(int area, int room, string closeUp, string coin) {
		// After collecting, the coin is expected to be gone from the screen.
		Player p = Player.In(area, room);
		if (closeUp != "") p.Tap(closeUp);
		p.Tap(coin).Done().Tap("item_get_batsu");
		Assert.Equal((1, true), (Balance(), Globals.coinFlags[coin.Replace("hint_coin", "hintCoin") + "Get"]));
		Assert.StartsWith("not on screen", p.host.Tap(coin));
	}

	[Fact]
	public void HintScreens_PagesUnlockHintMoreHintAndCoinPanels() {
		// Hints 1 to 13 start locked, and page 3 shows only three entries.
		Player p = new Player().Tap("title_hint");
		Assert.Equal(new[] { "Title", "HintList" }, p.Layouts);
		Assert.Equal("hint_list_1_lock", p.Sprite("HintList/hint_list1"));
		p.Tap("hint_list_next", "hint_list_next");
		Assert.Equal("hint_list_13_lock", p.Sprite("HintList/hint_list3"));
		Assert.False(p.Shown("HintList/hint_list4"));
		// With no balance, a locked hint offers a coin panel whose yes opens the offer wall.
		p.Tap("hint_list_before", "hint_list_before", "hint_list2");
		Assert.True(p.Shown("HintPop/hintCoinGet/hint_popup_yes"));
		p.Tap("hint_popup_yes");
		Assert.Contains("offer wall: opened", p.output.ToString());
		p.Tap("hint_popup_no");
		Assert.False(Control.subLayouts["HintPop"].activeSelf);

		// One point unlocks hint 2, leaving the balance at 0.
		LinkBlastPointServerUtils.GetInstance().ServerPointUp(1, uuid);
		p.Tap("hint_list_back", "title_hint", "hint_list2", "hint_popup_yes");
		Assert.Equal((0, "hint_list_2"), (Balance(), p.Sprite("HintList/hint_list2")));
		p.Tap("hint_list2");
		Assert.Equal("hint_2", p.Sprite("Hint/hint_text"));
		p.Tap("hint_more_hint_before");
		Assert.True(p.Shown("HintPop/hintMoreCoinGet/hint_popup_no"));
		p.Tap("hint_popup_no");
		// Three points buy the more hint, leaving 0 again.
		LinkBlastPointServerUtils.GetInstance().ServerPointUp(3, uuid);
		p.Tap("hint_back_list", "hint_list2", "hint_more_hint_before", "hint_popup_yes", "hint_more_hint_after");
		Assert.Equal((0, "hint_more_2"), (Balance(), p.Sprite("HintMore/hint_more_text")));
		p.Tap("hint_more_back", "hint_back_list", "hint_list_coin");
		// No coin has been found, so 9 remain, drawn as "0" and "9"; at 9 found the complete panel
		// shows instead.
		Assert.Equal(new[] { "0", "9" }, new[] { p.Sprite("HintPop/hintCoinRest/restCoin/number1"), p.Sprite("HintPop/hintCoinRest/restCoin/number2") });
		p.Tap("hint_popup_batsu");
		Globals.coinCount["hintCoin"] = 9;
		p.Tap("hint_list_coin");
		Assert.True(p.Shown("HintPop/hintCoinComp/hint_popup_batsu"));
		p.Tap("hint_popup_batsu", "hint_list_back");
		Assert.Equal(new[] { "Title" }, p.Layouts);
	}

	[Fact]
	public void HintButtons_CheckTheServerFirst() {
		// From the game, the hint button opens the list while the server answers, and TitlePop
		// when it is down; title start behaves the same way.
		Player p = Player.In(1, 1).Tap("hint_button");
		Assert.Equal(new[] { "Game", "Room1", "HintList" }, p.Layouts);
		p.Tap("hint_list_back");
		Environment.SetEnvironmentVariable("POINT_SERVER_DOWN", "1");
		p.Tap("hint_button");
		Assert.Equal(new[] { "Game", "Room1", "TitlePop" }, p.Layouts);
		p = new Player();
		Environment.SetEnvironmentVariable("POINT_SERVER_DOWN", "1");
		p.Tap("title_start");
		Assert.Equal(new[] { "Title", "TitlePop" }, p.Layouts);
	}

	[Fact]
	public void HintPopPanels_EachShowsAlone_AndItsButtonsCloseIt() {
		// Each of the seven panels is shown on its own. The first four close with no and the rest
		// with batsu, and each close hides HintPop.
		Player p = new Player();
		string[] panels = { "hintCoinGet", "hintMoreCoinGet", "hintCoinUse", "hintMoreCoinUse", "hintCoinRest", "hintCoinComp", "hintCoinNone" };
		Action[] displays = { HintPop.DisplayCoinGet_Hint, HintPop.DisplayCoinGet_HintMore, HintPop.DisplayCoinUse_Hint, HintPop.DisplayCoinUse_HintMore,
			HintPop.DisplayCoinRest, HintPop.DisplayCoinComp, HintPop.DisplayCoinNone };
		for (int i = 0; i < panels.Length; i++) {
			displays[i]();
			Assert.Equal(new[] { panels[i] }, panels.Where(panel => p.Shown("HintPop/" + panel)));
			p.Tap(i < 4 ? "hint_popup_no" : "hint_popup_batsu");
			Assert.False(Control.subLayouts["HintPop"].activeSelf);
		}
	}
}
