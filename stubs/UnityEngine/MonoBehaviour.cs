// Plain stand-in of Unity's MonoBehaviour, coroutines and yield instructions. StartCoroutine runs
// the body up to its first yield at once, as Unity does; Engine resumes it on later frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal bool done;
        internal Coroutine waitingFor;
        internal int resumeAt;
        internal double resumeTime;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            Engine.coroutines.Add(c);
            Engine.Resume(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray()) Engine.Stop(c);
            coroutines.Clear();
        }

        /// <summary>Calls the named method (of any access, base classes included) after a delay.</summary>
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.PendingInvoke(this, methodName, Engine.time + time)); }
    }
}
