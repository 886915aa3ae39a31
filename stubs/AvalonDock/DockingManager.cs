// Stand-in for the AvalonDock library's DockingManager: it shows its LayoutRoot plainly.
// Panels and groups lay their children side by side (or one above the other), anchorable
// panes and document panes are tab controls with their titles, hidden anchorables are left
// out, and ActiveContent selects the document that holds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using AvalonDock.Layout;

namespace AvalonDock
{
    [ContentProperty("Layout")]
    public class DockingManager : ContentControl
    {
        private LayoutRoot _layout;
        private readonly List<TabItem> tabs = new List<TabItem>();
        private bool menunggu;

        /// <summary>
        /// In this stub Layout is a plain CLR property, so it cannot be the target of a binding. In
        /// AvalonDock, Layout is a dependency property.
        /// </summary>
        public LayoutRoot Layout
        {
            get { return _layout; }
            set
            {
                if (_layout != null) _layout.Berubah -= Layout_Berubah;
                _layout = value;
                if (_layout != null) _layout.Berubah += Layout_Berubah;
                Layout_Berubah(this, EventArgs.Empty);
            }
        }

        public ContextMenu DocumentContextMenu { get; set; }

        private object _activeContent;
        /// <summary>
        /// Also a plain property in this stub. It raises no change notification, even when tab
        /// selection rewrites _activeContent, unlike AvalonDock, where ActiveContent is a
        /// dependency property that bindings can follow.
        /// </summary>
        public object ActiveContent
        {
            get { return _activeContent; }
            set
            {
                _activeContent = value;
                foreach (LayoutContent c in Semua(_layout?.RootPanel).OfType<LayoutContent>())
                {
                    if (c is LayoutDocument) c.IsActive = c.IsSelected = c.Content == value;
                    else if (c.Content == value) c.IsSelected = true;
                }
                Layout_Berubah(this, EventArgs.Empty);
            }
        }

        private static IEnumerable<LayoutElement> Semua(LayoutElement e)
        {
            if (e == null) yield break;
            yield return e;
            foreach (LayoutElement c in Anak(e))
                foreach (LayoutElement d in Semua(c)) yield return d;
        }

        private static IEnumerable<LayoutElement> Anak(LayoutElement e)
        {
            if (e is LayoutPanel p) return p.Children;
            if (e is LayoutDocumentPaneGroup dg) return dg.Children;
            if (e is LayoutAnchorablePaneGroup ag) return ag.Children;
            if (e is LayoutGroup<LayoutContent> pane) return pane.Children;
            return new LayoutElement[0];
        }

        private void Layout_Berubah(object sender, EventArgs e)
        {
            if (menunggu) return;
            menunggu = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(Bangun));
        }

        private void Bangun()
        {
            menunggu = false;
            // A content element can have only one parent, so the old tabs give theirs up first.
            foreach (TabItem t in tabs) t.Content = null;
            tabs.Clear();
            Content = Tampilan(_layout?.RootPanel);
        }

        private static bool Terlihat(LayoutElement e)
        {
            if (e is LayoutAnchorable a) return a.IsVisible;
            if (e is LayoutContent) return true;
            return Anak(e).Any(Terlihat);
        }

        private UIElement Tampilan(LayoutElement e)
        {
            if (e == null) return null;
            if (e is LayoutGroup<LayoutContent> pane) return Tab(pane);

            Orientation arah = e is LayoutPanel p ? p.Orientation : e is LayoutAnchorablePaneGroup g ? g.Orientation : Orientation.Horizontal;
            Grid grid = new Grid();
            foreach (LayoutElement c in Anak(e).Where(Terlihat))
            {
                GridLength ukuran = new GridLength(1, GridUnitType.Star);
                if (c is LayoutAnchorablePaneGroup ag) ukuran = arah == Orientation.Horizontal ? ag.DockWidth : ag.DockHeight;
                UIElement v = Tampilan(c);
                if (arah == Orientation.Horizontal)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = ukuran });
                    Grid.SetColumn(v, grid.ColumnDefinitions.Count - 1);
                }
                else
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = ukuran });
                    Grid.SetRow(v, grid.RowDefinitions.Count - 1);
                }
                grid.Children.Add(v);
            }
            return grid;
        }

        private UIElement Tab(LayoutGroup<LayoutContent> pane)
        {
            TabControl tc = new TabControl();
            bool dokumen = pane is LayoutDocumentPane;
            foreach (LayoutContent c in pane.Children.Where(Terlihat))
            {
                StackPanel kepala = new StackPanel { Orientation = Orientation.Horizontal };
                if (c.Icon != null) kepala.Children.Add(new Image { Source = c.Icon, Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) });
                kepala.Children.Add(new TextBlock { Text = c.Title });
                if (dokumen && c.CanClose)
                {
                    Button tutup = new Button { Content = "x", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(2, 0, 2, 0) };
                    LayoutContent isi = c;
                    tutup.Click += (s, e) => isi.Close();
                    kepala.Children.Add(tutup);
                }
                TabItem t = new TabItem { Header = kepala, Content = c.Content, Tag = c };
                if (dokumen) t.ContextMenu = DocumentContextMenu;
                tabs.Add(t);
                tc.Items.Add(t);
                if (c.IsSelected) tc.SelectedItem = t;
            }
            tc.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource != tc) return;
                foreach (TabItem t in tc.Items)
                {
                    LayoutContent c = (LayoutContent)t.Tag;
                    c.IsSelected = t.IsSelected;
                    if (dokumen) c.IsActive = t.IsSelected;
                    if (dokumen && t.IsSelected) _activeContent = c.Content;
                }
            };
            return tc;
        }
    }
}
