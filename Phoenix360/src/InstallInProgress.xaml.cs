/*
 * Runs the window's looping install animation only while a global animation event says to,
 * starting or stopping the storyboard looked up once at construction.
 */
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;

namespace Phoenix360
{
    /// <summary>
    /// Interaction logic for InstallInProgress.xaml
    /// </summary>
    public partial class InstallInProgress 
    {
        public Storyboard sb;

        public InstallInProgress()
        {
            InitializeComponent();
            // Looked up after InitializeComponent so the XAML resources exist.
            sb = FindResource("OnLoaded1") as Storyboard;
            GlobalUIEvents.AnimationEvent += GlobalUIEvents_AnimationEvent;
        }

        void GlobalUIEvents_AnimationEvent(object sender, AnimationEventArgs eventArgs)
        {
            // Begin with isControllable true so the later Stop(this) on the same element can halt
            // it.
            if (eventArgs.Start)
                sb.Begin(this, true);
            else
                sb.Stop(this);
        }
    }
}
