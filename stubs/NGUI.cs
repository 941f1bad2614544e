// Stand-in for NGUI, the UI kit the game draws with: a sprite is only its name and alpha (no art here),
// a label only its text; UIButtonMessage only names the trigger that a click listens for.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIButtonMessage : MonoBehaviour {
	public enum Trigger {
		OnClick,
	}
}
