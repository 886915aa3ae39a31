/*
 * Gives WPF TextBlocks an attached brush property, MouseOverColor, that turns on a hover colour.
 * Changing the property hooks mouse enter and leave handlers, and these switch Foreground between
 * that brush and black. GetMouseOverColor is read both by the change callback and by the enter
 * handler, so the brush in use is always the one set most recently.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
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
        /// Runs when the attached MouseOverColor value changes and hooks mouse enter and leave. The
        /// foreground follows IsMouseOver: the MouseOverColor brush when over, black otherwise.
        /// Other elements are ignored.
        /// </summary>
        private static void OnMouseOver(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBlock textBlock = sender as TextBlock;
            if (textBlock != null)
            {
                // Removing both handlers before adding them keeps one subscription per TextBlock
                // when the property changes more than once. Without this, each change would add
                // another handler.
                textBlock.MouseEnter -= OnTextBlockMouseEnter;
                textBlock.MouseLeave -= OnTextBlockMouseLeave;
                textBlock.MouseEnter += OnTextBlockMouseEnter;
                textBlock.MouseLeave += OnTextBlockMouseLeave;
                // Sets the colour at once, so a TextBlock that is already under the pointer is
                // recoloured without waiting for the next enter or leave event.
                if (textBlock.IsMouseOver)
                {
                    textBlock.Foreground = GetMouseOverColor(textBlock);
                }
                else
                {
                    textBlock.Foreground = Brushes.Black;
                }
            }
        }
        private static void OnTextBlockMouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock textBlock = (TextBlock)sender;
            textBlock.Foreground = GetMouseOverColor(textBlock);
        }

        private static void OnTextBlockMouseLeave(object sender, MouseEventArgs e)
        {
            ((TextBlock)sender).Foreground = Brushes.Black;
        }

        /// <summary>
        /// The default is Brushes.Black. WPF runs OnMouseOver only when the value actually changes,
        /// so a TextBlock whose value stays at the default never gets the handlers.
        /// </summary>
        public static readonly DependencyProperty MouseOverColor =
            DependencyProperty.RegisterAttached("MouseOverColor", typeof(Brush), typeof(TextBlockMouseBehavior),
                new UIPropertyMetadata(Brushes.Black, OnMouseOver));
    }
}
