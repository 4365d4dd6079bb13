// Stand-in for the engine: the player loop, the one driver the host calls to run frames.
//
// Hooks for the other parts of this assembly (each partial method may be implemented once, in another file):
//   static partial void StepPhysics(float dt);  called once per fixed step, right after FixedUpdate.
//   static partial void EndOfFrame();           called at the very end of each frame (per-frame input flags clear there).
//   static partial void ResetInput(); ResetPhysics(); ResetDisplay();
//                                               called by EngineHost.Reset, to clear that part's static state.
// Enumerating the world:
//   PlayerLoop.AllGameObjects()     every scene GameObject not destroyed, active or not, in creation order; prefabs
//                                   and other assets (GameObject.m_IsAsset) are not in it.
// Messages:
//   PlayerLoop.SendToObject(go, "OnTriggerEnter", collider)  every script of the object, enabled or not (as the
//                                   engine sends collision messages); an exception is logged, the caller goes on.
//   Messages.Call(script, name, arg) one script; Messages.NoArgument for a message without argument.
//
// One frame (Step): pending scene loads; time; fixed steps (Start, FixedUpdate, StepPhysics); Start; Update; Invoke
// timers; coroutines; Start; LateUpdate; Destroy due; OnApplicationQuit once after Application.Quit; EndOfFrame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static partial class PlayerLoop
    {
        sealed class InvokeEntry
        {
            internal MonoBehaviour Target;
            internal string Method;
            internal float Due;
            internal float Rate;
            internal bool Dead;
        }

        sealed class PendingDestroy
        {
            internal Object Target;
            internal float Due;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static readonly List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static int s_DeferDepth;
        // Time sums frame steps in floats; a timer due at 0.14 s is due when the sum shows 0.1399999.
        const float TimeEpsilon = 1e-4f;
        static float s_FixedAccumulator;
        static bool s_QuitSent;

        // True while the host builds a prefab: GameObjects made then are assets.
        internal static bool BuildingAsset;

        static partial void StepPhysics(float dt);
        static partial void EndOfFrame();
        static partial void ResetInput();
        static partial void ResetPhysics();
        static partial void ResetDisplay();

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed) yield return go;
        }

        internal static void Register(GameObject go)
        {
            if (!go.m_IsAsset) s_Objects.Add(go);
        }

        // ---- frames ----

        internal static void Step(float dt)
        {
            if (dt < 0f) dt = 0f;
            SceneManagement.SceneManager.ProcessPending();
            Time.s_FrameCount++;
            // As in the engine, one frame counts at most a third of a second of game time.
            Time.s_DeltaTime = Math.Min(dt, 1f / 3f) * Time.s_TimeScale;
            Time.s_Time += Time.s_DeltaTime;

            s_FixedAccumulator += Time.s_DeltaTime;
            while (s_FixedAccumulator >= Time.s_FixedDeltaTime - 1e-6f)
            {
                s_FixedAccumulator -= Time.s_FixedDeltaTime;
                Time.s_InFixedStep = true;
                try
                {
                    RunStarts();
                    Each("FixedUpdate");
                    try { StepPhysics(Time.s_FixedDeltaTime); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }

            RunStarts();
            Each("Update");
            RunInvokes();
            ResumeCoroutines();
            RunStarts();
            Each("LateUpdate");
            RunDestroys();
            Sweep();
            if (Application.s_QuitRequested) SendQuit();
            try { EndOfFrame(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Scripts made by another script's Start get theirs in the same pass, before any physics step or Update.
        static void RunStarts()
        {
            for (int done = 0; done < s_Behaviours.Count; )
            {
                MonoBehaviour mb = s_Behaviours[done++];
                if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed && !DestroyDue(mb))
                {
                    mb.m_Started = true;
                    Messages.Call(mb, "Start", Messages.NoArgument);
                }
            }
        }

        // As in the engine, a script whose Destroy without delay (its own, its object's or a parent's) waits for the
        // end of this frame never gets Start, nor Update.
        static bool DestroyDue(MonoBehaviour mb)
        {
            foreach (PendingDestroy p in s_Destroys)
            {
                if (p.Due != float.NegativeInfinity) continue;
                if (ReferenceEquals(p.Target, mb)) return true;
                for (Transform t = mb.m_GameObject.m_Transform; t != null; t = t.m_Parent)
                    if (ReferenceEquals(p.Target, t.m_GameObject)) return true;
            }
            return false;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed) Messages.Call(mb, message, Messages.NoArgument);
            }
        }

        // The engine's own message to every script that has woken, disabled too (OnLevelWasLoaded, OnApplicationQuit);
        // activeOnly (OnLevelWasLoaded) leaves out the scripts of inactive objects, as the engine does.
        internal static void SendToAll(string message, object arg, bool activeOnly = false)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Awoken && !mb.m_Destroyed && (!activeOnly || mb.m_GameObject.activeInHierarchy)) Messages.Call(mb, message, arg);
            }
        }

        internal static void SendToObject(GameObject go, string message, object arg)
        {
            if (!Object.IsAlive(go)) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed) Messages.Call(mb, message, arg);
            }
        }

        internal static void SendQuit()
        {
            if (s_QuitSent) return;
            s_QuitSent = true;
            SendToAll("OnApplicationQuit", Messages.NoArgument);
        }

        static void Sweep()
        {
            s_Objects.RemoveAll(go => go.m_Destroyed);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            s_Invokes.RemoveAll(e => e.Dead);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- life cycle ----

        // Awake and OnEnable wait until the outermost BeginDefer ends (a scene's builder, a clone being assembled).
        internal static void BeginDefer() { s_DeferDepth++; }

        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0) return;
            s_DeferDepth = 0;
            while (s_Deferred.Count > 0)
            {
                MonoBehaviour[] batch = s_Deferred.ToArray();
                s_Deferred.Clear();
                foreach (MonoBehaviour mb in batch) Activate(mb);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.m_GameObject.m_IsAsset) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            s_Behaviours.Add(mb);
            if (c.m_GameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (s_DeferDepth > 0)
            {
                s_Deferred.Add(mb);
                return;
            }
            if (mb.m_Destroyed || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake", Messages.NoArgument);
            }
            if (mb.m_Enabled && !mb.m_Live && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_Live = true;
                Messages.Call(mb, "OnEnable", Messages.NoArgument);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.m_Live) return;
            mb.m_Live = false;
            Messages.Call(mb, "OnDisable", Messages.NoArgument);
        }

        static List<GameObject> Subtree(GameObject go, bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            Stack<Transform> todo = new Stack<Transform>();
            list.Add(go);
            for (int i = go.m_Transform.m_Children.Count - 1; i >= 0; i--) todo.Push(go.m_Transform.m_Children[i]);
            while (todo.Count > 0)
            {
                Transform t = todo.Pop();
                if (t.m_Destroyed || (activeOnly && !t.m_GameObject.m_ActiveSelf)) continue;
                list.Add(t.m_GameObject);
                for (int i = t.m_Children.Count - 1; i >= 0; i--) todo.Push(t.m_Children[i]);
            }
            return list;
        }

        static List<MonoBehaviour> Scripts(List<GameObject> objects)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_Destroyed) list.Add(mb);
                }
            }
            return list;
        }

        // The object became active or inactive in the hierarchy (SetActive, or a new parent).
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.m_IsAsset) return;
            foreach (MonoBehaviour mb in Scripts(Subtree(go, true)))
            {
                if (nowActive)
                {
                    Activate(mb);
                }
                else
                {
                    Deactivate(mb);
                    StopAllCoroutines(mb);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_GameObject == null || mb.m_GameObject.m_IsAsset || mb.m_Destroyed) return;
            if (!mb.m_Enabled) Deactivate(mb);
            else if (mb.m_GameObject.activeInHierarchy) Activate(mb);
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!Object.IsAlive(obj)) return;
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null && obj is Component) go = ((Component)obj).m_GameObject;
            if (go != null && go.m_IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            s_Destroys.Add(new PendingDestroy { Target = obj, Due = t > 0f ? Time.s_Time + t : float.NegativeInfinity });
        }

        static void RunDestroys()
        {
            foreach (PendingDestroy p in s_Destroys.ToArray())
            {
                if (p.Due > Time.s_Time + TimeEpsilon) continue;
                s_Destroys.Remove(p);
                DestroyNow(p.Target);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null) DestroyGameObject(go);
            else if (c != null && c.m_GameObject != null) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> objects = Subtree(go, false);
            List<MonoBehaviour> scripts = Scripts(objects);
            foreach (MonoBehaviour mb in scripts) Deactivate(mb);
            foreach (MonoBehaviour mb in scripts)
            {
                StopAllCoroutines(mb);
                if (mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnDestroy", Messages.NoArgument);
            }
            foreach (GameObject g in objects)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
            }
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null) Object.RemoveRef(parent.m_Children, go.m_Transform);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Deactivate(mb);
                StopAllCoroutines(mb);
                if (mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnDestroy", Messages.NoArgument);
            }
            c.m_Destroyed = true;
            Object.RemoveRef(c.m_GameObject.m_Components, c);
        }

        // ---- Invoke ----

        // A script made with `new` has no object for the engine to call back, so nothing is scheduled.
        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            if (target.m_GameObject == null || target.m_Destroyed)
            {
                Debug.LogError("Invoke of " + method + " on a " + target.GetType().Name + " that has no GameObject (made with new) is ignored.");
                return;
            }
            s_Invokes.Add(new InvokeEntry { Target = target, Method = method, Due = Time.s_Time + Math.Max(0f, delay), Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (ReferenceEquals(e.Target, target) && e.Method == method) e.Dead = true;
            }
        }

        // Scaled time: with timeScale 0 nothing comes due. Invokes go on while the object is inactive or disabled.
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Dead) continue;
                if (e.Target.m_Destroyed)
                {
                    e.Dead = true;
                    continue;
                }
                if (e.Due > Time.s_Time + TimeEpsilon) continue;
                if (e.Rate > 0f) e.Due += e.Rate;
                else e.Dead = true;
                if (!Messages.Call(e.Target, e.Method, Messages.NoArgument))
                    Debug.LogError("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Method + " couldn't be called.");
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            // A script made with `new` (no GameObject) cannot run one either.
            if (owner.m_GameObject == null || owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null) co.m_Done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
            }
        }

        // Runs the routine to its next yield and notes what it waits for.
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                co.m_WaitFor = null;
                bool more;
                try
                {
                    more = co.m_Routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (co.m_Done) return;
                if (!more)
                {
                    Finish(co);
                    return;
                }
                object y = co.m_Routine.Current;
                co.m_YieldFrame = Time.s_FrameCount;
                co.m_WaitKind = 0;
                Coroutine child = y as Coroutine;
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    child = new Coroutine { m_Owner = co.m_Owner, m_Routine = nested };
                    s_Coroutines.Add(child);
                    Advance(child);
                }
                if (y is WaitForSeconds)
                {
                    co.m_WaitKind = 1;
                    co.m_ResumeAt = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                }
                else if (child != null)
                {
                    if (child.m_Done) continue;
                    co.m_WaitKind = 2;
                    co.m_WaitFor = child;
                }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            foreach (Coroutine waiter in s_Coroutines.ToArray())
            {
                if (!waiter.m_Done && waiter.m_WaitKind == 2 && ReferenceEquals(waiter.m_WaitFor, co)) Advance(waiter);
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour owner = co.m_Owner;
                if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                bool resume;
                if (co.m_WaitKind == 0) resume = Time.s_FrameCount > co.m_YieldFrame;
                else if (co.m_WaitKind == 1) resume = Time.s_FrameCount > co.m_YieldFrame && Time.s_Time + TimeEpsilon >= co.m_ResumeAt;
                else resume = false;
                if (resume) Advance(co);
            }
        }

        // ---- reset ----

        internal static void ResetAll()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            s_Deferred.Clear();
            s_DeferDepth = 0;
            s_FixedAccumulator = 0f;
            s_QuitSent = false;
            BuildingAsset = false;
            Time.Reset();
            ResetInput();
            ResetPhysics();
            ResetDisplay();
        }
    }
}
