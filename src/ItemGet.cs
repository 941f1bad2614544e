/*
 * Handles the item detail panel. Initialize caches the "ItemGet" layout's children in GO and wires
 * two buttons. The close button starts an event script holding a bare "text" command and hides the
 * panel. The item button looks up the selected bag slot and starts a one-line text event
 * describing that item.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class ItemGet {

	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["ItemGet"]);
		ClickEvent.SetOnClickEvent(GO["item_get_batsu"], () => {
			GameScript.StartEventMode(new string[]{"text"});
			Control.subLayouts["ItemGet"].SetActive(false);
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["item"], () => {
			// Globals.itemBag maps GameScript.selectItemNum to an item id. Ids 1 to 16 each have a
			// case, and any other id leaves the click with no effect.
			switch(Globals.itemBag[GameScript.selectItemNum]) {
			case 1:
				// Each command holds "text", the message, "@ " and a portrait name. Ids 4 and 5
				// use charlotte_niga, and all others use charlotte_hohoemi.
				GameScript.StartEventMode(new string[]{"text 木槌です@ charlotte_hohoemi"});
				break;
			case 2:
				GameScript.StartEventMode(new string[]{"text 壷の破片です@ charlotte_hohoemi"});
				break;
			case 3:
				GameScript.StartEventMode(new string[]{"text 小銭です@ charlotte_hohoemi"});
				break;
			case 4:
				GameScript.StartEventMode(new string[]{"text 金魚の餌です@ charlotte_niga"});
				break;
			case 5:
				GameScript.StartEventMode(new string[]{"text 小さなサイコロです@ charlotte_niga"});
				break;
			case 6:
				GameScript.StartEventMode(new string[]{"text かんざしです@ charlotte_hohoemi"});
				break;
			case 7:
				GameScript.StartEventMode(new string[]{"text 火打ち石です@ charlotte_hohoemi"});
				break;
			case 8:
				GameScript.StartEventMode(new string[]{"text 小さなハサミです@ charlotte_hohoemi"});
				break;
			case 9:
				GameScript.StartEventMode(new string[]{"text 小さな木の板です@ charlotte_hohoemi"});
				break;
			case 10:
				GameScript.StartEventMode(new string[]{"text 鍵です@ charlotte_hohoemi"});
				break;
			case 11:
				GameScript.StartEventMode(new string[]{"text 筆です@ charlotte_hohoemi"});
				break;
			case 12:
				GameScript.StartEventMode(new string[]{"text 墨付きの筆です@ charlotte_hohoemi"});
				break;
			case 13:
				GameScript.StartEventMode(new string[]{"text 穴の開いた布です@ charlotte_hohoemi"});
				break;
			case 14:
				GameScript.StartEventMode(new string[]{"text 釘抜きです@ charlotte_hohoemi"});
				break;
			case 15:
				GameScript.StartEventMode(new string[]{"text 水晶玉です@ charlotte_hohoemi"});
				break;
			case 16:
				GameScript.StartEventMode(new string[]{"text 金の斧です@ charlotte_hohoemi"});
				break;
			}
		}, UIButtonMessage.Trigger.OnClick);
	}
}
