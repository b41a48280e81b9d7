// Stand-in for Unity's engine API: the player loop (FrameLoop, stand-in only), coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

        public static event Action<float> Tick;
        public static event Action OnReset;

        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.BeginFrame(deltaTime);
            foreach (var b in Behaviours.ToList())
                if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Life.Send(b, "Start"); }
            // Only Start and Update are sent here, whereas Unity's player loop also runs
            // FixedUpdate and LateUpdate each frame.
            foreach (var b in Behaviours.ToList())
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Life.Send(b, "Update");
            foreach (var c in Coroutines.ToList()) c.Resume(false);
            foreach (var c in Coroutines.ToList()) c.Resume(true);
            Tick?.Invoke(deltaTime);
            Input.EndFrame();
            Time.EndFrame();
        }
        public static void Run(int frames, float deltaTime = 1f / 60f) { for (int i = 0; i < frames; i++) Step(deltaTime); }
        public static void RunSeconds(float seconds, float deltaTime = 1f / 60f)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-5f) Step(deltaTime);
        }

        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        public static void SendApplicationQuit() { Broadcast("OnApplicationQuit"); }
        static void Broadcast(string message, params object[] args)
        {
            foreach (var b in Behaviours.ToList()) if (!b.destroyed && b.go.activeInHierarchy) Life.Send(b, message, args);
        }

        public static void Reset()
        {
            foreach (var g in Objects.Where(g => g.transform.parent == null).ToList()) g.DestroyNow();
            Objects.Clear(); Behaviours.Clear(); Coroutines.Clear();
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Application.Reset();
            Input.Reset();
            Screen.Reset();
            Camera.main = null;
            Resources.Reset();
            WWW.Requests.Clear();
            OnReset?.Invoke();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeAt;
        int yieldFrame;
        bool done;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            FrameLoop.Coroutines.Add(c);
            c.Advance();
            return c;
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in FrameLoop.Coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList()) c.Stop();
        }
        internal void Stop() { done = true; FrameLoop.Coroutines.Remove(this); }

        bool Ready(bool endOfFrame)
        {
            var w = waitingOn;
            if (w is WaitForEndOfFrame || endOfFrame) return endOfFrame && w is WaitForEndOfFrame;
            if (w is WaitForSeconds) return Time.time >= resumeAt - 1e-4f;
            if (w is Coroutine co) return co.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            return Time.frameCount > yieldFrame;
        }

        internal void Resume(bool endOfFrame)
        {
            if (done) return;
            if (owner.destroyed || !owner.go.activeInHierarchy) Stop();
            else if (Ready(endOfFrame)) Advance();
        }

        void Advance()
        {
            while (stack.Count > 0)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingOn = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
                return;
            }
            Stop();
        }
    }
}
