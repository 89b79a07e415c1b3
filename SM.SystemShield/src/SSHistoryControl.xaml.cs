using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using SM.SystemShield.ViewModels;
using talnenia.Controller;

namespace SM.SystemShield
{
    /// <summary>
    /// The SS rows of the user history, newest first.
    /// </summary>
    [Export("SSHistoryControl")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SSHistoryControl : UserControl
    {
        public SSHistoryControl()
        {
            InitializeComponent();
        }

        [Import]
        private SSHistoryViewModel ViewModel { get { return DataContext as SSHistoryViewModel; } set { DataContext = value; } }
    }

    /// <summary>
    /// Shows a history time stamp (ticks as text) as a date and time.
    /// </summary>
    public class TicksToTextConverter : IValueConverter
    {
        public static readonly TicksToTextConverter Instance = new TicksToTextConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Utils.GetDateAndTimeString(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
