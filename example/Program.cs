// The start: does Unity's part only. It makes the scene root with RootContextView, runs the frame loop
// for a bounded number of frames, sends the app to the background and back once, quits, and prints the log.
using System;
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The cast assumes the view's context is a RootContext; any other context type makes it throw
    /// InvalidCastException.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            var root = new GameObject("RootContext");
            var view = root.AddComponent<RootContextView>();
            var context = (RootContext)view.context;
            Console.WriteLine("Bindings made by " + context.GetType().Name);
            // Listeners are added before any frame runs, so any dispatch of these two signals
            // during the later frames is printed.
            context.injectionBinder.GetInstance<AppOutOfFocusSignal>().AddListener(() => Console.WriteLine("AppOutOfFocusSignal dispatched"));
            context.injectionBinder.GetInstance<AppInFocusSignal>().AddListener(() => Console.WriteLine("AppInFocusSignal dispatched"));

            // Runs 120 frames before the app state FSM is read, so whatever the first frames start
            // has had time to move the state on.
            FrameLoop.Run(120);
            Console.WriteLine("App state: " + context.injectionBinder.GetInstance<AppStateModel>().FSM.CurrentState);

            var handler = context.injectionBinder.GetInstance<IMessageHandler>();
            // The connection gets ten frames to progress before messages are polled and the status
            // is read.
            handler.Connect("localhost", "8080", 1, "example");
            FrameLoop.Run(10);
            handler.PollMessages();
            Console.WriteLine("Server: " + handler.GetCurrentConnectionStatus());
            // Lists every message that each social client instance recorded as sent, grouped per
            // instance.
            foreach (var client in Gamedesire.SGS.SocialClientWrapper.Instances)
                foreach (var message in client.SentMessages)
                    Console.WriteLine("Sent to the server: " + message.MessageId + " " + message.Data);
            handler.Disconnect();

            // Background, ten frames, foreground, ten frames, then quit, so each change is seen
            // across several frames before the next one.
            FrameLoop.SendApplicationPause(true);
            FrameLoop.Run(10);
            FrameLoop.SendApplicationPause(false);
            FrameLoop.Run(10);
            FrameLoop.SendApplicationQuit();
            // The flag is read only after SendApplicationQuit has been delivered.
            Console.WriteLine("Quit flag set: " + context.injectionBinder.GetInstance<ApplicationModel>().AppIsTerminate);
            return 0;
        }
    }
}
