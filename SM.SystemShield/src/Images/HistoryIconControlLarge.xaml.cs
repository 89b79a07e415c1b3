/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to load its
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SM.SystemShield.Images
{
    /// <summary>
    /// Interaction logic for HistoryIconControlLarge.xaml
    /// </summary>
    public partial class HistoryIconControlLarge : UserControl
    {
        public HistoryIconControlLarge()
        {
            InitializeComponent();
        }
    }
}
