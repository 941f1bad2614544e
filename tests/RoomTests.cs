/*
 * Plays the escape game through scripted taps and checks what each step leaves behind. Each
 * RoomTests case calls Player.In with an area, a room, a space-separated flag string and item
 * numbers. It then walks one room's chain of item selections, taps, Done calls and puzzle inputs,
 * and asserts on messages, visible objects, sprite names, the static Globals flags and counters,
 * and Globals.itemBag. PuzzleRuleTests start from states where a puzzle is already open and check
 * the rules shared across rooms: wrong answers reset the inputs, dials wrap, locked puzzles ignore
 * taps, the bamboo grid clears itself, and only the fifth axe cut starts the fade.
 */
using Xunit;

/// <summary>Each room's jobs, played by taps from a saved game in that room; then the puzzle rules.</summary>
public class RoomTests {

	[Fact]
	public void Room1_DrumGivesTheCoin_ScissorsCutTheScar_DoorLeadsToArea2() {
		// Starts in area 1, room 1 with buttonPushTap set and items 2 and 8; Done is called after
		// each step that raises a message, before the next tap.
		Player p = Player.In(1, 1, "buttonPushTap", 2, 8);
		p.Tap("room1_screen");
		Assert.Equal("派手な屏風ですね@ charlotte_niga", p.Message);
		p.Done().Tap("room1_drum1", "room1detail1_drum_hole1");
		Assert.Equal("この太鼓穴が開いちゃってる@ charlotte_komari", p.Message);
		// Selecting item 2 before tapping the hole changes the outcome; without it, the previous
		// tap only gave the complaint.
		p.Done().Select(2).Tap("room1detail1_drum_hole1").Done().Tap("room1detail1_drum_money");
		Assert.Equal("あれっ?小銭が入ってる@ charlotte_warai", p.Message);
		p.Done().Tap("item_get_batsu", "arrow_back");
		// The bag began as [2, 8]. Item 2 is spent on the hole, the coin arrives as item 3 in slot
		// 0, and the third slot stays 0.
		Assert.Equal(new[] { 3, 8, 0 }, Globals.itemBag[0..3]);
		Assert.Equal(3, Globals.count["parcentage"]);
		Assert.True(p.Shown("Room1/room1_drum3"));
		// Item 8 is the one used on every scar in these tests.
		p.Tap("room1_scar1").Select(8).Tap("room1detail2_scar1").Done();
		Assert.True(p.Shown("Room1Detail2/room1detail2_scar2"));
		p.Tap("arrow_back", "room1_fusuma2").Done();
		// The door moves play to area 2, room 4, which also swaps the game background.
		Assert.Equal((2, 4), (Globals.nowArea, Globals.nowRoom));
		Assert.Equal("background_area2", p.Sprite("Game/background"));
		Assert.True(p.Shown("Room4/room4_table"));
	}

	[Fact]
	public void Room2_VasesFishWindmillDoorAndScars() {
		Player p = Player.In(1, 2, "", 1, 4, 8, 3, 6);
		p.Tap("room2_vase_right1");
		Assert.Equal("かぐや姫～、ってこんなとこにはいないよね@ charlotte_niga", p.Message);
		p.Done().Tap("room2_vase_right2");
		Assert.True(p.Shown("Room2/room2_vase_right1"));
		// Item 1 is spent on the left vase, and closing the pickup box puts item 2 in the bag.
		p.Select(1).Tap("room2_vase_left1").Done().Tap("room2_vase_left2").Done().Tap("item_get_batsu");
		Assert.Contains(2, Globals.itemBag);
		Assert.True(p.Shown("Room2/room2_vase_left3"));

		p.Tap("room2_goldfish1").Select(4).Tap("room2detail3_fishbowl").Done().Tap("room2detail3_fish_left2").Done();
		// The bubbles are timed: one second in, the first bubble is up and the second is not yet,
		// and four seconds later the first is gone.
		p.host.Wait(1);
		Assert.True(p.Shown("Room2Detail3/room2detail3_bubble_l1"));
		Assert.False(p.Shown("Room2Detail3/room2detail3_bubble_l2"));
		p.host.Wait(4);
		Assert.False(p.Shown("Room2Detail3/room2detail3_bubble_l1"));
		p.Tap("room2detail3_dice").Done().Tap("item_get_batsu", "arrow_back");
		Assert.Contains(5, Globals.itemBag);
		Assert.True(p.Shown("Room2/room2_goldfish3"));

		p.Tap("room2_scar_left1").Select(8).Tap("room2detail1_scar1").Done().Tap("room2detail1_hint");
		Assert.Equal("この数字は何でしょう？@ charlotte_odoroki", p.Message);
		p.Done().Tap("arrow_back", "room2_scar_right1", "room2detail2_scar1").Done().Tap("arrow_back");
		// Each scar sets its own flag, so both sides must be cut before this holds.
		Assert.True(Globals.flags["item8Use_Scar_2l"] && Globals.flags["item8Use_Scar_2r"]);

		p.Tap("room2_windmill1").Select(3).Tap("room2detail5_plate1").Done().Tap("room2detail5_plate2");
		// Tap counts per wing are 3, 1, 2, 4, entered in this wing order; the rule tests show that
		// the same counts in another order fail.
		p.Taps("wing3", 3).Taps("wing1", 1).Taps("wing2", 2).Taps("wing4", 4).Tap("room2detail5_button_ok");
		Assert.Equal("竹の中でずっと考えていただけあって@ charlotte_komari", p.Message);
		p.Done().Tap("room2detail5_button_push1").Done();
		Assert.True(Globals.flags["buttonPushTap"]);
		// The fourth wing keeps the sprite for its fourth position after the button is pushed.
		Assert.Equal("room2detail5_wing44", p.Sprite("Room2Detail5/wing4"));

		// Item 6 fixes the handle, and opening door4 brings up a black background that Done then
		// hides.
		p.Tap("arrow_back", "room2_door2").Select(6).Tap("room2detail4_handle1").Done().Tap("room2detail4_handle2", "arrow_back", "room2_door4");
		Assert.True(p.Shown("Room2/black_background"));
		p.Done();
		Assert.False(p.Shown("Room2/black_background"));
		p.Tap("room2_door_stone").Done().Tap("item_get_batsu", "room2_door4");
		Assert.Equal("真っ暗で進めません…@ charlotte_naki", p.Message);
		Assert.Contains(7, Globals.itemBag);

		// This flag is earned by the room 3 carpet button, so it is set directly here to let door5
		// open.
		Globals.flags["buttonPush"] = true;
		p.Done().Tap("arrow_left", "arrow_right", "room2_door5").Done();
		// Door5 leads to area 3, room 6.
		Assert.Equal((3, 6), (Globals.nowArea, Globals.nowRoom));
	}

	[Fact]
	public void Room3_ScrollWindowScarChestAndBasket() {
		Player p = Player.In(1, 3, "", 8, 10);
		// Items that are picked up land after the starting items: the bag [8, 10] becomes [8, 10,
		// 1, 4] once the hammer and the bait are taken.
		p.Tap("room3_hanging_scroll", "room3detail1_scroll1", "room3detail1_hammer").Done().Tap("item_get_batsu", "room3detail1_hole");
		Assert.Equal("どんな意味だろう…@ charlotte_komari", p.Message);
		p.Done().Tap("arrow_back", "room3_window", "room3detail2_fish_bait").Done().Tap("item_get_batsu", "room3detail2_vase_left");
		Assert.True(p.Shown("Room3Detail2/room3detail2_vase_left2"));
		Assert.Equal(new[] { 8, 10, 1, 4 }, Globals.itemBag[0..4]);
		p.Done().Tap("arrow_back", "room3_scar1").Select(8).Tap("room3detail3_scar1").Done().Tap("arrow_back");
		Assert.True(p.Shown("Room3/room3_scar2"));

		p.Tap("room3_chest_door_left");
		Assert.True(p.Shown("Room3Detail4/room3detail4_scroll"));
		p.Tap("arrow_back", "room3_chest_door_right");
		Assert.Equal("カギがかかってる@ charlotte_komari", p.Message);
		// The locked right door takes item 10, which leaves the bag; the brush is item 11.
		p.Done().Select(10).Tap("room3_chest_door_right").Done().Tap("room3_chest_door_right", "room3detail5_brush").Done().Tap("item_get_batsu", "arrow_back");
		Assert.Contains(11, Globals.itemBag);
		Assert.DoesNotContain(10, Globals.itemBag);

		p.Tap("room3_carpet", "room3detail6_carpet").Select(8).Tap("room3detail7_cover").Done();
		// The answer is five taps on panel1, two on panel2 and six on panel3, confirmed with OK.
		p.Taps("panel1", 5).Taps("panel2", 2).Taps("panel3", 6).Tap("room3detail7_button_ok");
		Assert.Equal("正解みたいです♪@ charlotte_warai", p.Message);
		p.Done().Tap("arrow_back", "room3_carpet", "room3detail6_carpet", "arrow_back");
		Assert.True(p.Shown("Room3/room3_basket5"));
		p.Tap("room3_carpet");
		Assert.False(p.Shown("Room3Detail6/room3detail6_quest3"));
		// The carpet button sets buttonPush and brings the progress counter to 20.
		p.Tap("room3detail6_carpet", "room3detail8_button1").Done().Tap("arrow_back");
		Assert.True(Globals.flags["buttonPush"]);
		Assert.True(p.Shown("Room3/room3_basket5"));
		Assert.Equal(20, Globals.count["parcentage"]);

		// Starting again with the cover already gone, clearing the panels and then tapping
		// answer_after reaches the same basket state.
		p = Player.In(1, 3, "item8Use_Cover");
		p.Tap("room3_carpet", "room3detail6_carpet").Taps("panel1", 5).Taps("panel2", 2).Taps("panel3", 6).Tap("room3detail7_button_ok").Done();
		p.Tap("answer_after", "arrow_back");
		Assert.True(p.Shown("Room3/room3_basket5"));
	}

	[Fact]
	public void Room4_BrazierScarsInkMirrorAndAxe() {
		Player p = Player.In(2, 4, "item1Use_Vase", 1, 7, 11, 14, 15);
		p.Tap("room4_brazier1").Select(1).Tap("room4detail3_ash1").Done().Tap("room4detail3_hammer1");
		Assert.Equal("後は、火ね@ charlotte_ikari", p.Message);
		p.Done().Select(7).Tap("room4detail3_hammer1").Done().Tap("room4detail3_light").Done().Tap("item_get_batsu", "arrow_back");
		// From [1, 7, 11, 14, 15], items 1 and 7 are spent; the light, item 8, fills slot 0, and
		// slot 1 is left empty.
		Assert.Equal(new[] { 8, 0, 11, 14, 15 }, Globals.itemBag[0..5]);
		Assert.True(p.Shown("Room4/room4_brazier4"));

		p.Tap("room4_scar_left1").Select(8).Tap("room4detail1_scar1").Done().Tap("arrow_back");
		p.Tap("room4_scar_right1", "room4detail2_scar1").Done().Tap("room4detail2_wood_plate").Done().Tap("item_get_batsu", "arrow_back");
		Assert.True(p.Shown("Room4/room4_scar_right3"));
		p.Tap("room4_table").Select(11).Tap("room4detail4_ink_stone").Done().Tap("item_get_batsu", "arrow_back");
		// The wood plate, item 9, fills the empty slot 1, and item 11 spent on the ink stone
		// becomes item 12 in slot 2.
		Assert.Equal(new[] { 8, 9, 12, 14, 15 }, Globals.itemBag[0..5]);

		p.Tap("room4_mirror2", "room4detail5_mirror_hint");
		Assert.Equal("さっきまでは何も無かったのに？！@ charlotte_odoroki", p.Message);
		p.Done().Tap("arrow_back", "room4_mirror_stand").Select(14).Tap("room4detail6_board1").Done().Tap("room4detail6_board2");
		Assert.False(p.Shown("Room4Detail6/room4detail6_board2"));
		p.Select(15).Tap("room4detail6_ax_hole").Done().Tap("room4detail6_ax2").Done().Tap("item_get_batsu");
		// Items 14 and 15 are spent; the axe, item 16, takes slot 3 and slot 4 empties.
		Assert.Equal(new[] { 8, 9, 12, 16, 0 }, Globals.itemBag[0..5]);
	}

	[Fact]
	public void Room5_ScarsAndTheBox() {
		Player p = Player.In(2, 5, "", 8, 5);
		p.Tap("room5_scar_right1").Select(8).Tap("room5detail2_scar1").Done().Tap("room5detail2_hint");
		Assert.Equal("この数字は何でしょう？@ charlotte_odoroki", p.Message);
		p.Done().Tap("arrow_back", "room5_scar_left1", "room5detail1_scar1").Done().Tap("arrow_back", "room5_quest_box1");
		// The third digit stays hidden until item 5 is placed in its hole.
		Assert.False(p.Shown("Room5Detail5/number3"));
		p.Select(5).Tap("room5detail5_panel3_hole").Done();
		// Tap counts 2, 1 and 2 on number2 to number4 open the box.
		p.Taps("number2", 2).Taps("number3", 1).Taps("number4", 2).Tap("room5detail5_button_ok");
		Assert.Equal("やりました！！@ charlotte_warai", p.Message);
		p.Done().Tap("answer_after", "room5detail5_hairpin").Done().Tap("item_get_batsu", "arrow_back");
		// [8, 5] becomes [8, 6], because the hairpin takes the place of the spent item 5.
		Assert.Equal(new[] { 8, 6 }, Globals.itemBag[0..2]);
		Assert.True(p.Shown("Room5/room5_quest_box4"));
		Assert.True(p.Shown("Room5/room5_scar_left2"));
	}

	[Fact]
	public void Room6_StoryKeyBoxTilesAndTheDoorToRoom7() {
		Player p = Player.In(3, 6, "", 13, 9);
		// Entering room 6 sets storyEvent3 even though the flag string is empty.
		Assert.True(Globals.flags["storyEvent3"]);
		p.Tap("room6_bamboo41");
		Assert.Equal("なぜ家の中に竹の子が…@ charlotte_niga", p.Message);
		p.Done().Tap("room6detail1_bamboo1", "room6detail1_key").Done().Tap("item_get_batsu", "arrow_back");
		Assert.True(p.Shown("Room6/room6_bamboo43"));

		p.Tap("room6_quest_box1").Select(13).Tap("room6detail5_box").Done();
		// The box answer is 3, 6, 4 taps on number1 to number3.
		p.Taps("number1", 3).Taps("number2", 6).Taps("number3", 4).Tap("room6detail5_button_ok").Done();
		p.Tap("answer_after", "room6detail6_bar").Done().Tap("item_get_batsu", "arrow_back");
		// From [13, 9]: the key, item 10, is appended; item 13 is spent on the box, and the bar,
		// item 14, takes its slot 0.
		Assert.Equal(new[] { 14, 9, 10, 0 }, Globals.itemBag[0..4]);

		p.Tap("room6_quest_panel1").Select(9).Tap("room6detail7_hole").Done();
		// The panel needs buttons 3, 12 and 14 pressed, followed by OK.
		p.Tap("buton3", "buton12", "buton14", "room6detail7_button_ok").Done();
		p.host.Wait(1);
		Assert.True(p.Shown("Room6Detail7/quest"));
		// After 1.5 seconds in total the detail layout has closed and buton3 is fully opaque.
		p.host.Wait(0.5f);
		Assert.False(Control.subLayouts["Room6Detail7"].activeSelf);
		Assert.True(p.Shown("Game/arrow_back"));
		Assert.Equal(1f, p.Object("Room6Detail7/quest/buton3").GetComponent<UISprite>().alpha);
		Assert.True(p.Shown("Room6/room6_quest_panel3"));
		p.Tap("room6_fusuma1", "room6_fusuma2");
		Assert.Equal(7, Globals.nowRoom);
		Assert.Equal("まさか私の考えた謎を解かれてしまうとは…@ kyouka_naki", p.Message);
	}

	[Fact]
	public void Room7_BoxGridAxeLockCrestAndEscape() {
		Player p = Player.In(3, 7, "", 3, 12, 16, 8);
		// Item 3 opens the box; the grid then takes item 12, and the right pattern clears it
		// without any OK tap.
		p.Select(3).Tap("room7_box1").Done().Tap("room7_quest_paper1").Select(12);
		p.Tap("panel1", "panel3", "panel4", "panel5", "panel6");
		Assert.Equal("上手くいったみたいですね@ charlotte_warai", p.Message);
		p.Done().Tap("arrow_back", "room7_box2", "room7detail1_cloth").Done().Tap("item_get_batsu", "arrow_back", "room7_jewel").Done().Tap("item_get_batsu");
		// The cloth, item 13, and the jewel, item 15, replace the spent items 3 and 12 in slots 0
		// and 1.
		Assert.Equal(new[] { 13, 15, 16, 8 }, Globals.itemBag[0..4]);

		// The axe, item 16, must be reselected after each Done; only the fifth cut gives the
		// success message.
		p.Select(16).Tap("room7_bamboo11").Done().Tap("room7_bamboo21").Done().Tap("room7_bamboo31").Done().Tap("room7_bamboo41").Done().Tap("room7_bamboo51");
		Assert.Equal("やったわ！@ charlotte_warai", p.Message);
		p.Done();
		p.host.Wait(1.5f);
		Assert.False(p.Shown("Room7/bamboo"));
		Assert.True(p.Shown("Room7/room7_ladder"));

		p.Tap("room7_picture_frame", "room7detail3_quest_panel1");
		// The frame answer is 5, 4, 6, 2 taps on number1 to number4; it clears the frame and takes
		// items 16 and 8 out of the bag.
		p.Taps("number1", 5).Taps("number2", 4).Taps("number3", 6).Taps("number4", 2).Tap("room7detail4_button_ok").Done();
		Assert.Equal(new[] { 13, 15, 0, 0 }, Globals.itemBag[0..4]);
		// Both progress digits read 9 at this point.
		Assert.Equal(new[] { "9", "9" }, new[] { p.Sprite("Game/parcentage/parcentage_number1"), p.Sprite("Game/parcentage/parcentage_number2") });
		p.Tap("arrow_back", "room7_family_crest", "room7_fusuma1", "room7_fusuma2");
		Assert.Equal("ついに謎を全て解きましたね@ kyouka_naki", p.Message);
		p.Done();
		Assert.True(p.Shown("GameClear/gameclear_back"));
		p.Tap("gameclear_back");
		// Leaving the clear screen leaves only the Title layout loaded.
		Assert.Equal(new[] { "Title" }, p.Layouts);
	}
}

/// <summary>The rules the puzzles rest on.</summary>
public class PuzzleRuleTests {

	[Fact]
	public void WrongAnswers_ResetEachPuzzle() {
		Player p = Player.In(1, 2, "item3Use plateTap");
		// The counts here are right but wing1 comes before wing3, so the answer fails and wing3
		// returns to its zero sprite.
		p.Tap("room2_windmill3").Taps("wing1", 1).Taps("wing3", 3).Taps("wing2", 2).Taps("wing4", 4).Tap("room2detail5_button_ok");
		Assert.False(Globals.flags["R2_WingPanelQuestClear"]);
		Assert.Equal("room2detail5_wing30", p.Sprite("Room2Detail5/wing3"));
		p.Taps("wing3", 3).Taps("wing1", 1).Taps("wing2", 2).Taps("wing4", 4).Tap("room2detail5_button_ok");
		Assert.True(Globals.flags["R2_WingPanelQuestClear"]);

		p = Player.In(1, 3, "item8Use_Cover");
		p.Tap("room3_carpet", "room3detail6_carpet").Taps("panel1", 5).Tap("room3detail7_button_ok");
		// After a wrong answer each dial returns to its first sprite: panel1 here, number1 in room
		// 5 and number0 in rooms 6 and 7.
		Assert.Equal("room3detail7_panel1", p.Sprite("Room3Detail7/panel1"));

		p = Player.In(2, 5, "item5Use");
		p.Tap("room5_quest_box2").Taps("number2", 2).Tap("room5detail5_button_ok");
		Assert.Equal("room5detail5_number1", p.Sprite("Room5Detail5/number2"));

		p = Player.In(3, 6, "storyEvent3 item13Use item9Use");
		p.Tap("room6_quest_box2").Taps("number1", 3).Tap("room6detail5_button_ok");
		Assert.Equal("room6detail5_number0", p.Sprite("Room6Detail5/number1"));
		p.Tap("arrow_back", "room6_quest_panel2", "buton3", "buton12", "room6detail7_button_ok");
		// The panel buttons are checked too: pressing buttons 3 and 12 without 14 fails, and
		// buton3 shows buton31 again.
		Assert.Equal("room6detail7_buton31", p.Sprite("Room6Detail7/quest/buton3"));
		Assert.False(Globals.flags["R6_PanelQuestClear"]);

		p = Player.In(3, 7, "storyEvent4");
		p.Tap("room7_picture_frame", "room7detail3_quest_panel1").Taps("number1", 5).Tap("room7detail4_button_ok");
		Assert.Equal("room7detail4_number0", p.Sprite("Room7Detail4/number1"));
		Assert.False(Globals.flags["R7_PanelQuestClear"]);
	}

	[Fact]
	public void Dials_WrapAround() {
		Player p = Player.In(1, 2, "item3Use plateTap");
		p.Tap("room2_windmill3").Taps("wing2", 5);
		// Five taps bring the wing from 0 back to 0, so it cycles through five positions.
		Assert.Equal("room2detail5_wing20", p.Sprite("Room2Detail5/wing2"));
		p = Player.In(1, 3, "item8Use_Cover");
		p.Tap("room3_carpet", "room3detail6_carpet").Taps("panel1", 7);
		// Seven taps bring this panel back to its first sprite, as do six taps on the room 5
		// number, which starts at 1.
		Assert.Equal("room3detail7_panel1", p.Sprite("Room3Detail7/panel1"));
		p = Player.In(2, 5, "item5Use");
		p.Tap("room5_quest_box2").Taps("number1", 6);
		Assert.Equal("room5detail5_number1", p.Sprite("Room5Detail5/number1"));
		p = Player.In(3, 6, "storyEvent3 item13Use");
		p.Tap("room6_quest_box2").Taps("number1", 10);
		// The room 6 and room 7 digits cycle through ten values, so ten taps from 0 return to 0.
		Assert.Equal("room6detail5_number0", p.Sprite("Room6Detail5/number1"));
		p = Player.In(3, 7, "storyEvent4");
		p.Tap("room7_picture_frame", "room7detail3_quest_panel1").Taps("number4", 10);
		Assert.Equal("room7detail4_number0", p.Sprite("Room7Detail4/number4"));
	}

	[Fact]
	public void LockedPuzzles_IgnoreTapsUntilTheirItem() {
		Player p = Player.In(3, 6, "storyEvent3");
		// Without item 9 the panel only gives a message, and button 1 keeps its unpressed sprite.
		p.Tap("room6_quest_panel1", "buton1");
		Assert.Equal("ボタンが反応しません…@ charlotte_naki", p.Message);
		Assert.Equal("room6detail7_buton11", p.Sprite("Room6Detail7/quest/buton1"));
		p = Player.In(2, 5);
		p.Tap("room5_quest_box1");
		// Without item 5 the third digit stays hidden and a tap on number1 changes nothing.
		Assert.False(p.Shown("Room5Detail5/number3"));
		p.Tap("number1");
		Assert.Equal("room5detail5_number1", p.Sprite("Room5Detail5/number1"));
		p = Player.In(3, 7, "storyEvent4 item3Use_Box", 8);
		// Selecting item 8 instead of 12 leaves the grid untouched.
		p.Tap("room7_quest_paper1").Select(8).Tap("panel1");
		Assert.Equal("room7detail2_panel10", p.Sprite("Room7Detail2/panel1"));
	}

	[Fact]
	public void BambooGrid_ClearsOnTheRightPatternWithoutOK_AndOnlyThen() {
		Player p = Player.In(3, 7, "storyEvent4 item3Use_Box", 12);
		// Lighting all six panels is not the answer.
		p.Tap("room7_quest_paper1").Select(12).Tap("panel1", "panel2", "panel3", "panel4", "panel5", "panel6");
		Assert.False(Globals.flags["R7_BambooQuestClear"]);
		// Tapping panel2 again toggles it off, leaving panels 1, 3, 4, 5 and 6, which clears the
		// grid and spends item 12.
		p.Tap("panel2");
		Assert.True(Globals.flags["R7_BambooQuestClear"]);
		Assert.DoesNotContain(12, Globals.itemBag);
	}

	[Fact]
	public void AxeCuts_OnlyTheFifthStartsTheFade() {
		Player p = Player.In(3, 7, "storyEvent4 item3Use_Box", 16);
		p.Select(16).Tap("room7_bamboo11").Done().Tap("room7_bamboo21").Done().Tap("room7_bamboo31").Done().Tap("room7_bamboo41").Done();
		// Four cuts and a two-second wait still leave the bamboo shown.
		p.host.Wait(2);
		Assert.True(p.Shown("Room7/bamboo"));
		Assert.Equal("やったわ！@ charlotte_warai", p.Tap("room7_bamboo51").Message);
		p.host.Wait(0.75f);
		// Halfway through the 1.5-second fade, the bamboo alpha lies strictly between fully opaque
		// and fully clear.
		Assert.InRange(p.Object("Room7/bamboo/room7_bamboo").GetComponent<UISprite>().alpha, 0.01f, 0.99f);
		p.host.Wait(0.75f);
		Assert.False(p.Shown("Room7/bamboo"));
		// The finished fade hides the bamboo and leaves the progress counter at 10.
		Assert.Equal(10, Globals.count["parcentage"]);
	}
}
