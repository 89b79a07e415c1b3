using System;
using System.Windows;

namespace Phoenix360
{
    public delegate void AnimationHandler(object sender, AnimationEventArgs eventArgs);

    public class AnimationEventArgs : EventArgs
    {
        public bool Start { get; set; }
    }

    public static class GlobalUIEvents
    {
        public static event AnimationHandler AnimationEvent;

        public static void FireAnimationEvent(bool Start)
        {
            AnimationEventArgs args = new AnimationEventArgs();
            args.Start = Start;

            // Posted asynchronously to the UI dispatcher, so any thread may fire it and handlers
            // run on the UI thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => AnimationEvent?.Invoke(null, args)));
        }
    }
}
