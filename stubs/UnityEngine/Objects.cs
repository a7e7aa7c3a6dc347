// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the inspector attributes): objects live in the loaded scene,
// components are found by type, and activation drives the lifecycle messages of Engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null and for an object that was destroyed or unloaded.</summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; a Component passed in throws an
			// InvalidCastException, whereas Unity clones the component's object and returns the
			// copied component.
			return ((GameObject)original).Clone (position, rotation);
		}

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			Engine.toDestroy.Add (obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		readonly Transform ownTransform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool inScene;

		/// <summary>A new object joins the loaded scene.</summary>
		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			// The transform is not added to components, so GetComponent<Transform>() gives null in
			// this stub, unlike Unity, which returns it.
			ownTransform = new Transform ();
			ownTransform.Attach (this);
			this.inScene = inScene;
			if (inScene) {
				Engine.objects.Add (this);
			}
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) {
				return;
			}
			bool was = activeInHierarchy;
			if (!value) {
				Engine.Deactivate (this);
			}
			activeSelf = value;
			if (!was && activeInHierarchy) {
				Engine.Activate (this);
			}
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				T found = c as T;
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Add (c);
			return c;
		}

		internal void Add (Component c)
		{
			c.Attach (this);
			components.Add (c);
			if (inScene) {
				Engine.components.Add (c);
				Engine.Wake (c);
			}
		}

		/// <summary>The first active object of the loaded scene with that name, or null.</summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject o in Engine.objects) {
				if (!o.destroyed && o.name == name && o.activeInHierarchy) {
					return o;
				}
			}
			return null;
		}

		/// <summary>
		/// A copy of this object with copies of its components; fields that pointed at this object
		/// or its components point at the copy's.
		/// </summary>
		internal GameObject Clone (Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (name + "(Clone)", false);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localScale = transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only this object's components are copied, not its child objects, whereas Unity's
			// Instantiate copies the whole hierarchy.
			foreach (Component c in components) {
				Component d = c.Copy ();
				d.awoken = false;
				d.started = false;
				copy.components.Add (d);
				d.Attach (copy);
			}
			foreach (Component d in copy.components) {
				for (Type t = d.GetType (); t != null && t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (d);
						if (v == this) {
							f.SetValue (d, copy);
						} else if (v == transform) {
							f.SetValue (d, copy.transform);
						} else if (v is Component && components.Contains ((Component)v)) {
							f.SetValue (d, copy.components [components.IndexOf ((Component)v)]);
						}
					}
				}
			}
			copy.inScene = true;
			Engine.objects.Add (copy);
			Engine.components.AddRange (copy.components);
			foreach (Component d in copy.components) {
				Engine.Wake (d);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal bool awoken, started;

		internal void Attach (GameObject go) { owner = go; }
		internal Component Copy () { return (Component)MemberwiseClone (); }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) {
					Engine.Send (this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Engine.Print (message == null ? "Null" : message.ToString ());
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Changing the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored here: the world position is the parent's
			// position plus localPosition, while Unity also rotates and scales it by the parent.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is dropped, so AddComponent adds no required components, unlike Unity, which
		/// adds them.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
