// The host's side of the Unity stand-in: runs frames the way the engine would, and resets the
// world between tests. Input, physics and pointer events are fed by the caller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            frame = 0;
            Time.time = 0;
            Input.touches = new Touch[0];
        }

        // One frame of one fixed step.
        public static void Frame()
        {
            frame++;
            // Every frame here is exactly one fixed step of 0.02 s, so FixedUpdate runs once per
            // Update; in Unity frame length varies and a frame can hold zero or several fixed
            // steps.
            Time.time = frame * Time.fixedDeltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            Each<MonoBehaviour>(b =>
            {
                if (b.started)
                    return;
                b.started = true;
                if (b.Call("Start") is IEnumerator routine)
                    b.StartCoroutine(routine);
            });
            Each<MonoBehaviour>(b => b.Call("FixedUpdate"));
            Each<MonoBehaviour>(b => b.Call("Update"));
            Each<NavMeshAgent>(a => a.Move());
            Resume(false);
            Each<MonoBehaviour>(b => b.Call("LateUpdate"));
            Resume(true);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--)
                Frame();
        }

        static void Each<T>(Action<T> call)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (T component in o.components.OfType<T>().ToArray())
                    if (o.activeInHierarchy)
                        call(component);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.endOfFrame == endOfFrame
                    && (endOfFrame || (c.frame < frame && Time.time >= c.resumeAt)))
                    Step(c);
        }

        // Runs the coroutine to its next yield and notes when it resumes.
        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            object yielded = c.routine.Current;
            c.frame = frame;
            c.endOfFrame = yielded is WaitForEndOfFrame;
            c.resumeAt = yielded is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }
    }
}
