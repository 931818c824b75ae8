// Stand-in for the Android pieces that the head calls (Android.App.Activity and its attribute,
// Bundle, the main thread's queue, Context, Resources.DisplayMetrics). No Android runtime is served here: these classes
// only carry what the app's code reads, so the head can run on the stand-in phone (Phone.cs).
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        // What Android does when it starts the activity: it calls OnCreate.
        internal void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    // The main thread's queue: what is posted runs after the current tap, as on Android.
    public static class Looper
    {
        static readonly System.Collections.Generic.Queue<Action> _posted = new System.Collections.Generic.Queue<Action>();

        public static void Post(Action action)
        {
            _posted.Enqueue(action);
        }

        public static void RunPending()
        {
            while (_posted.Count > 0)
                _posted.Dequeue()();
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public Context ApplicationContext => this;

        public Res.Resources Resources { get; } = new Res.Resources();
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        // a phone of 1080 x 1920 pixels at 420 dpi
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { HeightPixels = 1920, Density = 2.625f };
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }
}
