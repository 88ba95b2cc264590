// Stand-in for the game engine's MonoBehaviour: Invoke timers and coroutines on the engine's clock.
// The message methods (Awake, Start, Update, ...) are found by name and called by Engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Timer> invokes = new List<Timer>();
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal class Timer
        {
            public string method;
            public float time;
            public float repeat;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Timer { method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(t => t.method == methodName);
        }

        /// <summary>
        /// Here the routine starts and runs to its first yield even when the object is inactive;
        /// Unity refuses to start a coroutine on an inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal void RunTimers()
        {
            foreach (Timer t in invokes.ToArray())
            {
                if (t.time > Time.time || destroyed)
                {
                    continue;
                }
                if (t.repeat > 0)
                {
                    t.time += t.repeat;
                }
                else
                {
                    invokes.Remove(t);
                }
                Engine.Call(this, t.method, null);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!destroyed && gameObject.activeInHierarchy && c.resumeAt <= Time.time)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.stack.Count == 0);
        }
    }

    public class Coroutine
    {
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;

        // Runs the routine up to its next yield; a nested routine runs at once.
        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator)
                {
                    stack.Push((IEnumerator)wait);
                    continue;
                }
                // A frame is waited at least once; WaitForSeconds waits until its time has come.
                resumeAt = Time.time + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0.0001f);
                return;
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
