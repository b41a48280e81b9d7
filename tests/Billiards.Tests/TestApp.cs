using Assets.Scripts.Billiards.App;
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
            FrameLoop.Reset();
            var view = new GameObject("RootContext").AddComponent<RootContextView>();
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
    }
}
