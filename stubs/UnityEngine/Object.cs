// Stand-in for the Unity engine's object model, not the engine: Object, GameObject, Component,
// MonoBehaviour and Transform with the members the game calls. Awake, OnEnable, OnDisable and
// OnDestroy follow activation as in Unity; Instantiate clones public fields as Unity serializes
// them; Destroy waits for the end of the frame (see Host). The hierarchy carries translation and
// angles only: a child's world position is its parent's plus its local one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;
		[NonSerialized] internal bool m_bDestroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.m_bDestroyed;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			if(source == null)
			{
				source = ((Component)(Object)original).gameObject;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneTree(map);
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				CopyFields(pair.Key, pair.Value, map);
			}
			clone.name = source.name + "(Clone)";
			clone.Sync();
			return (T)map[original];
		}

		/// <summary>
		/// Only game objects are destroyed, at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Passing a component fails the cast and throws here, while Unity removes just that
			// component.
			Host.m_PendingDestroy.Add((GameObject)obj);
		}

		/// <summary>
		/// Empty in this stub, so Host.Reset destroys the target with the rest, while Unity keeps
		/// such an object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		// Public fields, and every field of the engine's own types, are copied; a reference into
		// the cloned hierarchy points at its clone.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for(Type type = from.GetType(); type != typeof(object); type = type.BaseType)
			{
				bool engineType = type.Namespace == "UnityEngine" || type.Namespace == "TMPro";
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(!field.IsDefined(typeof(NonSerializedAttribute), false) && (field.IsPublic || engineType))
					{
						field.SetValue(to, Remap(field.GetValue(from), map));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if(value is Object && map.TryGetValue((Object)value, out mapped))
			{
				return mapped;
			}

			Object[] array = value as Object[];
			if(array != null)
			{
				Object[] copy = (Object[])array.Clone();
				for(int i = 0; i < copy.Length; ++i)
				{
					copy[i] = (Object)Remap(copy[i], map);
				}
				return copy;
			}
			// Any other reference, such as a List field, ends up shared by original and clone,
			// while Unity's serialization gives the clone its own copy of serializable lists and
			// classes.
			return value;
		}
	}

	public class GameObject : Object
	{
		public int layer;
		private bool m_bActiveSelf = true;
		[NonSerialized] private List<Component> m_Components = new List<Component>();
		[NonSerialized] private Transform m_Transform;

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			m_Transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			foreach(Type type in components)
			{
				if(!typeof(Transform).IsAssignableFrom(type))
				{
					AddComponent(type);
				}
			}
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_bActiveSelf; } }
		public bool activeInHierarchy { get { return m_bActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if(value != m_bActiveSelf)
			{
				m_bActiveSelf = value;
				Sync();
			}
		}

		public Component AddComponent(Type type)
		{
			Component component = Attach(type);
			Sync();
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			foreach(Component component in m_Components)
			{
				if(component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Also looks on inactive game objects, while Unity's form without includeInactive returns
		/// only components found on active ones.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for(int i = 0; found == null && i < m_Transform.childCount; ++i)
			{
				found = m_Transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.m_GameObject = this;
			m_Components.Add(component);
			return component;
		}

		/// <summary>
		/// Brings every behaviour below this object in line with whether it is active in the
		/// hierarchy: Awake the first time, then OnEnable or OnDisable.
		/// </summary>
		internal void Sync()
		{
			foreach(Component component in m_Components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour == null || behaviour.m_bDestroyed)
				{
					continue;
				}
				if(activeInHierarchy && !behaviour.m_bAwoken)
				{
					behaviour.m_bAwoken = true;
					Host.m_Behaviours.Add(behaviour);
					behaviour.Call("Awake");
				}
				if(behaviour.m_bAwoken && activeInHierarchy != behaviour.m_bEnabled)
				{
					behaviour.m_bEnabled = !behaviour.m_bEnabled;
					behaviour.Call(behaviour.m_bEnabled ? "OnEnable" : "OnDisable");
				}
			}
			foreach(Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.Sync();
			}
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name, m_Transform.GetType());
			map[this] = clone;
			map[m_Transform] = clone.m_Transform;
			for(int i = 1; i < m_Components.Count; ++i)
			{
				map[m_Components[i]] = clone.Attach(m_Components[i].GetType());
			}
			foreach(Transform child in m_Transform.m_Children)
			{
				Transform childClone = child.gameObject.CloneTree(map).m_Transform;
				childClone.m_Parent = clone.m_Transform;
				clone.m_Transform.m_Children.Add(childClone);
			}
			return clone;
		}

		internal void DestroyNow()
		{
			if(m_bDestroyed)
			{
				return;
			}
			SetActive(false);
			if(m_Transform.parent != null)
			{
				m_Transform.parent.m_Children.Remove(m_Transform);
			}
			MarkDestroyed();
		}

		void MarkDestroyed()
		{
			m_bDestroyed = true;
			foreach(Component component in m_Components)
			{
				component.m_bDestroyed = true;
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && behaviour.m_bAwoken)
				{
					Host.m_Behaviours.Remove(behaviour);
					behaviour.Call("OnDestroy");
				}
			}
			foreach(Transform child in m_Transform.m_Children)
			{
				child.gameObject.MarkDestroyed();
			}
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		/// <summary>
		/// Likewise walks inactive parents too, which Unity's default form skips.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for(Transform current = transform; current != null; current = current.parent)
			{
				T found = current.gameObject.GetComponent<T>();
				if(found != null)
				{
					return found;
				}
			}
			return default(T);
		}
	}

	public class MonoBehaviour : Component
	{
		[NonSerialized] internal bool m_bAwoken;
		[NonSerialized] internal bool m_bEnabled;
		[NonSerialized] internal bool m_bStarted;

		// Messages are found by name, private ones too, as the engine does.
		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();

		public Transform parent { get { return m_Parent; } }
		public int childCount { get { return m_Children.Count; } }

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return m_Parent == null ? localEulerAngles : m_Parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles; }
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		/// <summary>
		/// A transform is never made its own parent: that call is ignored.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if(newParent == this)
			{
				return;
			}
			Vector3 worldPosition = position;
			Vector3 worldAngles = eulerAngles;
			if(m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = newParent;
			if(newParent != null)
			{
				newParent.m_Children.Add(this);
			}
			if(worldPositionStays)
			{
				position = worldPosition;
				eulerAngles = worldAngles;
			}
			gameObject.Sync();
		}

		public Transform Find(string path)
		{
			Transform current = this;
			foreach(string childName in path.Split('/'))
			{
				Transform next = null;
				foreach(Transform child in current.m_Children)
				{
					if(child.gameObject.name == childName)
					{
						next = child;
						break;
					}
				}
				if(next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		// Walks the live child list by index, as the engine's enumerator does.
		public IEnumerator GetEnumerator()
		{
			for(int i = 0; i < childCount; ++i)
			{
				yield return GetChild(i);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
