// Stand-in for the Unity engine (UnityEngine): the object model, written from what the scripts in
// src/ call. GameObjects with components, activation, the lifecycle messages Unity sends
// (Awake, OnEnable, OnDisable, Start, FixedUpdate, Update, OnDestroy), coroutines and
// SendMessage. The host (example, tests) runs frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, position, rotation);
        }
        public static void Destroy(Object obj)
        {
            if (obj)
                Engine.Destroy(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
        /// <summary>
        /// Only components are searched, so asking for GameObjects gives an empty array here, while
        /// Unity returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(g => g.components).OfType<T>().ToArray();
        }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : !isAsset); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            Engine.ChangeActivation(this, () => active = value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy)
                Engine.Activate(mb);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return default(T);
        }

        /// <summary>
        /// Only an exact name matches here. Unity also reads a name containing '/' as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        }
        /// <summary>
        /// A tag that no active object has gives null here, whether or not it is defined. Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of an active object, disabled ones too, as
        /// Unity does with trigger and collision messages.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            // A method name that no behaviour has is ignored silently here, while Unity by default
            // logs an error when no receiver is found.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed)
                    Engine.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        /// <summary>Fixes up what a copy made by Instantiate must not share with its original.</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The first step runs even on an inactive object here, while Unity refuses to start a
            // coroutine there and logs an error.
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            Engine.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        internal override void OnCloned()
        {
            awoken = started = false;
            coroutines = new List<Coroutine>();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
        internal Coroutine(IEnumerator routine) { this.routine = routine; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Engine.ChangeActivation(gameObject, () =>
                {
                    if (parentTransform != null)
                        parentTransform.children.Remove(this);
                    parentTransform = value;
                    if (value != null)
                        value.children.Add(this);
                });
                // Only world position and rotation are kept across the reparenting here. Unity
                // also adjusts localScale so that the world scale stays the same.
                position = p;
                rotation = r;
            }
        }

        Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
                localRotation = localRotation * Quaternion.Euler(eulers);
            else
                rotation = Quaternion.Euler(eulers) * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Finds a child by name, or by a path such as "a/b"; inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }
    }
}
