// Stand-in for UnityEngine (engine): objects, game objects, components and transforms of a plain player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public partial class Object
    {
        static int nextId;
        internal bool destroyed;
        readonly int id = ++nextId;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t) { if (o != null) EngineLoop.ScheduleDestroy(o, t); }
        public static void DestroyImmediate(Object o) { if (o != null) o.DestroyNow(); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null) go.transform.root.gameObject.sceneData = SceneManager.dontDestroy;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            var live = EngineLoop.objects.Where(g => g.activeInHierarchy).ToArray();
            if (typeof(T) == typeof(GameObject)) return (T)(Object)live.FirstOrDefault();
            return live.SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => !(c is Behaviour) || ((Behaviour)(Object)c).enabled);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }

        static Object Clone(Object original, Transform parent, bool world)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (go == null) { var o = (Object)original.MemberwiseClone(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<object, object>();
            GameObject copy = Cloner.CopyTree(go, map);
            copy.name = go.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, world);
            Cloner.CopyFields(map);
            if (go.activeSelf) copy.SetActive(true);
            return (Object)map[original];
        }

        internal virtual void DestroyNow() { destroyed = true; }
    }

    public partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData;
        bool active = true;
        internal bool asset;
        Transform tr;
        internal event Action Destroyed;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { Init(name); }
        void Init(string n)
        {
            name = n;
            // Every object, UI or not, gets a RectTransform here, so casting transform to
            // RectTransform always succeeds. In Unity a plain new GameObject has a Transform, and
            // that cast fails.
            tr = new RectTransform();
            tr.Attach(this);
            components.Add(tr);
            sceneData = SceneManager.Creating;
            EngineLoop.objects.Add(this);
        }

        internal static GameObject Asset(string name)
        {
            var g = new GameObject(name);
            EngineLoop.objects.Remove(g);
            g.asset = true;
            return g;
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !asset && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
        public Scene scene { get { return new Scene(tr.root.gameObject.sceneData); } }

        public void SetActive(bool value)
        {
            if (value == active || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Activate();
            else if (was && !activeInHierarchy) Deactivate();
        }

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null && !c.destroyed && activeInHierarchy) b.Wake();
            }
            foreach (Transform child in tr.children.ToArray()) child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            foreach (var c in components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null && b.enabled && b.awoken) b.Disable();
            }
            foreach (Transform child in tr.children.ToArray()) if (child.gameObject.activeSelf) child.gameObject.Deactivate();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            // Asking for any Transform type hands back the existing transform. Unity refuses a
            // second Transform, logs an error and returns null.
            if (typeof(Transform).IsAssignableFrom(t)) return tr;
            var c = (Component)Activator.CreateInstance(t, true);
            c.Attach(this);
            components.Add(c);
            Wiring.Wire(c);
            EngineLoop.FillPrefab(c);
            var b = c as Behaviour;
            if (b != null && activeInHierarchy) b.Wake();
            return c;
        }

        // Calls the named method (no arguments) on each component of this object that has one.
        public void SendMessage(string methodName)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var receivers = components.Where(c => !c.destroyed && c.GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null) != null).ToArray();
            if (receivers.Length == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (var c in receivers) c.GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null).Invoke(c, null);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            var list = new List<T>(GetComponents<T>());
            foreach (Transform child in tr.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in EngineLoop.objects.Where(g => g.tr.parent == null && g.activeInHierarchy && g.name == parts[0]))
                {
                    var t = root.tr.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return EngineLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Deactivate();
            DestroyTree();
            tr.SetParentQuiet(null);
        }

        void DestroyTree()
        {
            foreach (Transform child in tr.children.ToArray()) child.gameObject.DestroyTree();
            foreach (var c in components.ToArray()) c.DestroyComponent();
            destroyed = true;
            EngineLoop.objects.Remove(this);
            var d = Destroyed;
            Destroyed = null;
            if (d != null) EngineLoop.Guard(d);
        }
    }

    public partial class Component : Object
    {
        GameObject go;
        internal void Attach(GameObject g) { go = g; }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return go.GetComponent(t); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }

        internal override void DestroyNow()
        {
            // A Transform is skipped without any message. Unity also refuses to destroy a
            // Transform but logs an error saying so.
            if (destroyed || this is Transform) return;
            var b = this as Behaviour;
            if (b != null && b.enabled && b.awoken && go.activeInHierarchy) b.Disable();
            DestroyComponent();
        }

        internal void DestroyComponent()
        {
            if (destroyed) return;
            var b = this as Behaviour;
            if (b != null && b.awoken) b.OnDestroyed();
            destroyed = true;
            go.components.Remove(this);
        }
    }

    public partial class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (!awoken || destroyed || !gameObject.activeInHierarchy) return;
                if (value) Enable(); else Disable();
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && awoken && !destroyed && gameObject.activeInHierarchy; } }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call(Lifecycle.Awake);
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (isEnabled) Enable();
        }
        internal virtual void Enable() { Call(Lifecycle.OnEnable); }
        internal virtual void Disable() { Call(Lifecycle.OnDisable); }
        internal virtual void OnDestroyed() { Call(Lifecycle.OnDestroy); }
        internal virtual void Call(Lifecycle which) { }
    }

    public partial class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTr;
        Vector3 localPos, scale = Vector3.one;
        Quaternion localRot = Quaternion.identity;

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public Transform root { get { return parentTr == null ? this : parentTr.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            SetParentQuiet(p);
            if (worldPositionStays) position = world;
            if (!was && gameObject.activeInHierarchy) gameObject.Activate();
            else if (was && !gameObject.activeInHierarchy) gameObject.Deactivate();
        }
        internal void SetParentQuiet(Transform p)
        {
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null) p.children.Add(this);
        }
        public void SetSiblingIndex(int index)
        {
            // Root objects keep their place here. In Unity, SetSiblingIndex also reorders root
            // objects within their scene.
            if (parentTr == null) return;
            parentTr.children.Remove(this);
            parentTr.children.Insert(Math.Max(0, Math.Min(index, parentTr.children.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
            set { localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentTr == null ? scale : Vector3.Scale(parentTr.lossyScale, scale); } }
        public Vector3 position
        {
            get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
            set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
    }

    public partial class RectTransform : Transform
    {
        /// <summary>
        /// This is simply localPosition, since this stub has no anchors. In Unity, anchoredPosition
        /// is measured from the anchor reference point, so the two match only when that point sits
        /// at the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set { Vector2 d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set { Vector2 d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }
        /// <summary>
        /// The size is sizeDelta alone, as though anchorMin equalled anchorMax. Unity adds the
        /// parent's size scaled by the anchor spread, so a stretched element reports a larger rect
        /// there. With the default sizeDelta of 100 by 100 and pivot 0.5, this gives x and y of -50
        /// and a width and height of 100.
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
