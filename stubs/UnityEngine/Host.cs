// The host's part of the engine stand-in, not Unity API: what the player's device and the engine's
// frame loop do. It runs frames, presses keys and tells whether the game asked to quit.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<MonoBehaviour> m_Behaviours = new List<MonoBehaviour>();
		internal static List<Animation> m_Animations = new List<Animation>();
		internal static List<GameObject> m_PendingDestroy = new List<GameObject>();
		internal static List<KeyCode> m_KeysDown = new List<KeyCode>();
		private static List<KeyCode> m_KeysNextFrame = new List<KeyCode>();

		public static bool QuitRequested { get; internal set; }

		/// <summary>
		/// The key reads as pressed down during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			m_KeysNextFrame.Add(key);
		}

		/// <summary>
		/// Start for behaviours not yet started, Update, the playing clips, then the destroys
		/// asked for during the frame.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			m_KeysDown = m_KeysNextFrame;
			m_KeysNextFrame = new List<KeyCode>();

			MonoBehaviour[] behaviours = m_Behaviours.ToArray();
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.m_bEnabled && !behaviour.m_bStarted)
				{
					behaviour.m_bStarted = true;
					behaviour.Call("Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.m_bEnabled && behaviour.m_bStarted)
				{
					behaviour.Call("Update");
				}
			}
			foreach(Animation animation in m_Animations.ToArray())
			{
				animation.Advance(deltaTime);
			}
			foreach(GameObject destroyed in m_PendingDestroy.ToArray())
			{
				destroyed.DestroyNow();
			}
			m_PendingDestroy.Clear();
		}

		/// <summary>
		/// Unloads the scene: every object that has woken is destroyed at once.
		/// </summary>
		public static void Reset()
		{
			foreach(MonoBehaviour behaviour in m_Behaviours.ToArray())
			{
				behaviour.gameObject.DestroyNow();
			}
			m_Animations.Clear();
			m_PendingDestroy.Clear();
			m_KeysNextFrame.Clear();
			QuitRequested = false;
		}
	}
}
