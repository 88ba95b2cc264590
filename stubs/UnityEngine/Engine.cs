// Stand-in for the game engine's loop, which the start (example/) drives: scenes built by named
// builders, frames of a fixed 1/60 s, message methods found by name, Instantiate, the plain
// overlap check between BoxCollider2Ds and the fall of Rigidbody2Ds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<string, Func<Object>> resourceMakers = new Dictionary<string, Func<Object>>();
        static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<Action> nextFrame = new List<Action>();
        static int loading;
        static string pendingScene;

        // The start registers each scene's builder and each Resources asset's maker.
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void AddResource(string path, Func<Object> make)
        {
            resourceMakers[path] = make;
        }

        // A GameObject made outside the scene (a prefab): it never wakes or updates.
        public static GameObject Prefab(Func<GameObject> make)
        {
            return (GameObject)Asset(make);
        }

        static Object Asset(Func<Object> make)
        {
            loading++;
            Object made = make();
            loading--;
            if (made is GameObject)
            {
                foreach (GameObject g in Tree((GameObject)made))
                {
                    g.isAsset = true;
                    objects.Remove(g);
                }
            }
            return made;
        }

        internal static Object Resource(string path)
        {
            Object found;
            if (!resources.TryGetValue(path, out found) && resourceMakers.ContainsKey(path))
            {
                found = Asset(resourceMakers[path]);
                resources[path] = found;
            }
            return found;
        }

        // Scene roots, in the order they were made.
        public static List<GameObject> Roots()
        {
            return objects.FindAll(g => g.transform.parent == null);
        }

        internal static List<GameObject> Objects()
        {
            return new List<GameObject>(objects);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        internal static void Later(Action action)
        {
            nextFrame.Add(action);
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject root in Roots())
            {
                if (!root.dontDestroy)
                {
                    Destroy(root);
                }
            }
            touching.Clear();
            List<GameObject> before = Roots();
            loading++;
            scenes[name]();
            loading--;
            foreach (GameObject root in Roots())
            {
                if (!before.Contains(root) && root.activeInHierarchy)
                {
                    Activated(root);
                }
            }
        }

        // One frame: Start, Update, timers and coroutines, physics.
        public static void Step()
        {
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
            Time.time += Time.deltaTime;
            List<MonoBehaviour> running = Behaviours(true);
            foreach (MonoBehaviour b in running)
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in running)
            {
                if (b.started && Runs(b))
                {
                    Call(b, "Update", null);
                }
            }
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.RunTimers();
            }
            foreach (GameObject go in Objects())
            {
                Animator animator = go.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.RunEvents();
                }
            }
            List<Action> due = nextFrame;
            nextFrame = new List<Action>();
            foreach (Action action in due)
            {
                action();
            }
            // Physics runs last here, after Update, timers and coroutines; Unity steps physics and
            // sends the enter messages before Update, and this loop calls no FixedUpdate or
            // LateUpdate.
            Physics();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours(false))
            {
                Call(b, "OnApplicationQuit", null);
            }
            PlayerPrefs.Save();
        }

        static bool Runs(MonoBehaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (!activeOnly || go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour)
                        {
                            list.Add((MonoBehaviour)c);
                        }
                    }
                }
            }
            return list;
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
            {
                foreach (GameObject g in Tree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        // Awake for each behaviour that is active for the first time; the default state of each animator.
        internal static void Activated(GameObject go)
        {
            if (loading > 0 || go.isAsset)
            {
                return;
            }
            foreach (GameObject g in Tree(go))
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.components.ToArray())
                {
                    Wake(c);
                    if (c is Animator)
                    {
                        ((Animator)c).Play(((Animator)c).defaultState, 0, 0);
                    }
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (loading == 0 && !c.gameObject.isAsset && c is MonoBehaviour && !((MonoBehaviour)c).awoken)
            {
                ((MonoBehaviour)c).awoken = true;
                Call((MonoBehaviour)c, "Awake", null);
            }
        }

        // Coroutines stop when their object goes inactive.
        internal static void Deactivated(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        ((MonoBehaviour)c).coroutines.Clear();
                    }
                    if (c is Animator)
                    {
                        ((Animator)c).pending.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Destroy takes effect at once here and sends no OnDisable or OnDestroy; Unity delays the
        /// destruction until after the current frame's update and calls OnDestroy.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is Component)
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            List<GameObject> tree = new List<GameObject>(Tree(go));
            go.transform.SetParent(null, false);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                objects.Remove(g);
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
        }

        // Message methods are found by name on the component's type and its bases, public or not.
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == name && candidate.GetParameters().Length <= 1)
                        {
                            m = candidate;
                            break;
                        }
                    }
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null || b.destroyed)
            {
                return;
            }
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
                if (result is IEnumerator)
                {
                    b.StartCoroutine((IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Call((MonoBehaviour)c, name, arg);
                }
            }
        }

        // Falling bodies, then the enter messages for each pair of colliders that begin to overlap.
        static void Physics()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Objects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && !body.isKinematic)
                {
                    // Gravity here is a fixed 9.8 downwards, with no gravity scale and nothing
                    // that stops a body on contact, so a falling body passes through any collider;
                    // Unity's default gravity is 9.81, and contacts stop bodies. From rest, one
                    // 1/60 s frame gives velocity -0.1633 and a drop of about 0.0027.
                    body.velocity -= 9.8f * Time.deltaTime;
                    Vector3 p = go.transform.position;
                    go.transform.position = new Vector3(p.x, p.y + body.velocity * Time.deltaTime, p.z);
                }
                else if (body != null)
                {
                    body.velocity = 0;
                }
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box != null && box.enabled)
                {
                    colliders.Add(box);
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Any two enabled, active boxes exchange messages here, with or without a
                    // Rigidbody2D, and only the enter messages are sent; Unity needs a Rigidbody2D
                    // on at least one side and also sends the Stay and Exit messages.
                    if (!Overlap((BoxCollider2D)a, (BoxCollider2D)b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.enabled || !b.enabled)
            {
                return false;
            }
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            Vector3 sa = a.transform.lossyScale;
            Vector3 sb = b.transform.lossyScale;
            // Boxes are axis-aligned here, and rotation is ignored, unlike in Unity. The test is
            // strict, so edges that just touch do not overlap: centres 1 apart with sizes 1 and 1
            // give 1 * 2 < 1 + 1, which is false.
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
        }

        // Instantiate: the whole hierarchy with every component and field; [Serializable] plain
        // classes are copied deeply and references inside the hierarchy point at the copies.
        internal static Object Copy(Object original, Transform parent)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            loading++;
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            copy.transform.SetParent(parent, false);
            loading--;
            if (copy.activeInHierarchy)
            {
                Activated(copy);
            }
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            if (!source.activeSelf)
            {
                copy.SetActive(false);
            }
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component made;
                if (c is Transform)
                {
                    Transform t = (Transform)Activator.CreateInstance(c.GetType());
                    t.TakeOver(copy.transform);
                    t.localPosition = ((Transform)c).localPosition;
                    t.localScale = ((Transform)c).localScale;
                    t.rotation = ((Transform)c).rotation;
                    if (t is RectTransform)
                    {
                        ((RectTransform)t).sizeDelta = ((RectTransform)c).sizeDelta;
                    }
                    copy.components[0] = t;
                    t.gameObject = copy;
                    made = t;
                }
                else
                {
                    made = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(made);
                }
                map[c] = made;
            }
            foreach (Transform child in source.transform)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static readonly Type[] engineBases = { typeof(MonoBehaviour), typeof(Component), typeof(Object) };

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied here, private and unserialized ones too;
                    // Unity's Instantiate copies only serialized fields and leaves the others at
                    // the values the new object starts with.
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
            if (from is Object)
            {
                ((Object)to).name = ((Object)from).name;
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is Delegate)
            {
                return value;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped) || value is Object)
            {
                return mapped ?? value;
            }
            if (value is Array)
            {
                Array array = (Array)((Array)value).Clone();
                map[value] = array;
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return array;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                map[value] = list;
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map));
                }
                return list;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                map[value] = copy;
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            return value;
        }
    }
}
