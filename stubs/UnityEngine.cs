// Stand-in for the Unity engine, not the engine: only the members that src/ calls, plus the
// player's frame loop (MonoBehaviour.RunFrame) for a host program to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Transform
    {
        /// <summary>
        /// A writable field here; in Unity localScale is a property, so setting only its y would
        /// not compile there.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject
    {
        public Transform transform = new Transform();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            if (component.Message("Update") is Action update)
                MonoBehaviour.updates.Add(update);
            // Only Awake and Update are looked up; Unity would also call OnEnable and Start, which
            // this stub never calls.
            component.Message("Awake")?.Invoke();
            return component;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeTime;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour
    {
        internal static readonly List<Action> updates = new List<Action>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static int frame;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var handle = new Coroutine { routine = routine };
            Resume(handle);
            return handle;
        }

        public void StopCoroutine(Coroutine handle)
        {
            running.Remove(handle);
        }

        /// <summary>
        /// Stand-in only: one frame of the given length, as the player runs it; Update on every
        /// component, then the coroutines that are due.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;

            foreach (var update in updates.ToArray())
                update();

            foreach (var handle in running.ToArray())
                if (frame >= handle.resumeFrame && Time.time >= handle.resumeTime && running.Remove(handle))
                    Resume(handle);
        }

        static void Resume(Coroutine handle)
        {
            if (!handle.routine.MoveNext())
                return;

            handle.resumeFrame = frame + 1;
            handle.resumeTime = handle.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            running.Add(handle);
        }

        /// <summary>The component's own method of that name, found once, as the player finds Awake and Update.</summary>
        internal Action Message(string name)
        {
            return (Action)GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null)?.CreateDelegate(typeof(Action), this);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Writable here so a host can move the pointer; in Unity mousePosition is a read-only
        /// property.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
