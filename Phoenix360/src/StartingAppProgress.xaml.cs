using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Phoenix360
{
    /// <summary>
    /// Interaction logic for StartingAppProgress.xaml
    /// </summary>
    public partial class StartingAppProgress : UserControl
    {
        public Storyboard sb;
        public StartingAppProgress()
        {
            InitializeComponent();
            // The storyboard is looked up once here and is never started on load; only the global
            // animation event begins or stops it.
            sb = this.FindResource("OnLoaded1") as Storyboard;
            GlobalUIEvents.AnimationEvent += GlobalUIEvents_AnimationEvent;
        }

        private void GlobalUIEvents_AnimationEvent(object sender, AnimationEventArgs eventArgs)
        {
            if (eventArgs.Start)
            {
                sb.Begin(this, true);
            }
            else
            {
                sb.Stop(this);
            }
        }
    }
}
