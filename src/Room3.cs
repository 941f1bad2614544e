/*
 * Runs one room of a point-and-click scene. Initialize finds eight detail overlays and the child
 * objects of the room and of each overlay, then wires click handlers that open overlays, give or
 * use up items, and start dialogue. Visible state comes only from the shared Globals flag tables.
 * Each handler changes a flag and then calls ChangeImagesByFlag, which moves every affected object
 * in or out to match. OnChangeRoom closes all overlays, clears the flags that last for one visit
 * and resets the three-panel puzzle. Initialize must run first, because every other method reads
 * the static maps and layout references it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room3 : MonoBehaviour {
	
	/// <summary>
	/// These stay null until Initialize assigns them, so OnChangeRoom or any handler called earlier
	/// would throw a NullReferenceException.
	/// </summary>
	public static GameObject detailLayout1,
		detailLayout2,
		detailLayout3,
		detailLayout4,
		detailLayout5,
		detailLayout6,
		detailLayout7,
		detailLayout8;
	/// <summary>
	/// The empty dictionaries created here are replaced wholesale in Initialize by the child maps
	/// returned from FindAllChildrenGameObject.
	/// </summary>
	public static Dictionary<string, GameObject>
		GO = new Dictionary<string, GameObject>(),
		GO_detail1 = new Dictionary<string, GameObject>(),
		GO_detail2 = new Dictionary<string, GameObject>(),
		GO_detail3 = new Dictionary<string, GameObject>(),
		GO_detail4 = new Dictionary<string, GameObject>(),
		GO_detail5 = new Dictionary<string, GameObject>(),
		GO_detail6 = new Dictionary<string, GameObject>(),
		GO_detail7 = new Dictionary<string, GameObject>(),
		GO_detail8 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Puzzle state for the three panels. Only indices 1 to 3 are read or written in this class,
	/// each holding a face number from 1 to 7. Index 0 is never touched.
	/// </summary>
	public static int[] panel = {0,1,1,1};

	public static void Initialize(){
		// Control.subLayouts must already hold every key named here, because a Dictionary indexer
		// throws KeyNotFoundException for a missing key.
		detailLayout1 = Control.subLayouts["Room3Detail1"];
		detailLayout2 = Control.subLayouts["Room3Detail2"];
		detailLayout3 = Control.subLayouts["Room3Detail3"];
		detailLayout4 = Control.subLayouts["Room3Detail4"];
		detailLayout5 = Control.subLayouts["Room3Detail5"];
		detailLayout6 = Control.subLayouts["Room3Detail6"];
		detailLayout7 = Control.subLayouts["Room3Detail7"];
		detailLayout8 = Control.subLayouts["Room3Detail8"];
		
		// Every later lookup such as GO["room3_window"] or GO_detail7["panel1"] likewise assumes
		// the named child appears in these maps.
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room3"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject(detailLayout7);
		GO_detail8 = GameObjectUtils.FindAllChildrenGameObject(detailLayout8);
		
		#region ------------------------ ClickHotSpot
		// HintPop.UPCoin gets two callbacks: the first collects this coin and the second activates
		// the TitlePop layout.
		ClickEvent.SetOnClickEvent(GO_detail4["hint_coin3"], () => {
			HintPop.UPCoin(HintPop.coinGet, ()=>{
				HintCoin3Get(); }, ()=>{
				Control.subLayouts["TitlePop"].SetActive(true); });
		});
		ClickEvent.SetOnClickEvent(GO_detail4["hint_coin4"], () => {
			HintPop.UPCoin(HintPop.coinGet, ()=>{
				HintCoin4Get(); }, ()=>{
				Control.subLayouts["TitlePop"].SetActive(true); });
		});
		ClickEvent.SetOnClickEvent(GO_detail1["hint_coin5"], () => {
			HintPop.UPCoin(HintPop.coinGet, ()=>{
				HintCoin5Get(); }, ()=>{
				Control.subLayouts["TitlePop"].SetActive(true); });
		});
		
		// Each room hotspot follows the same order: switch the arrows to detail mode, then
		// activate the overlay.
		ClickEvent.SetOnClickEvent(GO["room3_hanging_scroll"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_scroll1"], () => OnClickDetail_ScrollTap());
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_hammer"], () => OnClickDetail_HammerGet());
		
		ClickEvent.SetOnClickEvent(GO["room3_window"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_fish_bait"], () => OnClickDetail_FishBaitGet());
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_vase_left"], () => OnClickDetail_VaseTap_Left());
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_vase_right"], () => OnClickDetail_VaseTap_Right());
		
		// Both scar objects open the same overlay. The lambda does not read i, so the loop
		// variable needs no copy here.
		for(int i = 1; i <= 2; i++){
			ClickEvent.SetOnClickEvent(GO["room3_scar" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_scar1"], () => OnClickDetail_ScissorsUse());
		
		ClickEvent.SetOnClickEvent(GO["room3_chest_door_left"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
			Sound.PlaySE("Sound/slide_door");
		});
		// Until flag item10Use is set, a click only tries the key through OnClickDetail_KeyUse.
		// Even a successful unlock does not open the overlay; a later click does.
		ClickEvent.SetOnClickEvent(GO["room3_chest_door_right"], () => {
			if(!Globals.flags["item10Use"]){
				OnClickDetail_KeyUse();
			}
			else{
				GameScript.SetDetailModeArrow();
				detailLayout5.SetActive(true);
				Sound.PlaySE("Sound/slide_door");
			}
		});
		ClickEvent.SetOnClickEvent(GO_detail5["room3detail5_brush"], () => OnClickDetail_BrushGet());
		
		ClickEvent.SetOnClickEvent(GO["room3_carpet"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(true);
		});
		// This single hotspot leads two ways. Before the panel puzzle is solved it swaps overlay 6
		// for the puzzle overlay 7. After that it marks the basket open, refreshes the images and
		// shows overlay 8 instead.
		ClickEvent.SetOnClickEvent(GO_detail6["room3detail6_carpet"], () => {
			if(!Globals.flags["R3_PanelQuestClear"]){
				GameScript.SetDetailModeArrow();
				detailLayout6.SetActive(false);
				detailLayout7.SetActive(true);
			}
			else{
				GameScript.SetDetailModeArrow();
				Globals.flags["basketOpen"] = true;
				ChangeImagesByFlag();
				detailLayout6.SetActive(false);
				detailLayout8.SetActive(true);
			}
		});
		
		ClickEvent.SetOnClickEvent(GO_detail7["room3detail7_cover"], () => OnClickDetail_ScissorsUse_Cover());
		
		for(int i = 1; i <= 3; i++){
			// The copy is needed because C# closures capture the for variable itself, not its
			// value. Without the copy, every panel handler would read i after the loop ends, which
			// is 4, and index past the panel slots.
			int i_copy3 = i;
			ClickEvent.SetOnClickEvent(GO_detail7["panel" + i], () => {
				if(!Globals.flags["R3_PanelQuestClear"]){
					R3_PanelQuestClickPanel(i_copy3);
				}
			});
		}
		// The OK button only checks the answer while the puzzle is unsolved, so pressing it after
		// clearing does nothing.
		ClickEvent.SetOnClickEvent(GO_detail7["room3detail7_button_ok"], () => {
			if(!Globals.flags["R3_PanelQuestClear"]){
				R3_PanelQuestClearJudge();
			}
		});
		// ChangeImagesByFlag moves answer_after in only once the puzzle is cleared. This path
		// therefore matches the solved branch of the carpet hotspot, but leaves from overlay 7.
		ClickEvent.SetOnClickEvent(GO_detail7["answer_after"], () => {
			GameScript.SetDetailModeArrow();
			Globals.flags["basketOpen"] = true;
			ChangeImagesByFlag();
			detailLayout7.SetActive(false);
			detailLayout8.SetActive(true);
		});
		
		ClickEvent.SetOnClickEvent(GO_detail8["room3detail8_button1"], () => OnClickDetail_ButtonPush());
		
		/* 視点をズームして見たときのクリック動作 */
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_hole"], ()=>{
			// The hole only responds once flag item1Get is true; before that the click is ignored.
			if(!Globals.flags["item1Get"]){ return; }
			GameScript.StartEventMode(
				"text どんな意味だろう…@ charlotte_komari"
				);
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_scar2"], ()=>{
			GameScript.StartEventMode(
				"text 何も無いですね@ charlotte_naki"
				);
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_object"], ()=>{
			GameScript.StartEventMode(
				"text 風鈴ですね@ charlotte_warai"
				);
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_scroll"], ()=>{
			GameScript.StartEventMode(
				"text 巻物ですね@ charlotte_hohoemi"
				);
		});
		ClickEvent.SetOnClickEvent(GO_detail5["room3detail5_vase"], ()=>{
			GameScript.StartEventMode(
				"text 壷多すぎじゃない？@ charlotte_niga"
				);
		});
		ClickEvent.SetOnClickEvent(GO_detail5["room3detail5_object"], ()=>{
			GameScript.StartEventMode(
				"text いろんな楽器があるわ@ charlotte_hohoemi"
				);
		});
		#endregion

	}

	/// <summary>
	/// Hides all eight overlays, so the room always starts in its main view.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		detailLayout7.SetActive(false);
		detailLayout8.SetActive(false);
		// These three flags last for one visit, so the tapped scroll and both vases return to
		// their first images on each entry.
		Globals.flags["scrollTap"] = false;
		Globals.flags["vaseTap_Left"] = false;
		Globals.flags["vaseTap_Right"] = false;
		// Called before ChangeImagesByFlag so the panel sprites are set again for this visit.
		R3_PanelQuestResetPanel();
		
		GameScript.SetRoomRightOnlyModeArrow();
		ChangeImagesByFlag();
	}
	void Loop(){
	}
	
	/**
	 * Flagによって画像差し替え処理
	 */
	public static void ChangeImagesByFlag(){
		// ヒントコイン
		if(!Globals.coinFlags["hintCoin3Get"]){
			// An uncollected coin sits at its place in the overlay. A collected one is moved to
			// (1500, 0, 0) instead of being deactivated.
			GO_detail4["hint_coin3"].transform.localPosition = new Vector3(65, 155, 0);
		}
		else{
			GO_detail4["hint_coin3"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		if(!Globals.coinFlags["hintCoin4Get"]){
			GO_detail4["hint_coin4"].transform.localPosition = new Vector3(-120, -225, 0);
		}
		else{
			GO_detail4["hint_coin4"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		if(!Globals.coinFlags["hintCoin5Get"]){
			GO_detail1["hint_coin5"].transform.localPosition = new Vector3(5, 330, 0);
		}
		else{
			GO_detail1["hint_coin5"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		
		// メインメニュー
		
		// 金魚の餌
		if(!Globals.flags["item4Get"]){
			GameScript.ObjectMoveIn(GO["room3_fish_bait"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room3_fish_bait"]);
		}
		
		// 戸棚左端の六甲壷
		GameScript.ObjectMoveIn(GO["room3_vase_left1"]);
		GameScript.ObjectMoveOut(GO["room3_vase_left2"]);
		
		// 戸棚右端の祖谷壷
		GameScript.ObjectMoveIn(GO["room3_vase_right1"]);
		GameScript.ObjectMoveOut(GO["room3_vase_right2"]);
		
		// 戸棚の隙間
		if(!Globals.flags["item8Use_Scar_3"]){
			GameScript.ObjectMoveIn(GO["room3_scar1"]);
			GameScript.ObjectMoveOut(GO["room3_scar2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room3_scar1"]);
			GameScript.ObjectMoveIn(GO["room3_scar2"]);
		}
		
		// 戸棚
		if(!Globals.flags["item8Use_Cover"]){
			GameScript.ObjectMoveIn(GO["room3_basket1"]);
			GameScript.ObjectMoveOut(GO["room3_basket2"]);
			GameScript.ObjectMoveOut(GO["room3_basket3"]);
			GameScript.ObjectMoveOut(GO["room3_basket4"]);
			GameScript.ObjectMoveOut(GO["room3_basket5"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room3_basket1"]);
			GameScript.ObjectMoveOut(GO["room3_basket2"]);
			if(!Globals.flags["R3_PanelQuestClear"]){
				GameScript.ObjectMoveIn(GO["room3_basket3"]);
				GameScript.ObjectMoveOut(GO["room3_basket4"]);
				GameScript.ObjectMoveOut(GO["room3_basket5"]);
			}
			else{
				GameScript.ObjectMoveOut(GO["room3_basket3"]);
				if(!Globals.flags["basketOpen"]){
					GameScript.ObjectMoveIn(GO["room3_basket4"]);
					GameScript.ObjectMoveOut(GO["room3_basket5"]);
				}
				else{
					GameScript.ObjectMoveOut(GO["room3_basket4"]);
					GameScript.ObjectMoveIn(GO["room3_basket5"]);
				}
			}
		}
		
		/* ここから詳細図 */
		// 掛け軸
		if(!Globals.flags["scrollTap"]){
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_scroll1"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_scroll2"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_hammer"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_scroll1"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_scroll2"]);
			if(!Globals.flags["item1Get"]){
				GameScript.ObjectMoveIn(GO_detail1["room3detail1_hammer"]);
			}
			else{
				GameScript.ObjectMoveOut(GO_detail1["room3detail1_hammer"]);
			}
		}
		
		// 窓
		if(!Globals.flags["item4Get"]){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_fish_bait"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_fish_bait"]);
		}
		
		// 左の壷
		if(!Globals.flags["vaseTap_Left"]){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_vase_left1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_vase_left2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_vase_left1"]);
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_vase_left2"]);
		}
		
		// 右の壷
		if(!Globals.flags["vaseTap_Right"]){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_vase_right1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_vase_right2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_vase_right1"]);
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_vase_right2"]);
		}
		
		// 戸棚の隙間
		if(!Globals.flags["item8Use_Scar_3"]){
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_scar1"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_scar2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_scar1"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_scar2"]);
		}
		
		// 刷毛
		if(!Globals.flags["item11Get"]){
			GameScript.ObjectMoveIn(GO_detail5["room3detail5_brush"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail5["room3detail5_brush"]);
		}
		
		// 戸棚
		if(!Globals.flags["item8Use_Cover"]){
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_cover"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_cover"]);
		}
		// quest1 is moved out in every branch. quest2 shows while the puzzle is unsolved. quest3
		// and the lid show after solving, until the basket is opened.
		if(!Globals.flags["R3_PanelQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_quest1"]);
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_quest2"]);
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_quest3"]);
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_basket_lid"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_quest1"]);
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_quest2"]);
			if(!Globals.flags["basketOpen"]){
				GameScript.ObjectMoveIn(GO_detail6["room3detail6_quest3"]);
				GameScript.ObjectMoveIn(GO_detail6["room3detail6_basket_lid"]);
			}
			else{
				GameScript.ObjectMoveOut(GO_detail6["room3detail6_quest3"]);
				GameScript.ObjectMoveOut(GO_detail6["room3detail6_basket_lid"]);
			}
		}
		// Overlay 6 and overlay 8 both follow the buttonPush flag, so the two views of the button
		// stay in step.
		if(!Globals.flags["buttonPush"]){
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_button1"]);
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_button2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_button1"]);
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_button2"]);
		}
		
		// 戸棚(謎解き)
		if(!Globals.flags["item8Use_Cover"]){
			GameScript.ObjectMoveIn(GO_detail7["room3detail7_cover"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail7["room3detail7_cover"]);
		}
		if(!Globals.flags["R3_PanelQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail7["answer_after"]);
		}
		else{
			GameScript.ObjectMoveIn(GO_detail7["answer_after"]);
		}
		
		// ボタン
		if(!Globals.flags["buttonPush"]){
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_button1"]);
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_button2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_button1"]);
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_button2"]);
		}
	}

	/// <summary>
	/// Sets the coin flag and adds one to the shared coin count, then shows the item-get popup with
	/// the coin sprite. It refreshes the images so the coin moves away from its spot.
	/// </summary>
	public static void HintCoin3Get(){
		Globals.coinFlags["hintCoin3Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		// Sends an analytics event tagged with this coin's number. HintCoin4Get and HintCoin5Get
		// differ only in the flag and this tag.
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "3");
	}
	public static void HintCoin4Get(){
		Globals.coinFlags["hintCoin4Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "4");
	}
	
	public static void HintCoin5Get(){
		Globals.coinFlags["hintCoin5Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "5");
	}
	/// <summary>
	/// Sets a flag that only lasts for this visit, since OnChangeRoom clears it again.
	/// </summary>
	public static void OnClickDetail_ScrollTap(){
		Globals.flags["scrollTap"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/paper");
	}
	/// <summary>
	/// Checks flag itemAll first. When it is set, nothing is granted and only the full-inventory
	/// message appears.
	/// </summary>
	public static void OnClickDetail_HammerGet(){
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(1);
			Globals.flags["item1Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_1");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			// The second string is passed to StartEventMode as a follow-up command that names
			// ChangeImagesByFlag.
			GameScript.StartEventMode(
				"text 何でこんなところに木槌が！@ charlotte_odoroki",
				"changeimagesbyflag()"
				);
			// Each item pickup adds 1 to this shared counter and redraws its image. Other steps
			// add different amounts: the button adds 10 and solving the puzzle adds 6.
			Globals.count["parcentage"] = Globals.count["parcentage"] + 1;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
		}
	}
	
	/// <summary>
	/// Same pickup sequence as the hammer, for item 4. The item4Get flag also hides the bait in the
	/// main view and in overlay 2.
	/// </summary>
	public static void OnClickDetail_FishBaitGet () {
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(4);
			Globals.flags["item4Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_4");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode(
				"text 金魚の餌みっけ@ charlotte_warai",
				"changeimagesbyflag()"
				);
			Globals.count["parcentage"] = Globals.count["parcentage"] + 1;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
		}
	}
	
	/// <summary>
	/// Only selected item 8 cuts the cover. Item 2 gets its own refusal line, and any other
	/// selection gets a default line.
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Cover(){
		if(Globals.selectedItem == 8){
			Globals.flags["item8Use_Cover"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/cutting");
			GameScript.StartEventMode(
				"text えいっ！！@ charlotte_ikari"
				);
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "5");
		}
		else if(Globals.selectedItem == 2){
			GameScript.StartEventMode(
				"text これじゃあ、切れないみたい…@ charlotte_komari"
				);
		}
		else{
			GameScript.StartEventMode(
				"text ワラが邪魔してボタンが押せない…@ charlotte_komari"
				);
		}
	}
	/// <summary>
	/// There is no guard here, but once buttonPush is set, ChangeImagesByFlag moves button1 out.
	/// That is the object this handler is wired to.
	/// </summary>
	public static void OnClickDetail_ButtonPush(){
		Globals.flags["buttonPush"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/light");
		GameScript.StartEventMode(
			"text ポチっと@ charlotte_warai"
			);
		Globals.count["parcentage"] = Globals.count["parcentage"] + 10;
		GameScript.ParcentageImage();
	}
	/// <summary>
	/// Item 10 is removed with LostItem before the flag is set. Without it selected, the door only
	/// reports that it is locked.
	/// </summary>
	public static void OnClickDetail_KeyUse(){
		if(Globals.selectedItem == 10){
			GameScript.LostItem(10);
			Globals.flags["item10Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			GameScript.StartEventMode(
				"text 開きました@ charlotte_warai"
				);
			Globals.count["parcentage"] = Globals.count["parcentage"] + 1;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(
				"text カギがかかってる@ charlotte_komari"
				);
		}
	}
	/// <summary>
	/// Same pickup sequence as the hammer, for item 11. The item11Get flag hides the brush in
	/// overlay 5.
	/// </summary>
	public static void OnClickDetail_BrushGet(){
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(11);
			Globals.flags["item11Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_11");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode(
				"text 筆を手に入れました@ charlotte_hohoemi",
				"changeimagesbyflag()"
				);
			Globals.count["parcentage"] = Globals.count["parcentage"] + 1;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
		}
	}
	
	/// <summary>
	/// With item 1 selected (the one HammerGet grants) the vase cannot break. Otherwise each tap
	/// toggles the flag: the first tap shows the second image with a line, and the next tap reverts
	/// silently.
	/// </summary>
	public static void OnClickDetail_VaseTap_Left(){
		if(Globals.selectedItem == 1){
			GameScript.StartEventMode(
				"text あれっ！割れない@ charlotte_naki");
		}
		else if(!Globals.flags["vaseTap_Left"]){
			Globals.flags["vaseTap_Left"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(
				"text かぐや姫～、ってこんなとこにはいないよね@ charlotte_niga");
		}
		else{
			Globals.flags["vaseTap_Left"] = false;
			ChangeImagesByFlag();
		}
	}
	public static void OnClickDetail_VaseTap_Right(){
		if(Globals.selectedItem == 1){
			GameScript.StartEventMode(
				"text あれっ！割れない@ charlotte_naki");
		}
		else if(!Globals.flags["vaseTap_Right"]){
			Globals.flags["vaseTap_Right"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(
				"text かぐや姫～、ってこんなとこにはいないよね@ charlotte_niga");
		}
		else{
			Globals.flags["vaseTap_Right"] = false;
			ChangeImagesByFlag();
		}
	}
	/// <summary>
	/// Selected item 8 sets the flag that ChangeImagesByFlag uses to swap the scar images in both
	/// the room and overlay 3.
	/// </summary>
	public static void OnClickDetail_ScissorsUse(){
		if(Globals.selectedItem == 8){
			Globals.flags["item8Use_Scar_3"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/cutting");
			GameScript.StartEventMode(
				"text よいしょ@ charlotte_warai");
		}
		else{
			GameScript.StartEventMode(
				"text 畳が破れてる@ charlotte_komari");
		}
	}
	
	/*
	 * P3.パネルクエスト
	 */
	public static void R3_PanelQuestResetPanel(){
		// Unsolved, all panels go back to face 1. Solved, they show the answer 6, 3, 7, so a room
		// change keeps the solution on display.
		if(!Globals.flags["R3_PanelQuestClear"]){
			panel[1] = 1;
			panel[2] = 1;
			panel[3] = 1;
			R3_PanelQuestSetPanelImage();
		}
		else{
			panel[1] = 6;
			panel[2] = 3;
			panel[3] = 7;
			R3_PanelQuestSetPanelImage();
		}
	}
	
	/// <summary>
	/// The face cycles from 1 to 7 and then wraps. For example, a panel at 7 becomes 8, which is
	/// greater than 7, so it is set to 1.
	/// </summary>
	public static void R3_PanelQuestClickPanel(int panelNumber){
		if(!Globals.flags["R3_PanelQuestClear"]){
			panel[panelNumber]++;
			if(panel[panelNumber] > 7){
				panel[panelNumber] = 1;
			}
			R3_PanelQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi");
		}
		else{ // 何もしない
		}
	}
	
	public static void R3_PanelQuestSetPanelImage(){
		// The sprite name is the prefix plus the face number; panel[1] = 6 gives
		// "room3detail7_panel6".
		ImageUtils.ChangeSprite(GO_detail7["panel1"], "room3detail7_panel" + panel[1]);
		ImageUtils.ChangeSprite(GO_detail7["panel2"], "room3detail7_panel" + panel[2]);
		ImageUtils.ChangeSprite(GO_detail7["panel3"], "room3detail7_panel" + panel[3]);
	}
	
	/// <summary>
	/// Only the exact combination 6, 3, 7 clears the puzzle. Clearing sets the flag before
	/// refreshing the images, so the basket and answer_after update in the same pass.
	/// </summary>
	public static void R3_PanelQuestClearJudge(){
		if(panel[1] == 6 &&
			panel[2] == 3 &&
			panel[3] == 7
			){
			Globals.flags["R3_PanelQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			GameScript.StartEventMode(
				"text 正解みたいです♪@ charlotte_warai"
				);
			Globals.count["parcentage"] = Globals.count["parcentage"] + 6;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "6");
		}
		else{
			// Any wrong answer sends all three panels back to face 1, so the player starts over.
			R3_PanelQuestResetPanel();
		}
	}
}
