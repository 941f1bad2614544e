/*
 * Holds every top-level layout of the scene under its object name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シーンのレイアウトを名前で持つ。MainScript.Start が埋める。
/// </summary>
public class Control {
	public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject>();
}
