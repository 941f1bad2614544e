// Stand-in for the maker's library com.dornetro.unityLibraries.LS: click wiring, child lookup,
// sprite and digit changes, sound (printed, no audio), named tweens on the host's clock, the
// install id, and analytics (printed). Only what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS {

	public static class ClickEvent {
		/// <summary>The component that a tap reaches through SendMessage("OnClick").</summary>
		private class Listener : MonoBehaviour {
			public Action action;
			void OnClick() { action(); }
		}

		public static void SetOnClickEvent(GameObject target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
			Listener listener = target.GetComponent<Listener>() ?? target.AddComponent<Listener>();
			listener.action = action;
		}

		public static void SetOnClickEvent(Transform target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
			SetOnClickEvent(target.gameObject, action, trigger);
		}
	}

	public static class GameObjectUtils {
		/// <summary>Every descendant by name; where a name repeats, the first one met keeps it.</summary>
		public static Dictionary<string, GameObject> FindAllChildrenGameObject(GameObject root) {
			Dictionary<string, GameObject> found = new Dictionary<string, GameObject>();
			Collect(root.transform, found);
			return found;
		}

		private static void Collect(Transform parent, Dictionary<string, GameObject> found) {
			foreach (Transform child in parent) {
				found.TryAdd(child.gameObject.name, child.gameObject);
				Collect(child, found);
			}
		}
	}

	public static class ImageUtils {
		public static void ChangeSprite(GameObject target, string spriteName) {
			target.GetComponent<UISprite>().spriteName = spriteName;
		}

		public static void ChangeSprite(Transform target, string spriteName) {
			ChangeSprite(target.gameObject, spriteName);
		}

		/// <summary>One digit a transform, the highest place first; the digit is the sprite's name.</summary>
		public static void SetImageNumbers(int value, Transform[] digits) {
			for (int i = digits.Length - 1; i >= 0; i--) {
				ChangeSprite(digits[i], (value % 10).ToString());
				value /= 10;
			}
		}
	}

	public static class Sound {
		public static void PlaySE(string path, int channel = 1, float volume = 1f) {
			Console.WriteLine("sound: " + path);
		}
	}

	/// <summary>Named tweens; the host moves their clock with Update.</summary>
	public static class Easing {
		public enum Type {
			Linear,
			QuarticIn,
		}

		private class Tween {
			public Type type;
			public float duration, from, to, elapsed;
			public Action<float> onUpdate;
			public Action onComplete;
		}

		private static readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();

		public static void EasyStart(string name, Type type, float duration, float from, float to, Action<float> onUpdate, Action onComplete) {
			tweens[name] = new Tween { type = type, duration = duration, from = from, to = to, onUpdate = onUpdate, onComplete = onComplete };
			onUpdate(from);
		}

		public static void Update(float seconds) {
			foreach (KeyValuePair<string, Tween> pair in new List<KeyValuePair<string, Tween>>(tweens)) {
				Tween tween = pair.Value;
				if (!tweens.TryGetValue(pair.Key, out Tween running) || running != tween) continue;
				tween.elapsed += seconds;
				float t = Math.Min(1f, tween.elapsed / tween.duration);
				if (tween.type == Type.QuarticIn) t = t * t * t * t;
				tween.onUpdate(tween.from + (tween.to - tween.from) * t);
				if (tween.elapsed >= tween.duration) {
					tweens.Remove(pair.Key);
					tween.onComplete();
				}
			}
		}
	}

	public static class Globals {
		/// <summary>This install's id: the user and machine it runs on.</summary>
		public static string UUID = Environment.UserName + "@" + Environment.MachineName;
		public static string dornetroAppId = "escape";
	}

	public static class dornetroUnityPlugin2 {
		public static void sendGoogleAnalyticsEvent(string category, string action, string label) {
			Console.WriteLine("analytics: " + category + "/" + action + "/" + label);
		}
	}
}
