// Stand-in for the Unity engine's player loop, with the engine-side calls that the start and the
// tests use in place of a scene file and a device: not part of Unity's script interface.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Coroutine
        {
            internal readonly MonoBehaviour owner;
            internal readonly string name;
            internal readonly IEnumerator routine;
            internal double resumeAt;

            internal Coroutine(MonoBehaviour owner, string name, IEnumerator routine)
            {
                this.owner = owner;
                this.name = name;
                this.routine = routine;
            }
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Game time at the end of the last frame, in seconds.
        private static double now;

        // Clears the scene, the devices and the saved values, as a new run of the app starts.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            now = 0;
            Time.deltaTime = 0.02f;
            Input.Reset();
            PlayerPrefs.ints.Clear();
            SceneManager.requestedScenes.Clear();
        }

        // One frame: Start for scripts that have not started, Update for every enabled script on an
        // active object, then the coroutines whose wait has run out by the end of the frame.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                if (Call(script, "Start", null) is IEnumerator routine)
                {
                    Run(new Coroutine(script, null, routine));
                }
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf && s.enabled))
            {
                Call(script, "Update", null);
            }
            now += seconds;
            // Waits are summed from float frame lengths, so a microsecond short still counts as done.
            foreach (Coroutine coroutine in coroutines.Where(c => c.resumeAt <= now + 1e-6).ToList())
            {
                if (coroutines.Contains(coroutine))
                {
                    Run(coroutine);
                }
            }
        }

        internal static void Awake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
        }

        // Calls a script's method by name, with value as its argument if it takes one.
        internal static object Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        // Runs a coroutine up to its next yield and sets when it goes on.
        internal static void Run(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                coroutine.resumeAt = now + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
                coroutines.Add(coroutine);
            }
        }
    }
}
