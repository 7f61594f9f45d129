// Stand-in for the Unity player loop: the life-cycle calls, frames, coroutines, Invoke, Destroy,
// Instantiate and scene loads, as Unity runs them for a scene's scripts. Not Unity's code; nothing
// here draws, plays sound or simulates physics. Host.cs is the public side that a host steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Pending
        {
            public readonly Object target; public readonly string method; public readonly double due;
            public Pending(Object target, string method, double due) { this.target = target; this.method = method; this.due = due; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> destroys = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static int frameCount;
        internal static string sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go, false);
            objects.Clear(); invokes.Clear(); destroys.Clear(); coroutines.Clear();
            time = 0; frameCount = 0; sceneToLoad = null;
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name + withArg), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (m.GetParameters().Length == 0 || (withArg && m.GetParameters().Length == 1))) { found = m; if (m.GetParameters().Length == (withArg ? 1 : 0)) break; }
            methods[(type, name + withArg)] = found;
            return found;
        }

        // Calls a script's method by name, as Unity's messages, Invoke and SendMessage do; a fault is
        // logged, as Unity logs it, and the frame goes on.
        internal static void Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(mb.GetType(), name, withArg);
            if (m == null) return;
            Guard(mb, name, () => m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null));
        }
        static object Guard(MonoBehaviour mb, string what, Func<object> f)
        {
            try { return f(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                string text = mb.GetType().Name + "." + what + " on " + mb.gameObject.name + ": " + inner.GetType().Name + ": " + inner.Message;
                Host.Errors.Add(text);
                Console.Error.WriteLine(text + "\n" + inner.StackTrace);
                return null;
            }
        }

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            var list = new List<MonoBehaviour>();
            void Walk(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                foreach (Component c in t.gameObject.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
                foreach (Transform child in t.children.ToArray()) Walk(child);
            }
            Walk(root.transform);
            return list;
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken) { if (mb.enabled) Call(mb, "OnEnable", null, false); return; }
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null, false);
        }
        internal static void Activate(GameObject go) { foreach (MonoBehaviour mb in Behaviours(go)) if (mb.gameObject.activeInHierarchy) Awaken(mb); }
        internal static void Deactivate(GameObject go)
        {
            var gone = new List<MonoBehaviour>();
            void Walk(Transform t)
            {
                // A child that was inactive already was off before: it gets no second OnDisable.
                if (t != go.transform && !t.gameObject.activeSelfValue) return;
                foreach (Component c in t.gameObject.components) if (c is MonoBehaviour mb) gone.Add(mb);
                foreach (Transform child in t.children) Walk(child);
            }
            Walk(go.transform);
            foreach (Coroutine co in coroutines) if (gone.Contains(co.owner)) co.done = true;
            foreach (MonoBehaviour mb in gone) if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null, false);
        }

        // One frame: pending Starts, FixedUpdate, Update, due Invokes and coroutines, LateUpdate, then
        // the destroys and the scene load asked for.
        internal static void Step()
        {
            frameCount++;
            time += Time.deltaTime;
            List<MonoBehaviour> live = LiveBehaviours();
            for (int guard = 0; guard < 100; guard++)
            {
                List<MonoBehaviour> starting = live.FindAll(mb => !mb.started && Runs(mb));
                if (starting.Count == 0) break;
                foreach (MonoBehaviour mb in starting) if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start", null, false); }
                live = LiveBehaviours();
            }
            // FixedUpdate runs exactly once per frame here, and not at all while timeScale is 0;
            // Unity runs it as many times in a frame as whole fixed time steps have passed, which
            // may be zero or more.
            if (Time.timeScale > 0f) foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "FixedUpdate", null, false);
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "Update", null, false);
            foreach (Pending p in invokes.FindAll(p => p.due <= time + 1e-5))
            {
                invokes.Remove(p);
                if (p.target) Call((MonoBehaviour)p.target, p.method, null, false);
            }
            // A coroutine that ran this frame already (started in it) goes on in the next one, as in Unity.
            foreach (Coroutine co in coroutines.ToArray()) if (!co.done && co.frame < frameCount && Due(co)) Resume(co);
            coroutines.RemoveAll(co => co.done);
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "LateUpdate", null, false);
            foreach (Pending p in destroys.FindAll(p => p.due <= time + 1e-5)) { destroys.Remove(p); Kill(p.target, true); }
            if (sceneToLoad != null) LoadNow();
        }
        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }
        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
            return list;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                string text = "Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!";
                Host.Errors.Add(text);
                Console.Error.WriteLine(text);
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Resume(co);
            return co;
        }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines) if (co.owner == owner && co.routine == routine) co.done = true;
        }
        static bool Due(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return time >= co.until - 1e-5;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }
        static void Resume(Coroutine co)
        {
            if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            co.frame = frameCount;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more = (bool)(Guard(co.owner, "coroutine", () => top.MoveNext()) ?? false);
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.waitingFor = y;
                if (y is WaitForSeconds w) co.until = time + w.seconds;
                if (y is Coroutine inner && inner.done) continue;
                if (y is CustomYieldInstruction c && !c.keepWaiting) { co.waitingFor = null; }
                return;
            }
            co.done = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroys.Add(new Pending(obj, null, time + t));
        }
        static void Kill(Object obj, bool callOnDestroy)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject, callOnDestroy);
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Component c in go.components.ToArray())
                {
                    if (callOnDestroy && c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null, false);
                    c.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform tr) Kill(tr.gameObject, callOnDestroy);
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
                    if (mb.awoken && callOnDestroy) Call(mb, "OnDestroy", null, false);
                }
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (go && go.transform.parent == null && !go.keptOnLoad && !go.isAsset) Kill(go, true);
            invokes.RemoveAll(p => !p.target);
            destroys.RemoveAll(p => !p.target);
            SceneManager.active = new Scene(name, Host.BuildScenes.IndexOf(name));
            SceneManager.RaiseLoaded();
        }

        // Copies an object's tree and components, as Unity's Instantiate does: serialized fields are
        // copied, and references into the copied tree point at the copies.
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            copy.transform.localScale = source.transform.lossyScale;
            if (copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }
        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r) ((RectTransform)copy.transform).anchoredPosition = r.anchoredPosition;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.Attach(copy.transform);
            }
            return copy;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) typeof(Behaviour).GetField("enabledValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(to, fb.enabled);
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's public field is copied here whatever its type, even when marked
                    // NonSerialized; Unity's Instantiate leaves NonSerialized fields, and fields
                    // of types it cannot serialize such as Dictionary, as the clone's constructor
                    // set them.
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v is Array a && (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()) || a.GetType().GetElementType().IsValueType))
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) n.Add(CopyValue(item, map));
                return n;
            }
            // Any other value, an instance of a plain serializable class included, comes back as
            // the same reference, so original and clone share it; Unity copies fields of
            // serializable classes by value.
            return v;
        }
    }
}
