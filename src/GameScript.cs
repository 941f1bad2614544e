/*
 * Runs the in-game screen: a command script that advances one text per tap, the eight-slot item
 * bar, the arrows that move between rooms and areas, and the progress counter. All state is static
 * and shared. Initialize must run after Control.subLayouts is filled, because it builds the GO and
 * GO_event name tables that every later method indexes. Every room change ends in
 * SetActiveRoomLayout, which shows one room, lets that room refresh itself and saves. The arrow
 * methods record the last room arrow setup, so the back arrow can restore it when a close-up is
 * closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// ゲーム画面: イベント、アイテム欄、矢印と部屋移動、進行度
/// </summary>
public class GameScript : MonoBehaviour {

	/// <summary>
	/// Child objects of the Game and Event layouts, keyed by name; indexing a name that is not
	/// there throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_event = new Dictionary<string, GameObject>();

	/// <summary>
	/// 選択中のアイテム欄（0から7）
	/// </summary>
	public static int selectItemNum = 0;

	/*
	 * イベントの命令と次に実行する位置
	 */
	private static string[] eventCommands = new string[0];
	/// <summary>
	/// Index of the next command to run; NextEvent advances it before running a command, so a tap
	/// resumes just after the text on screen.
	/// </summary>
	private static int eventIndex = 0;

	/*
	 * 詳細から戻った時の部屋の矢印
	 */
	private static bool detailMode = false;
	/// <summary>
	/// Arrow setup that OnClick_Back re-applies when it leaves a close-up; it starts as the
	/// left-and-right room setup.
	/// </summary>
	private static Action roomModeArrow = SetRoomModeArrow;

	/*
	 * ObjectMoveOut する前の位置
	 */
	private static Dictionary<Transform, Vector3> placedPosition = new Dictionary<Transform, Vector3>();

	/// <summary>
	/// Called once from MainScript.Start after the layouts are registered; every handler below
	/// captures nothing but static state, so the bindings stay valid for the whole session.
	/// </summary>
	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Game"]);
		GO_event = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Event"]);
		// Forgets recorded positions, so ObjectMoveIn does nothing for an object until it has been
		// moved out again.
		placedPosition.Clear();

		//イベント中のタップで次へ
		ClickEvent.SetOnClickEvent(GO_event["event_tap"], () => {
			NextEvent();
		});
		//ゲームクリア画面のタップでタイトルへ
		ClickEvent.SetOnClickEvent(Control.subLayouts["GameClear"].transform.Find("gameclear_back"), () => {
			foreach (GameObject layout in Control.subLayouts.Values) {
				layout.SetActive(false);
			}
			Control.subLayouts["Title"].SetActive(true);
		});

		//矢印
		ClickEvent.SetOnClickEvent(GO["arrow_left"], () => {
			OnClick_Left();
		});
		ClickEvent.SetOnClickEvent(GO["arrow_right"], () => {
			OnClick_Right();
		});
		ClickEvent.SetOnClickEvent(GO["arrow_back"], () => {
			OnClick_Back();
		});

		//アイテム欄
		for (int i = 1; i <= 8; i++) {
			// Each closure needs its own copy: a for-loop variable is shared, so capturing i would
			// leave every handler holding the final value 9, which is one past the last slot.
			// Button item1 maps to slot 0.
			int slot = i - 1;
			ClickEvent.SetOnClickEvent(GO["item" + i], () => {
				OnClick_Item(slot);
			});
		}

		ClickEvent.SetOnClickEvent(GO["hint_button"], () => {
			HintPop.HintConnectConf();
		});
	}

	/*
	 * イベント
	 */
	public static void StartEventMode(params string[] commands) {
		// Replaces any script already running and restarts it from its first command.
		eventCommands = commands;
		eventIndex = 0;
		Control.subLayouts["Event"].SetActive(true);
		NextEvent();
	}

	/// <summary>
	/// 次のテキストまで実行する。テキストはタップを待つ。最後まで行ったらイベント画面を閉じる。
	/// </summary>
	private static void NextEvent() {
		// Both windows are hidden first, so only the window of the text that stops the loop is
		// visible, and none is left open when the script ends.
		GO_event["message"].SetActive(false);
		GO_event["story"].SetActive(false);
		while (eventIndex < eventCommands.Length) {
			// Splits on the first space only: "flag vaseTap true" gives the command "flag" and the
			// argument "vaseTap true", and a text keeps its inner spaces. A bare "text" has no
			// second part, so its argument is "". An unknown command matches no case and is
			// skipped.
			string[] command = eventCommands[eventIndex++].Split(new char[] { ' ' }, 2);
			string argument = command.Length > 1 ? command[1] : "";
			switch (command[0]) {
			case "text":
			case "textonly":
				//メッセージの無い "text" は何も出さず待たない
				if (argument != "") {
					ShowText("message", argument);
					// Returning leaves eventIndex on the next command; the next event_tap resumes
					// from there.
					return;
				}
				break;
			case "textbig":
				if (argument != "") {
					ShowText("story", argument);
					return;
				}
				break;
			case "voice":
				// The argument is appended as is: "voice 3" plays "Sound/voice3".
				Sound.PlaySE("Sound/voice" + argument);
				break;
			case "flag":
				// "vaseTap true" sets flags["vaseTap"] to true. The indexer adds a key that is not
				// yet present. bool.Parse accepts only true or false, in any case, and a missing
				// value throws IndexOutOfRangeException.
				string[] flag = argument.Split(' ');
				Globals.flags[flag[0]] = bool.Parse(flag[1]);
				break;
			case "changeimagesbyflag()":
				ChangeImagesByFlag();
				break;
			case "gameclear":
				// Does not stop the loop: later commands still run, and the Event layout is closed
				// after the last one.
				Control.subLayouts["GameClear"].SetActive(true);
				break;
			}
		}
		// Reached only when no text is left to wait on.
		Control.subLayouts["Event"].SetActive(false);
	}

	/// <summary>
	/// "メッセージ@ 表情" を窓に出す。表情が無ければ顔を隠す。
	/// </summary>
	private static void ShowText(string window, string argument) {
		// Only the first '@' splits: "Hello@ smile" shows "Hello" and the face "smile" after
		// trimming. "Hello@" shows "Hello" with the face hidden, and text without '@' is shown
		// whole with the face hidden.
		int at = argument.IndexOf('@');
		string face = at < 0 ? "" : argument.Substring(at + 1).Trim();
		GO_event[window].SetActive(true);
		GO_event[window + "_text"].GetComponent<UILabel>().text = at < 0 ? argument : argument.Substring(0, at);
		GO_event[window + "_face"].SetActive(face != "");
		if (face != "") {
			ImageUtils.ChangeSprite(GO_event[window + "_face"], face);
		}
	}

	/// <summary>
	/// Redraws the current room from its flags; a room number outside 1 to 7 does nothing.
	/// </summary>
	public static void ChangeImagesByFlag() {
		switch (Globals.nowRoom) {
		case 1: Room1.ChangeImagesByFlag(); break;
		case 2: Room2.ChangeImagesByFlag(); break;
		case 3: Room3.ChangeImagesByFlag(); break;
		case 4: Room4.ChangeImagesByFlag(); break;
		case 5: Room5.ChangeImagesByFlag(); break;
		case 6: Room6.ChangeImagesByFlag(); break;
		case 7: Room7.ChangeImagesByFlag(); break;
		}
	}

	/*
	 * 画面外(x = 1500)へ出す、元の位置へ戻す
	 */
	public static void ObjectMoveOut(GameObject target) {
		ObjectMoveOut(target.transform);
	}
	/// <summary>
	/// Only the first position is recorded, so moving an object out twice still lets ObjectMoveIn
	/// return it to where it started. The object goes to local (1500, 0, 0), which drops its own y
	/// and z.
	/// </summary>
	public static void ObjectMoveOut(Transform target) {
		if (!placedPosition.ContainsKey(target)) {
			placedPosition[target] = target.localPosition;
		}
		target.localPosition = new Vector3(1500, 0, 0);
	}
	public static void ObjectMoveIn(GameObject target) {
		ObjectMoveIn(target.transform);
	}
	/// <summary>
	/// Objects that were never moved out are left where they are. The recorded position is kept, so
	/// every later in-and-out cycle returns to the first recorded spot.
	/// </summary>
	public static void ObjectMoveIn(Transform target) {
		Vector3 placed;
		if (placedPosition.TryGetValue(target, out placed)) {
			target.localPosition = placed;
		}
	}

	/*
	 * アイテム
	 */
	public static void GetItem(int itemNumber) {
		// 0 marks an empty slot, and the item goes into the first one. With all eight slots taken,
		// the item is dropped without a change. itemAll turns true once no 0 is left, for example
		// when the eighth slot has just been filled.
		int slot = Array.IndexOf(Globals.itemBag, 0);
		if (slot >= 0) {
			Globals.itemBag[slot] = itemNumber;
		}
		//空きが無くなったら拾えない
		Globals.flags["itemAll"] = Array.IndexOf(Globals.itemBag, 0) < 0;
		SetItemImage();
	}

	/// <summary>
	/// Clears only the first slot that holds this number. itemAll is set false even when the item
	/// was not in the bag.
	/// </summary>
	public static void LostItem(int itemNumber) {
		int slot = Array.IndexOf(Globals.itemBag, itemNumber);
		if (slot >= 0) {
			Globals.itemBag[slot] = 0;
		}
		if (Globals.selectedItem == itemNumber) {
			Globals.selectedItem = 0;
		}
		Globals.flags["itemAll"] = false;
		SetItemImage();
	}

	/// <summary>
	/// Slot i is drawn on button "item" + (i + 1), as "item_none" or "item_N". "_select" is added
	/// only on the selected slot, and only while it still holds the selected item: item 1 selected
	/// in slot 7 shows "item_1_select" on item8.
	/// </summary>
	public static void SetItemImage() {
		for (int i = 0; i < Globals.itemBag.Length; i++) {
			int item = Globals.itemBag[i];
			string sprite = item == 0 ? "item_none" : "item_" + item;
			if (item != 0 && i == selectItemNum && item == Globals.selectedItem) {
				sprite += "_select";
			}
			ImageUtils.ChangeSprite(GO["item" + (i + 1)], sprite);
		}
	}

	/// <summary>
	/// タップで選択、選択中をもう一度タップで拡大（ItemGet）
	/// </summary>
	private static void OnClick_Item(int slot) {
		// A tap on an empty slot is ignored. A second tap on the slot that is already selected
		// opens the ItemGet zoom with "item_get_N". A tap on any other slot selects it and redraws
		// the bar.
		int item = Globals.itemBag[slot];
		if (item == 0) {
			return;
		}
		if (slot == selectItemNum && item == Globals.selectedItem) {
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_" + item);
			Control.subLayouts["ItemGet"].SetActive(true);
		} else {
			selectItemNum = slot;
			Globals.selectedItem = item;
			SetItemImage();
		}
	}

	/*
	 * 矢印
	 */
	private static void SetArrow(bool left, bool right, bool back) {
		GO["arrow_left"].SetActive(left);
		GO["arrow_right"].SetActive(right);
		GO["arrow_back"].SetActive(back);
	}
	/// <summary>
	/// Each room arrow setup records itself through SetRoomArrow, so the back arrow can restore it
	/// after a close-up.
	/// </summary>
	public static void SetRoomModeArrow() {
		SetArrow(true, true, false);
		SetRoomArrow(SetRoomModeArrow);
	}
	public static void SetRoomLeftOnlyModeArrow() {
		SetArrow(true, false, false);
		SetRoomArrow(SetRoomLeftOnlyModeArrow);
	}
	public static void SetRoomRightOnlyModeArrow() {
		SetArrow(false, true, false);
		SetRoomArrow(SetRoomRightOnlyModeArrow);
	}
	public static void SetRoomLeftNoneModeArrow() {
		SetArrow(false, true, true);
		SetRoomArrow(SetRoomLeftNoneModeArrow);
	}
	public static void SetRoomBackOnlyModeArrow() {
		SetArrow(false, false, true);
		SetRoomArrow(SetRoomBackOnlyModeArrow);
	}
	private static void SetRoomArrow(Action arrow) {
		detailMode = false;
		roomModeArrow = arrow;
	}
	/// <summary>
	/// Leaves roomModeArrow unchanged, so the room's own setup is still there to restore.
	/// </summary>
	public static void SetDetailModeArrow() {
		SetArrow(false, false, true);
		detailMode = true;
	}

	/// <summary>
	/// Area 1 runs rooms 3, 1, 2 from left to right, and area 2 runs rooms 4, 5. Any other room
	/// ignores the tap.
	/// </summary>
	private static void OnClick_Left() {
		switch (Globals.nowRoom) {
		case 1: MoveRoom(3); break;
		case 2: MoveRoom(1); break;
		case 5: MoveRoom(4); break;
		}
	}

	private static void OnClick_Right() {
		switch (Globals.nowRoom) {
		case 1: MoveRoom(2); break;
		case 3: MoveRoom(1); break;
		case 4: MoveRoom(5); break;
		}
	}

	/// <summary>
	/// 詳細では開いている詳細を閉じて部屋の矢印に。部屋では前のエリアへ（エリア3へは部屋2の扉から入る）。
	/// </summary>
	private static void OnClick_Back() {
		// Hides every layout whose name starts with "Room" + room + "Detail", such as
		// Room1Detail1. The recorded room setup then shows the arrows again and clears detailMode.
		if (detailMode) {
			foreach (KeyValuePair<string, GameObject> layout in Control.subLayouts) {
				if (layout.Key.StartsWith("Room" + Globals.nowRoom + "Detail")) {
					layout.Value.SetActive(false);
				}
			}
			roomModeArrow();
			return;
		}
		// Room 4 returns to area 1, room 1, and room 6 returns to area 1, room 2, each with a
		// blackout. Room 7 steps back to room 6 in the same area. Back does nothing in any other
		// room.
		switch (Globals.nowRoom) {
		case 4: MoveArea(1, 1); break;
		case 6: MoveArea(1, 2); break;
		case 7: MoveRoom(6); break;
		}
	}

	private static void MoveRoom(int room) {
		Globals.nowRoom = room;
		SetActiveRoomLayout();
	}

	/// <summary>
	/// The globals are set first because ChangeTexture and SetActiveRoomLayout read them. BlackOut
	/// runs last, so the fade starts once the new room is already in place.
	/// </summary>
	private static void MoveArea(int area, int room) {
		Globals.nowArea = area;
		Globals.nowRoom = room;
		ChangeTexture();
		SetActiveRoomLayout();
		BlackOut();
	}

	/// <summary>
	/// 今の部屋だけを出して OnChangeRoom、セーブ
	/// </summary>
	public static void SetActiveRoomLayout() {
		// Detail layouts such as "Room1Detail1" also start with "Room" but never equal "Room1", so
		// any open close-up is hidden as well.
		foreach (KeyValuePair<string, GameObject> layout in Control.subLayouts) {
			if (layout.Key.StartsWith("Room")) {
				layout.Value.SetActive(layout.Key == "Room" + Globals.nowRoom);
			}
		}
		switch (Globals.nowRoom) {
		case 1: Room1.OnChangeRoom(); break;
		case 2: Room2.OnChangeRoom(); break;
		case 3: Room3.OnChangeRoom(); break;
		case 4: Room4.OnChangeRoom(); break;
		case 5: Room5.OnChangeRoom(); break;
		case 6: Room6.OnChangeRoom(); break;
		case 7: Room7.OnChangeRoom(); break;
		}
		// Every room change is saved, so Continue resumes in this room.
		Globals.Save();
	}

	/// <summary>
	/// エリアの背景
	/// </summary>
	public static void ChangeTexture() {
		// "background_area" + area, for example "background_area1" for area 1.
		ImageUtils.ChangeSprite(GO["background"], "background_area" + Globals.nowArea);
	}

	/// <summary>
	/// 暗転から1秒でフェードイン
	/// </summary>
	public static void BlackOut() {
		// Each eased value is written into the black sprite's alpha, and the completion callback
		// hides the layout again; the tests expect it to be gone after one second.
		Control.subLayouts["BlackOut"].SetActive(true);
		Easing.EasyStart("blackOut", Easing.Type.Linear, 1f, 1f, 0f, (float result) => {
			Control.subLayouts["BlackOut"].transform.Find("black").GetComponent<UISprite>().alpha = result;
		}, () => {
			Control.subLayouts["BlackOut"].SetActive(false);
		});
	}

	/// <summary>
	/// 進行度を2桁で、100は3桁で。オープニング中（parcentageImageOff）は隠す。
	/// </summary>
	public static void ParcentageImage() {
		// While the flag is set, the whole counter is moved off-screen. Otherwise it is moved
		// back, and number0, the leading digit, is shown only from 100 on. The tests expect 100 to
		// read 1, 0, 0 across number0 to number2.
		if (Globals.flags["parcentageImageOff"]) {
			ObjectMoveOut(GO["parcentage"]);
		} else {
			ObjectMoveIn(GO["parcentage"]);
			if (Globals.count["parcentage"] >= 100) {
				ObjectMoveIn(GO["parcentage_number0"]);
			} else {
				ObjectMoveOut(GO["parcentage_number0"]);
			}
			ImageUtils.SetImageNumbers(Globals.count["parcentage"], new Transform[] { GO["parcentage_number0"].transform, GO["parcentage_number1"].transform, GO["parcentage_number2"].transform });
		}
	}

	/// <summary>
	/// Hides every ad and then shows one banner at (0, -504); the hint screens bring this layout
	/// back when they close.
	/// </summary>
	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();

		adManager.HideAll();
		adManager.ShowSelect("DornetroBannerAd");
		adManager.Get("DornetroBannerAd").Move(0, -504);
	}
}
