// Stand-in for the game engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with instantiation, destruction and messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string nameValue = "";

        public string name
        {
            get { return this is Component ? ((Component)this).gameObject.nameValue : nameValue; }
            set { if (this is Component) ((Component)this).gameObject.nameValue = value; else nameValue = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// ToString here gives only the name, while Unity's Object.ToString adds the type in
        /// brackets after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject clone = Host.Clone(source, position, rotation);
            if (original is Component) return clone.GetComponent(original.GetType());
            return clone;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame; null is accepted.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Host.destroyQueue.Add(obj);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Host.objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool activeSelfValue = true;
        Transform transformValue;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asPrefab)
        {
            nameValue = name;
            prefab = asPrefab;
            transformValue = new Transform();
            transformValue.gameObject = this;
            components.Add(transformValue);
            if (!prefab) Host.objects.Add(this);
        }

        public Transform transform { get { return transformValue; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transformValue.parentValue == null || transformValue.parentValue.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            List<GameObject> tree = new List<GameObject>();
            Host.Collect(this, tree);
            List<GameObject> wasActive = tree.FindAll(g => g.activeInHierarchy);
            activeSelfValue = value;
            if (prefab) return;
            foreach (GameObject g in tree)
            {
                bool now = g.activeInHierarchy;
                if (now && !wasActive.Contains(g)) Host.Activate(g);
                if (!now && wasActive.Contains(g))
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour && ((Behaviour)c).enabledValue) Host.Call(c, "OnDisable");
            }
        }

        public Component GetComponent(Type type)
        {
            // A destroyed GameObject gives null here, while Unity throws a
            // MissingReferenceException when a destroyed object is used.
            if (destroyed) return null;
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            Host.FillSerialized(c);
            components.Add(c);
            if (!prefab && !Host.building && activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Only whole names are compared here, while Unity's GameObject.Find also treats a name
        /// with '/' as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
                if (!go.destroyed && go.activeInHierarchy && go.nameValue == name) return go;
            return null;
        }

        /// <summary>
        /// Any string works as a tag here and an unknown tag just finds nothing, while Unity throws
        /// a UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(go => !go.destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls every method of that name, public or not, that takes no parameter or one of the value's type.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!destroyed && activeInHierarchy)
                foreach (Component c in components.ToArray())
                {
                    if (!(c is MonoBehaviour)) continue;
                    foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name != methodName) continue;
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 0) { received = true; Host.Invoke(c, m, null); }
                        else if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) { received = true; Host.Invoke(c, m, new object[] { value }); }
                    }
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject { get { return gameObjectValue; } internal set { gameObjectValue = value; } }
        public Transform transform { get { return gameObjectValue.transform; } }
        public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }

        public Component GetComponent(Type type) { return gameObjectValue.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObjectValue.GetComponent<T>(); }

        public void SendMessage(string methodName) { gameObjectValue.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectValue.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObjectValue.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectValue.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool awoken;
        internal bool started;

        /// <summary>False stops Update and OnGUI.</summary>
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObject.prefab || !gameObject.activeInHierarchy || !awoken) return;
                Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        Quaternion localRotationValue = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value.Normalized(); }
        }

        public Transform parent
        {
            get { return parentValue; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentValue != null) parentValue.children.Remove(this);
                parentValue = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // Parent scale is ignored both here and in the setter, while Unity's world position
            // also scales the local position by the parent's lossy scale.
            get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition; }
            set { localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value.Normalized(); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotationValue.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Rotate(Vector3 eulers) { localRotation = localRotationValue * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotationValue * Quaternion.AngleAxis(angle, axis); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir);
        }
    }
}
