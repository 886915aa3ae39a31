// Stand-in for the MahApps.Metro library (not served by NuGet here): a MetroWindow is a Window
// that shows its Flyouts over its content, and a Flyout shows its Header and content in a
// bordered box at its Position while IsOpen, with a button that closes it; unpinned, a click
// outside closes it too.
// Only the members the program uses.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public enum Position { Left, Right, Top, Bottom }

    public class MetroWindow : Window
    {
        public FlyoutsControl Flyouts { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Flyouts == null) return;
            // The window's own content and the flyouts share one cell, the flyouts on top.
            UIElement isi = Content as UIElement;
            Content = null;
            Grid g = new Grid();
            if (isi != null) g.Children.Add(isi);
            g.Children.Add(Flyouts);
            Content = g;
            // An unpinned flyout closes when the window is clicked outside it.
            PreviewMouseDown += (s, a) =>
            {
                foreach (object o in Flyouts.Items)
                    if (o is Flyout f && f.IsOpen && !f.IsPinned && !f.IsMouseOver) f.IsOpen = false;
            };
        }
    }

    public class FlyoutsControl : ItemsControl
    {
        public FlyoutsControl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
        }
    }

    public class Flyout : HeaderedContentControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(Flyout),
            new PropertyMetadata(false, (d, e) => ((Flyout)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }

        public bool IsPinned { get; set; } = true;

        private Position _position;
        public Position Position
        {
            get { return _position; }
            set
            {
                _position = value;
                bool tegak = value == Position.Left || value == Position.Right;
                HorizontalAlignment = value == Position.Left ? HorizontalAlignment.Left : value == Position.Right ? HorizontalAlignment.Right : HorizontalAlignment.Stretch;
                VerticalAlignment = value == Position.Top ? VerticalAlignment.Top : value == Position.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Stretch;
                MaxWidth = tegak ? 420 : double.PositiveInfinity;
                MaxHeight = tegak ? double.PositiveInfinity : 260;
            }
        }

        public Flyout()
        {
            Visibility = Visibility.Collapsed;
            Background = Brushes.White;
            BorderBrush = Brushes.Gray;
            BorderThickness = new Thickness(1);
            Padding = new Thickness(6);
            // The header is its text with a button that closes the flyout.
            FrameworkElementFactory baris = new FrameworkElementFactory(typeof(DockPanel));
            FrameworkElementFactory tutup = new FrameworkElementFactory(typeof(Button));
            tutup.SetValue(ContentProperty, "X");
            tutup.SetValue(DockPanel.DockProperty, Dock.Right);
            tutup.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => IsOpen = false));
            FrameworkElementFactory teks = new FrameworkElementFactory(typeof(TextBlock));
            teks.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding());
            teks.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            baris.AppendChild(tutup);
            baris.AppendChild(teks);
            HeaderTemplate = new DataTemplate { VisualTree = baris };
            // A plain template: a bordered background, the header on top, the content filling the rest.
            FrameworkElementFactory bingkai = new FrameworkElementFactory(typeof(Border));
            bingkai.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            bingkai.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            bingkai.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            bingkai.SetValue(Border.PaddingProperty, new TemplateBindingExtension(PaddingProperty));
            FrameworkElementFactory susun = new FrameworkElementFactory(typeof(DockPanel));
            FrameworkElementFactory kepala = new FrameworkElementFactory(typeof(ContentPresenter));
            kepala.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(HeaderProperty));
            kepala.SetValue(ContentPresenter.ContentTemplateProperty, new TemplateBindingExtension(HeaderTemplateProperty));
            kepala.SetValue(DockPanel.DockProperty, Dock.Top);
            susun.AppendChild(kepala);
            susun.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            bingkai.AppendChild(susun);
            Template = new ControlTemplate(typeof(Flyout)) { VisualTree = bingkai };
        }
    }
}
