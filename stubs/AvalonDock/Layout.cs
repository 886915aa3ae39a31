// Stand-in for the AvalonDock library (not served by NuGet here): the layout model the
// program builds (panels, panes, anchorables and documents), with only the members it uses.
// Every change is reported to the DockingManager that shows the layout.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace AvalonDock.Layout
{
    public abstract class LayoutElement : DependencyObject
    {
        public LayoutElement Parent { get; internal set; }

        internal event EventHandler Berubah;

        internal void Ubah()
        {
            for (LayoutElement e = this; e != null; e = e.Parent) e.Berubah?.Invoke(this, EventArgs.Empty);
        }
    }

    [ContentProperty("Children")]
    public class LayoutGroup<T> : LayoutElement where T : LayoutElement
    {
        public ObservableCollection<T> Children { get; } = new ObservableCollection<T>();

        public int ChildrenCount { get { return Children.Count; } }

        public LayoutGroup()
        {
            Children.CollectionChanged += (s, e) =>
            {
                // In this stub, removed children keep their Parent. AvalonDock sets Parent back to
                // null for items that leave the collection.
                if (e.NewItems != null) foreach (T c in e.NewItems) c.Parent = this;
                Ubah();
            };
        }
    }

    public class LayoutPanel : LayoutGroup<LayoutElement>
    {
        public Orientation Orientation { get; set; }
    }

    public class LayoutAnchorGroup : LayoutGroup<LayoutAnchorable> { }

    public class LayoutDocumentPaneGroup : LayoutGroup<LayoutDocumentPane> { }

    public class LayoutAnchorablePaneGroup : LayoutGroup<LayoutAnchorablePane>
    {
        public Orientation Orientation { get; set; }
        public GridLength DockWidth { get; set; } = new GridLength(1, GridUnitType.Star);
        public GridLength DockHeight { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    public interface ILayoutDocumentPane
    {
        ObservableCollection<LayoutContent> Children { get; }
    }

    public class LayoutDocumentPane : LayoutGroup<LayoutContent>, ILayoutDocumentPane { }

    public class LayoutAnchorablePane : LayoutGroup<LayoutContent> { }

    [ContentProperty("RootPanel")]
    public class LayoutRoot : LayoutElement
    {
        private LayoutPanel _rootPanel;
        public LayoutPanel RootPanel
        {
            get { return _rootPanel; }
            set { _rootPanel = value; if (value != null) value.Parent = this; Ubah(); }
        }
    }

    [ContentProperty("Content")]
    public abstract class LayoutContent : LayoutElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(LayoutContent),
            new PropertyMetadata(null, (d, e) => ((LayoutContent)d).Ubah()));
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        private object _content;
        public object Content { get { return _content; } set { _content = value; Ubah(); } }

        public ImageSource Icon { get; set; }
        public bool CanClose { get; set; } = true;
        /// <summary>
        /// In this stub, setting IsSelected reports nothing, so the DockingManager does not redraw
        /// for it. In AvalonDock, layout elements raise PropertyChanged for IsSelected.
        /// </summary>
        public bool IsSelected { get; set; }

        private bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set { if (_isActive != value) { _isActive = value; IsActiveChanged?.Invoke(this, EventArgs.Empty); } }
        }

        public event EventHandler IsActiveChanged;
        public event EventHandler Closed;

        public void Close()
        {
            IsActive = false;
            (Parent as LayoutGroup<LayoutContent>)?.Children.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LayoutDocument : LayoutContent { }

    public class LayoutAnchorable : LayoutContent
    {
        private bool _isVisible = true;
        public bool IsVisible { get { return _isVisible; } set { _isVisible = value; Ubah(); } }
    }
}
