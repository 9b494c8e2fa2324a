// Stand-in for the Unity engine (not the engine itself): the player loop, input, time, logging and
// coroutines. Host is the engine's part that a program drives: one call a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, double time)> destroys = new List<(GameObject, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static double now;

        /// <summary>The pointer in pixels, origin at the bottom left.</summary>
        public static void SetPointer(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        /// <summary>The button is down in the next frame only.</summary>
        public static void PressButton() => Input.pressed = true;

        /// <summary>Start, then trigger contacts, Update, due coroutines and due destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Triggers();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && !b.destroyed))
            {
                Send(behaviour, "Update");
            }
            for (int i = 0; i < coroutines.Count; i++)
            {
                if (!coroutines[i].owner.destroyed && !coroutines[i].done && coroutines[i].resumeAt <= now)
                {
                    coroutines[i].Step();
                }
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach ((GameObject target, double time) due in destroys.Where(d => d.time <= now).ToList())
            {
                destroys.Remove(due);
                due.target.Remove();
            }
            Input.pressed = false;
        }

        /// <summary>Empties the world, for a new run.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(o => o.Remove());
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            now = 0;
            Input.pressed = false;
            SceneManagement.SceneManager.Reset();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>OnTriggerEnter to both objects when two boxes, position plus or minus half the lossy scale, begin to overlap.</summary>
        static void Triggers()
        {
            List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    (Collider a, Collider b) pair = (colliders[i], colliders[j]);
                    // Any two colliders count here, as axis-aligned boxes whose rotation is
                    // ignored; Unity sends OnTriggerEnter only where one collider is a trigger and
                    // one object has a Rigidbody, and it uses each collider's real shape.
                    if (!Overlap(pair.a.transform, pair.b.transform))
                    {
                        continue;
                    }
                    overlapping.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        pair.a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", pair.b));
                        pair.b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", pair.a));
                    }
                }
            }
            touching = overlapping;
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 gap = a.position - b.position;
            Vector3 sa = a.lossyScale;
            Vector3 sb = b.lossyScale;
            return Math.Abs(gap.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(gap.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(gap.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }

        /// <summary>Calls the message method, private or public, where the behaviour has one.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Input
    {
        internal static bool pressed;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever down here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 600 here; Unity gives the size of the actual window or screen.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.now;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal void Step()
        {
            done = !routine.MoveNext();
            // Only a WaitForSeconds delays the routine here, so a yielded Coroutine resumes it the
            // next frame, unlike Unity, which waits for that routine to finish.
            resumeAt = Host.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    /// <summary>
    /// Only BeforeSceneLoad exists here; Unity's enum has further values, AfterSceneLoad among
    /// them.
    /// </summary>
    public enum RuntimeInitializeLoadType
    {
        BeforeSceneLoad,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) => this.loadType = loadType;
        public RuntimeInitializeLoadType loadType { get; }
    }
}
