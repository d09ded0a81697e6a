// Stand-in for the Unity engine's assets and built-in components, not the engine: shaders,
// materials, renderers, particle systems and the legacy Animation with its clips. Nothing is drawn;
// a clip animates only the m_IsActive of game objects, each key holding until the next.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = new Color(1.0f, 1.0f, 1.0f);

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain field in this stub: reading it gives back the very material last assigned, while
		/// Unity's getter first swaps a shared material for a copy owned by this renderer.
		/// </summary>
		public Material material;
	}

	public class ParticleSystem : Component
	{
		private bool m_bPlaying;
		private bool m_bPaused;

		public bool isPlaying { get { return m_bPlaying; } }
		public bool isPaused { get { return m_bPaused; } }

		public void Play()
		{
			m_bPlaying = true;
			m_bPaused = false;
		}

		public void Pause()
		{
			m_bPlaying = false;
			m_bPaused = true;
		}

		public void Stop()
		{
			m_bPlaying = false;
			m_bPaused = false;
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			float value = keys[0].value;
			foreach(Keyframe key in keys)
			{
				if(key.time <= time)
				{
					value = key.value;
				}
			}
			return value;
		}
	}

	public class AnimationClip : Object
	{
		private List<string> m_Paths = new List<string>();
		private List<AnimationCurve> m_Curves = new List<AnimationCurve>();

		public float length { get; private set; }

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			if(type == typeof(GameObject) && propertyName == "m_IsActive")
			{
				m_Paths.Add(relativePath);
				m_Curves.Add(curve);
				length = Mathf.Max(length, curve.keys[curve.keys.Length - 1].time);
			}
		}

		internal void Sample(Transform root, float time)
		{
			for(int i = 0; i < m_Paths.Count; ++i)
			{
				Transform target = m_Paths[i].Length == 0 ? root : root.Find(m_Paths[i]);
				if(target != null)
				{
					target.gameObject.SetActive(m_Curves[i].Evaluate(time) > 0.5f);
				}
			}
		}
	}

	public class Animation : Component
	{
		private Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		private AnimationClip m_Playing;
		private float m_Time;

		public void AddClip(AnimationClip clip, string newName)
		{
			m_Clips[newName] = clip;
		}

		/// <summary>
		/// Starts the clip from its beginning; the frame loop samples it from then on.
		/// </summary>
		public bool Play(string animation)
		{
			if(!m_Clips.TryGetValue(animation, out m_Playing))
			{
				return false;
			}
			m_Time = 0.0f;
			if(!Host.m_Animations.Contains(this))
			{
				Host.m_Animations.Add(this);
			}
			return true;
		}

		internal void Advance(float deltaTime)
		{
			if(m_bDestroyed || m_Playing == null)
			{
				Host.m_Animations.Remove(this);
				return;
			}
			if(!gameObject.activeInHierarchy)
			{
				return;
			}
			m_Time += deltaTime;
			m_Playing.Sample(transform, m_Time);
			if(m_Time >= m_Playing.length)
			{
				m_Playing = null;
			}
		}
	}
}
