// Stand-in for Xceed's WatermarkTextBox (Extended WPF Toolkit, not served): a text box that shows
// its Watermark, greyed, while it is empty.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            "Watermark", typeof(object), typeof(WatermarkTextBox), new PropertyMetadata(null, (d, e) => ((WatermarkTextBox)d).ShowWatermark()));

        public object Watermark
        {
            get { return GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ShowWatermark();
        }

        private void ShowWatermark()
        {
            // Each change of the text or the watermark overwrites Background, so a Background set
            // on the box is lost; Xceed's control draws the watermark in its template instead.
            Background = string.IsNullOrEmpty(Text) && Watermark != null
                ? new VisualBrush(new TextBlock { Text = Watermark.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(2, 0, 0, 0) })
                  {
                      Stretch = Stretch.None,
                      AlignmentX = AlignmentX.Left
                  }
                : (Brush)Brushes.White;
        }
    }
}
