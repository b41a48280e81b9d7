/*
 * Wraps one running instance of the program for tests. Start resets the static FrameLoop, creates
 * the root view, keeps its context and runs a few frames, after which Get resolves models and
 * signals through that context's injection binder. Frames and Seconds advance the same FrameLoop,
 * while Reply, Sgs and Sent work on the first SocialClientWrapper instance. The static Set, Ui and
 * Prefab helpers build and wire objects without a scene. Because FrameLoop and the client
 * instances are shared statics, test parallelization is turned off for the assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.App.Services;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Billiards.Tests
{
    // Starts the program as the example does: the scene root with RootContextView, then a few frames.
    public class TestApp
    {
        public RootContextView View { get; private set; }

        public RootContext Context { get; private set; }

        public static TestApp Start(int frames = 3)
        {
            // The loop is reset before the view is created, so the new instance starts from a
            // clean FrameLoop.
            FrameLoop.Reset();
            var view = new GameObject("RootContext").AddComponent<RootContextView>();
            // The cast throws InvalidCastException if the view's context is not a RootContext.
            var app = new TestApp { View = view, Context = (RootContext)view.context };
            FrameLoop.Run(frames);
            return app;
        }

        public Gamedesire.SGS.SocialClientWrapper Sgs
        {
            get { return Gamedesire.SGS.SocialClientWrapper.Instances[0]; }
        }

        public T Get<T>()
        {
            return this.Context.injectionBinder.GetInstance<T>();
        }

        public void Frames(int frames)
        {
            FrameLoop.Run(frames);
        }

        public void Seconds(float seconds)
        {
            FrameLoop.RunSeconds(seconds);
        }

        // Connects the game-server client to the stand-in server on this machine.
        public IMessageHandler Connect()
        {
            var handler = this.Get<IMessageHandler>();
            handler.Connect("127.0.0.1", "8080", 7, "sid");
            return handler;
        }

        // The server answers with a message; the handler polls it as a frame would.
        public void Reply(string id, string data)
        {
            // The message is queued and then polled within the same call, so the handler sees it
            // before Reply returns.
            this.Sgs.QueueMessage(id, data);
            this.Get<IMessageHandler>().PollMessages();
        }

        public static string[] Sent(int skip)
        {
            // Skip drops messages a test has already checked; each entry is the message id and its
            // data joined by one space.
            return Gamedesire.SGS.SocialClientWrapper.Instances[0].SentMessages.Skip(skip).Select(m => m.MessageId + " " + m.Data).ToArray();
        }

        // Sets a serialized field, as the Unity editor does, on the type or the nearest base that declares it.
        public static T Set<T>(T target, string name, object value)
        {
            // Walks from the runtime type up through its bases, one declared level at a time, so
            // private fields of base classes are found too; the first type that declares the name
            // wins. Returning target lets calls nest, as in Set(Set(x, "a", 1), "b", 2), and no
            // match throws MissingFieldException.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return target;
                }
            }
            throw new MissingFieldException(name);
        }

        public static GameObject Ui(GameObject parent, params Type[] types)
        {
            return Ui("ui", parent.transform, types);
        }

        public static GameObject Ui(Transform parent, params Type[] types)
        {
            return Ui("ui", parent, types);
        }

        /// <summary>
        /// Components are added in the order given; an empty list leaves only the Transform.
        /// </summary>
        public static GameObject Ui(string name, Transform parent, params Type[] types)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            foreach (var type in types)
                go.AddComponent(type);
            return go;
        }

        public static GameObject Prefab(string path, params Type[] types)
        {
            return Prefab(Resources.Load<GameObject>(path), types);
        }

        /// <summary>
        /// The components go onto the object passed in, which is then returned.
        /// </summary>
        public static GameObject Prefab(GameObject prefab, params Type[] types)
        {
            foreach (var type in types)
                prefab.AddComponent(type);
            return prefab;
        }
    }
}
