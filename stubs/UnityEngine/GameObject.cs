// A stand-in for the Unity engine: the GameObject, a named, tagged holder of components in the world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		Transform transformValue;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		// Giving RectTransform among the components makes it the object's transform.
		public GameObject(string name, params Type[] components)
		{
			objectName = name;
			transformValue = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transformValue.gameObjectValue = this;
			this.components.Add(transformValue);
			World.objects.Add(this);
			foreach (Type type in components) {
				if (type != typeof(RectTransform))
					AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return transformValue; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transformValue.parentValue;
				return activeSelfValue && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			if (value && !World.building)
				World.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// A particle system brings its renderer, as in Unity.
		public Component AddComponent(Type componentType)
		{
			Component component = AttachComponent(componentType);
			if (component is ParticleSystem && GetComponent<ParticleSystemRenderer>() == null)
				AttachComponent(typeof(ParticleSystemRenderer));
			if (!World.building)
				World.AwakeTree(this);
			return component;
		}

		// Adds the component without waking it.
		internal Component AttachComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObjectValue = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return default(T);
		}

		// This object first, then its children, depth first; active objects only.
		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			CollectInChildren(this, found);
			return found.ToArray();
		}

		static void CollectInChildren<T>(GameObject gameObject, List<T> found)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components) {
				if (component is T match)
					found.Add(match);
			}
			foreach (Transform child in gameObject.transform.children)
				CollectInChildren(child.gameObject, found);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws. Otherwise
		/// the first match in World.objects order is returned.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject gameObject in World.objects) {
				if (gameObject.tag == tag && !gameObject.destroyed && gameObject.activeInHierarchy)
					return gameObject;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject gameObject in World.objects) {
				if (gameObject.tag == tag && !gameObject.destroyed && gameObject.activeInHierarchy)
					found.Add(gameObject);
			}
			return found.ToArray();
		}
	}
}
