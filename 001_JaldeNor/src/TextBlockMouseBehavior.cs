using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JaldeNor
{
    public static class TextBlockMouseBehavior
    {
        public static Brush GetMouseOverColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(MouseOverColor);
        }

        public static void SetMouseOverColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(MouseOverColor, value);
        }
        /// <summary>
        /// Runs only when the attached MouseOverColor value changes, not on each mouse move. The
        /// foreground then follows IsMouseOver at that moment: yellow when over, black otherwise.
        /// Other elements are ignored.
        /// </summary>
        private static void OnMouseOver(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBlock colorPicker = sender as TextBlock;
            if (colorPicker != null)
            {
                if (colorPicker.IsMouseOver)
                {
                    colorPicker.Foreground = Brushes.Yellow;
                }
                else
                {
                    colorPicker.Foreground = Brushes.Black;
                }
            }
        }
        public static readonly DependencyProperty MouseOverColor =
            DependencyProperty.RegisterAttached("MouseOverColor", typeof(Brush), typeof(TextBlockMouseBehavior),
                new UIPropertyMetadata(Brushes.Black, OnMouseOver));
    }
}
