// Stand-in for Unity's player loop, scene loading, prefabs and serializer: it calls the scripts'
// messages by name a frame at a time, as Unity does, and no more. Not Unity. The host and the
// tests drive it (registered scene builders, prefabs, input, frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly HashSet<long> contacts = new HashSet<long>();
        static readonly HashSet<long> ignoredLayers = new HashSet<long>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static int deferDepth;
        static long nextOrder;

        internal static string loadedLevelName = string.Empty;
        internal static float time;
        internal static int frameCount;
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly bool[] mouseHeld = new bool[3];
        internal static readonly bool[] mouseHeldLastFrame = new bool[3];
        internal static Vector3 mousePosition;
        internal static bool quitRequested;

        // What the console shows, the scenes loaded, and the exceptions that scripts threw.
        internal static readonly List<string> log = new List<string>();
        internal static readonly List<string> loadedScenes = new List<string>();
        internal static readonly List<string> soundsPlayed = new List<string>();
        internal static readonly List<Exception> errors = new List<Exception>();

        internal static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            scenes.Clear();
            pendingLoads.Clear();
            pendingDestroys.Clear();
            pendingAwake.Clear();
            contacts.Clear();
            ignoredLayers.Clear();
            deferDepth = 0;
            loadedLevelName = string.Empty;
            time = 0;
            frameCount = 0;
            keysHeld.Clear();
            Array.Clear(mouseHeld, 0, 3);
            Array.Clear(mouseHeldLastFrame, 0, 3);
            mousePosition = Vector3.zero;
            quitRequested = false;
            log.Clear();
            loadedScenes.Clear();
            soundsPlayed.Clear();
            errors.Clear();
            Random.generator = new System.Random(1);
        }

        internal static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        // ---- objects ----

        internal static void Register(GameObject go)
        {
            go.order = nextOrder++;
            objects.Add(go);
        }

        internal static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.isPrefab = true;
            return go;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => go.inScene).ToArray();
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            ApplySerializerDefaults(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (go.inScene && go.activeInHierarchy) Awaken(new[] { mb });
        }

        // Unity gives serialized List, array and string fields an empty value instead of null.
        static void ApplySerializerDefaults(Component c)
        {
            if (IsEngineType(c.GetType())) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // Only public fields get empty defaults here; Unity also fills private fields
                // marked [SerializeField], which stay null in this stub.
                if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, string.Empty);
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static bool IsEngineType(Type t)
        {
            string assembly = t.Assembly.GetName().Name;
            return assembly == "UnityEngine" || assembly == "Rewired";
        }

        // An object became active, or was moved under an active parent: what never woke, wakes.
        internal static void Activated(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            CollectBehaviours(go.transform, found);
            Awaken(found);
        }

        static void CollectBehaviours(Transform t, List<MonoBehaviour> found)
        {
            if (!t.go.isActive) return;
            foreach (Component c in t.go.components) if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) found.Add((MonoBehaviour)c);
            foreach (Transform child in t.children.ToArray()) CollectBehaviours(child, found);
        }

        static void Awaken(IEnumerable<MonoBehaviour> list)
        {
            if (deferDepth > 0)
            {
                pendingAwake.AddRange(list);
                return;
            }
            foreach (MonoBehaviour mb in list.ToArray())
            {
                if (mb.awoken || mb.destroyed || !mb.go.inScene || !mb.go.activeInHierarchy) continue;
                mb.awoken = true;
                Send(mb, "Awake", null);
                if (mb.enabled) Send(mb, "OnEnable", null);
            }
        }

        // Objects made inside build() wake together once it is done, as a loaded scene's do.
        internal static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth > 0) return;
            MonoBehaviour[] woken = pendingAwake.ToArray();
            pendingAwake.Clear();
            Awaken(woken);
        }

        // ---- messages ----

        static MethodInfo FindMessage(Type type, string method)
        {
            string key = type.FullName + "." + method;
            MethodInfo found;
            if (messages.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            messages[key] = found;
            return found;
        }

        internal static void Send(Component c, string method, object arg)
        {
            MethodInfo m = FindMessage(c.GetType(), method);
            if (m == null) return;
            Invoke(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        // As in Unity, an exception in one script is logged and the frame goes on.
        internal static void Invoke(Action call)
        {
            try { call(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                errors.Add(inner);
                Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && mb.go.inScene && mb.go.activeInHierarchy;
        }

        static void SendAll(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Runs(mb) && mb.started) Send(mb, method, null);
            }
        }

        // ---- the player loop ----

        internal static void Frame()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!Runs(mb) || mb.started) continue;
                mb.started = true;
                Send(mb, "Start", null);
            }
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on a fixed
            // timestep and so zero or several times per rendered frame.
            SendAll("FixedUpdate");
            Physics();
            MouseOver();
            SendAll("Update");
            SendAll("LateUpdate");
            // OnGUI gets one call per frame with no GUI event; Unity calls it once per GUI event,
            // usually several times a frame.
            SendAll("OnGUI");
            foreach (Camera camera in Object.FindObjectsOfType<Camera>())
            {
                if (!camera.enabled) continue;
                foreach (MonoBehaviour mb in camera.gameObject.GetComponents<MonoBehaviour>()) if (Runs(mb) && mb.started) Send(mb, "OnPostRender", null);
            }
            ProcessDestroys();
            ProcessLoads();
            Array.Copy(mouseHeld, mouseHeldLastFrame, 3);
            time += Time.deltaTime;
            frameCount++;
        }

        internal static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // ---- destroying ----

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, time + delay));
        }

        static void ProcessDestroys()
        {
            KeyValuePair<Object, float>[] due = pendingDestroys.Where(p => p.Value <= time + 1E-4f).ToArray();
            pendingDestroys.RemoveAll(p => p.Value <= time + 1E-4f);
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            // A Transform passed here is only flagged destroyed and stays on its object; Unity
            // refuses to destroy a Transform and logs an error.
            if (go != null)
            {
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                DestroyTree(go);
            }
            else if (c != null && !(c is Transform))
            {
                c.destroyed = true;
                c.go.components.Remove(c);
                if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            // Scripts destroyed here, or singly above, get no OnDisable or OnDestroy, unlike
            // Unity, which sends these to scripts that had awoken.
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.go);
        }

        // ---- scenes ----

        // As in Unity, a scene name is matched whatever its case.
        internal static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void LoadLevel(string name, bool additive)
        {
            pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
        }

        static void ProcessLoads()
        {
            while (pendingLoads.Count > 0)
            {
                KeyValuePair<string, bool> load = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                Action build;
                if (!scenes.TryGetValue(load.Key, out build))
                {
                    Log("Level '" + load.Key + "' couldn't be loaded: no scene of that name is registered.");
                    continue;
                }
                string sceneName = scenes.Keys.First(k => string.Equals(k, load.Key, StringComparison.OrdinalIgnoreCase));
                if (!load.Value)
                {
                    foreach (GameObject go in objects.Where(o => o.inScene && o.transform.parentTransform == null && !o.keptOnLoad).ToArray()) DestroyNow(go);
                    loadedLevelName = sceneName;
                }
                loadedScenes.Add(sceneName);
                Build(build);
            }
        }

        // ---- cloning (Instantiate) ----

        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = null;
            Build(() =>
            {
                clone = CloneTree(source, null, map, pairs);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            });
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.isActive = source.isActive;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add(new KeyValuePair<Component, Component>(source.transform, copy.transform));
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(copy, cc);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.go, copy.transform, map, pairs);
            return copy;
        }

        // Unity copies what it serializes: the scripts' public fields, and the engine components'
        // own state; references into the cloned tree point at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private script fields are skipped even with [SerializeField], though Unity
                    // copies them on Instantiate; engine types keep all their fields.
                    if (f.IsNotSerialized || f.IsInitOnly || (!engine && !f.IsPublic)) continue;
                    object value;
                    if (CopyValue(f.GetValue(from), f.FieldType, map, out value)) f.SetValue(to, value);
                }
            }
        }

        static bool Serializable(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t);
        }

        static bool CopyValue(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value == null) return Serializable(type);
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                if (map.TryGetValue(obj, out mapped)) copy = mapped;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
            if (type.IsValueType)
            {
                object boxed = value;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object inner;
                    if (CopyValue(f.GetValue(boxed), f.FieldType, map, out inner)) f.SetValue(boxed, inner);
                }
                copy = boxed;
                return true;
            }
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            // Plain classes, and lists or arrays of them, are not copied, so the clone keeps what
            // its constructor set; Unity copies [Serializable] classes by value.
            if (element == null || !Serializable(element)) return false;
            IList source = (IList)value;
            IList list = type.IsArray ? (IList)Array.CreateInstance(element, source.Count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < source.Count; i++)
            {
                object item;
                CopyValue(source[i], element, map, out item);
                if (type.IsArray) list[i] = item; else list.Add(item);
            }
            copy = list;
            return true;
        }

        // ---- 2D physics ----

        internal static void IgnoreLayerCollision(int a, int b)
        {
            ignoredLayers.Add(LayerPair(a, b));
        }

        static long LayerPair(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

        static List<Collider2D> LiveColliders()
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>()) if (c.enabled) found.Add(c);
            }
            return found;
        }

        static void Physics()
        {
            List<Collider2D> colliders = LiveColliders();
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider2D, Collider2D>> pairs = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || ignoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                    if (!a.Overlaps(b)) continue;
                    long key = PairKey(a, b);
                    now.Add(key);
                    pairs.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            }
            foreach (KeyValuePair<Collider2D, Collider2D> p in pairs)
            {
                bool entered = !contacts.Contains(PairKey(p.Key, p.Value));
                // Unlike Unity, no Rigidbody2D is needed for any of these messages, and colliding
                // pairs hear only OnCollisionEnter2D: OnCollisionStay2D and OnCollisionExit2D are
                // never sent.
                if (p.Key.isTrigger || p.Value.isTrigger)
                {
                    Tell(p.Key, p.Value, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D", p.Value);
                    Tell(p.Value, p.Key, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D", p.Key);
                }
                else if (entered)
                {
                    Tell(p.Key, p.Value, "OnCollisionEnter2D", new Collision2D(p.Value.gameObject));
                    Tell(p.Value, p.Key, "OnCollisionEnter2D", new Collision2D(p.Key.gameObject));
                }
            }
            foreach (long key in contacts)
            {
                if (now.Contains(key)) continue;
                Collider2D a = colliders.FirstOrDefault(c => c.id == (int)(key >> 32));
                Collider2D b = colliders.FirstOrDefault(c => c.id == (int)(key & 0xffffffff));
                if (a == null || b == null || !(a.isTrigger || b.isTrigger)) continue;
                Tell(a, b, "OnTriggerExit2D", b);
                Tell(b, a, "OnTriggerExit2D", a);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static long PairKey(Collider2D a, Collider2D b)
        {
            return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
        }

        static void Tell(Collider2D self, Collider2D other, string message, object arg)
        {
            if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            // As in Unity, disabled scripts hear these too.
            foreach (MonoBehaviour mb in self.gameObject.GetComponents<MonoBehaviour>())
            {
                if (mb.awoken && !mb.destroyed) Send(mb, message, arg);
            }
        }

        internal static Collider2D[] OverlapCircle(Vector2 point, float radius)
        {
            return LiveColliders().Where(c => c.OverlapsCircle(point, radius)).ToArray();
        }

        // ---- pointer ----

        // The collider under the pointer, seen through the main camera, hears OnMouseOver each frame.
        static void MouseOver()
        {
            Camera camera = Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
            if (camera == null) return;
            Vector3 point = camera.ScreenToWorldPoint(mousePosition);
            Collider2D hit = OverlapCircle(new Vector2(point.x, point.y), 0).FirstOrDefault();
            if (hit == null) return;
            foreach (MonoBehaviour mb in hit.gameObject.GetComponents<MonoBehaviour>()) if (Runs(mb) && mb.started) Send(mb, "OnMouseOver", null);
        }

        // The host moved the pointer onto this object: its IPointerEnterHandlers hear it.
        internal static void PointerEnter(GameObject go)
        {
            foreach (EventSystems.IPointerEnterHandler h in go.GetComponents<EventSystems.IPointerEnterHandler>())
            {
                Invoke(() => h.OnPointerEnter(new EventSystems.PointerEventData()));
            }
        }
    }
}
