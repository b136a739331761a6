// Stand-in for Unity's coroutine and yield types: Coroutine, WaitForSeconds (scaled time),
// WaitForSecondsRealtime, WaitUntil, CustomYieldInstruction and AsyncOperation. Engine.cs ticks
// them once a frame after Update.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup + 1e-5f < until;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int framesLeft = 3;
        internal Action onDone;
        internal string sceneToLoad;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;

        public AsyncOperation() { Engine.operations.Add(this); }

        internal virtual void Tick()
        {
            if (isDone) return;
            // Each operation takes three ticks in fixed steps (progress 0.3, 0.6, 0.9) and, when
            // activation is allowed, finishes on the fourth; in Unity the time taken and the
            // progress follow the actual load.
            if (framesLeft > 0) { framesLeft--; progress = Math.Min(0.9f, progress + 0.3f); return; }
            if (!allowSceneActivation) { progress = 0.9f; return; }
            Finish();
        }

        internal void Finish()
        {
            if (isDone) return;
            if (sceneToLoad != null) Engine.LoadNow(sceneToLoad);
            onDone?.Invoke();
            progress = 1f;
            isDone = true;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool finished;
        object waitingOn;
        float waitUntil;
        bool realtime;
        int yieldFrame = -1;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        internal void Tick()
        {
            if (finished || yieldFrame == Time.frameCount) return;
            if (!Ready()) return;
            Advance();
        }

        bool Ready()
        {
            switch (waitingOn)
            {
                case null: return true;
                case WaitForSeconds _: return (realtime ? Time.realtimeSinceStartup : Time.time) + 1e-5f >= waitUntil;
                case Coroutine c: return c.finished;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                default: return true;
            }
        }

        internal void Advance()
        {
            waitingOn = null;
            yieldFrame = Time.frameCount;
            while (stack.Count > 0 && !finished)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    finished = true;
                    return;
                }
                if (finished) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w: waitingOn = w; realtime = false; waitUntil = Time.time + w.seconds; return;
                    case CustomYieldInstruction cy: if (cy.keepWaiting) { waitingOn = cy; return; } continue;
                    case IEnumerator nested: stack.Push(nested); continue;
                    case Coroutine c: if (!c.finished) { waitingOn = c; return; } continue;
                    case AsyncOperation op: if (!op.isDone) { waitingOn = op; return; } continue;
                    default: waitingOn = null; return;
                }
            }
            finished = true;
        }
    }
}
