using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// Resizes the Control in its DataContext. The thumb's own VerticalAlignment and
    /// HorizontalAlignment pick the edge it drags. A corner thumb, such as Bottom with Right,
    /// resizes both axes.
    /// </summary>
    public class ResizeThumb : System.Windows.Controls.Primitives.Thumb
    {
        public ResizeThumb()
        {
            DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.ResizeThumb_DragDelta);
        }

        private void ResizeThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            System.Windows.Controls.Control _DataItem = this.DataContext as System.Windows.Controls.Control;

            if (_DataItem != null)
            {
                double deltaVertical, deltaHorizontal;

                // Center and Stretch match no case, so that axis is left unchanged.
                switch (this.VerticalAlignment)
                {
                    case VerticalAlignment.Bottom:
                        // Dragging down gives a negative delta, which grows Height. Shrinking is
                        // capped at ActualHeight - MinHeight. Example: ActualHeight 100, MinHeight
                        // 30, drag up 90 gives delta Min(90, 70) = 70, so Height drops by 70.
                        deltaVertical = System.Math.Min(-e.VerticalChange, _DataItem.ActualHeight - _DataItem.MinHeight);
                        // I needed to change the height rather than Actual height because the actual height was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Height -= deltaVertical;
                        break;
                    case VerticalAlignment.Top:
                        // Margin.Top moves by the same delta that Height loses, so the bottom edge
                        // stays put. Example: dragging down 20 gives Top +20 and Height -20.
                        deltaVertical = System.Math.Min(e.VerticalChange, _DataItem.ActualHeight - _DataItem.MinHeight);

                        // Position controls.
                        _DataItem.Margin = new Thickness(_DataItem.Margin.Left, _DataItem.Margin.Top + deltaVertical, _DataItem.Margin.Right, _DataItem.Margin.Bottom);

                        // I needed to change the height rather than Actual height because the actual height was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Height -= deltaVertical;
                        break;
                    default:
                        break;
                }
                switch (this.HorizontalAlignment)
                {
                    case System.Windows.HorizontalAlignment.Left:
                        // Margin.Left moves by the amount Width loses, so the right edge stays
                        // fixed. The same MinWidth cap applies.
                        deltaHorizontal = System.Math.Min(e.HorizontalChange, _DataItem.ActualWidth - _DataItem.MinWidth);

                        // Position controls.
                        _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left + deltaHorizontal, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);

                        // I needed to change the width rather than Actual width because the actual width was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Width -= deltaHorizontal;
                        break;
                    case System.Windows.HorizontalAlignment.Right:
                        // Dragging right gives a negative delta, which grows Width. Shrinking is
                        // capped at ActualWidth - MinWidth.
                        deltaHorizontal = System.Math.Min(-e.HorizontalChange, _DataItem.ActualWidth - _DataItem.MinWidth);

                        // I needed to change the width rather than Actual width because the actual width was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Width -= deltaHorizontal;
                        break;
                    default:
                        break;
                }
            }
            // Marks the routed DragDelta as handled, so ancestors' DragDelta handlers don't run
            // unless they listen for handled events.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Same resize rules as ResizeThumb. A change made to one class is not picked up by the other.
    /// </summary>
    public class ResizeToolbox : System.Windows.Controls.Primitives.Thumb
    {
        public ResizeToolbox()
        {
            DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.ResizeThumb_DragDelta);
        }

        private void ResizeThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            System.Windows.Controls.Control _DataItem = this.DataContext as System.Windows.Controls.Control;

            if (_DataItem != null)
            {
                double deltaVertical, deltaHorizontal;

                switch (this.VerticalAlignment)
                {
                    case VerticalAlignment.Bottom:
                        deltaVertical = System.Math.Min(-e.VerticalChange, _DataItem.ActualHeight - _DataItem.MinHeight);
                        // I needed to change the height rather than Actual height because the actual height was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Height -= deltaVertical;
                        break;
                    case VerticalAlignment.Top:
                        deltaVertical = System.Math.Min(e.VerticalChange, _DataItem.ActualHeight - _DataItem.MinHeight);

                        // Position controls.
                        _DataItem.Margin = new Thickness(_DataItem.Margin.Left, _DataItem.Margin.Top + deltaVertical, _DataItem.Margin.Right, _DataItem.Margin.Bottom);

                        // I needed to change the height rather than Actual height because the actual height was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Height -= deltaVertical;
                        break;
                    default:
                        break;
                }
                switch (this.HorizontalAlignment)
                {
                    case System.Windows.HorizontalAlignment.Left:
                        deltaHorizontal = System.Math.Min(e.HorizontalChange, _DataItem.ActualWidth - _DataItem.MinWidth);

                        // Position controls.
                        _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left + deltaHorizontal, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);

                        // I needed to change the width rather than Actual width because the actual width was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Width -= deltaHorizontal;
                        break;
                    case System.Windows.HorizontalAlignment.Right:
                        deltaHorizontal = System.Math.Min(-e.HorizontalChange, _DataItem.ActualWidth - _DataItem.MinWidth);

                        // I needed to change the width rather than Actual width because the actual width was a double and 
                        // I noticed when double clicking some resize handles snapped to a side.
                        _DataItem.Width -= deltaHorizontal;
                        break;
                    default:
                        break;
                }
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Moves the DataContext Control by rewriting Margin.Left and Margin.Top inside a parent Grid.
    /// </summary>
    public class MoveThumb : System.Windows.Controls.Primitives.Thumb
    {

        public MoveThumb() {
            DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(MoveThumb_DragDelta);
        }

        private void MoveThumb_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Control _DataItem = this.DataContext as System.Windows.Controls.Control;
            if (_DataItem != null)
            {
                System.Windows.Controls.Panel.SetZIndex(_DataItem, 0);
            }
        }

        private void MoveThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            System.Windows.Controls.Control _DataItem = this.DataContext as System.Windows.Controls.Control;
            if (_DataItem != null)
            {
                // The horizontal limit reads this parent's ActualWidth, so the item must sit
                // directly in a Grid.
                System.Windows.Controls.Grid _Parent = _DataItem.Parent as System.Windows.Controls.Grid;
                // Both old values are read before the Margin is replaced.
                double _oldleft = _DataItem.Margin.Left;
                double _oldtop = _DataItem.Margin.Top;
                // Left is clamped to 0 through parent ActualWidth - Width. Example: parent 500,
                // Width 100, Left 380, drag +50 gives 430, which is at least 400, so Left becomes
                // 400. The limit uses Width, which the resize thumbs set.
                if (_oldleft + e.HorizontalChange >= (_Parent.ActualWidth - _DataItem.Width))
                {
                    _DataItem.Margin = new System.Windows.Thickness(_Parent.ActualWidth - _DataItem.Width, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else if (_oldleft + e.HorizontalChange <= 0)
                {
                    _DataItem.Margin = new System.Windows.Thickness(0, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else
                {
                    _DataItem.Margin = new System.Windows.Thickness(_oldleft + e.HorizontalChange, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                // Top is clamped at 0 only. This step reads Margin.Left back, so the horizontal
                // result just set is kept.
                if (_oldtop + e.VerticalChange <= 0)
                {
                    _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left, 0, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else
                {
                    _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left, _oldtop + e.VerticalChange, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
            }
        }
    }

    /// <summary>
    /// Same clamping as MoveThumb, plus it raises the item's ZIndex while it is dragged.
    /// </summary>
    public class MoveThumbToolbox : System.Windows.Controls.Primitives.Thumb
    {

        public MoveThumbToolbox()
        {
            DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(MoveThumb_DragDelta);
        }
        private void MoveThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            System.Windows.Controls.Control _DataItem = this.DataContext as System.Windows.Controls.Control;
            if (_DataItem != null)
            {
                System.Windows.Controls.Grid _Parent = _DataItem.Parent as System.Windows.Controls.Grid;
                double _oldleft = _DataItem.Margin.Left;
                double _oldtop = _DataItem.Margin.Top;
                if (_oldleft + e.HorizontalChange >= (_Parent.ActualWidth - _DataItem.Width))
                {
                    _DataItem.Margin = new System.Windows.Thickness(_Parent.ActualWidth - _DataItem.Width, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else if (_oldleft + e.HorizontalChange <= 0)
                {
                    _DataItem.Margin = new System.Windows.Thickness(0, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else
                {
                    _DataItem.Margin = new System.Windows.Thickness(_oldleft + e.HorizontalChange, _DataItem.Margin.Top, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                if (_oldtop + e.VerticalChange <= 0)
                {
                    _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left, 0, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }
                else
                {
                    _DataItem.Margin = new System.Windows.Thickness(_DataItem.Margin.Left, _oldtop + e.VerticalChange, _DataItem.Margin.Right, _DataItem.Margin.Bottom);
                }

                // An item at ZIndex 0 is raised to 99 so it draws above siblings with lower
                // values. An item at any other ZIndex keeps it.
                if (System.Windows.Controls.Panel.GetZIndex(_DataItem) == 0)
                {
                    System.Windows.Controls.Panel.SetZIndex(_DataItem, 99);
                }
            }
        }

    }

    /// <summary>
    /// Hosts one Control whose DataContext is the adorned item. Thumbs inside that control inherit
    /// the DataContext, which is what the thumb classes read.
    /// </summary>
    public class SizeAdorner : System.Windows.Documents.Adorner
    {
        // Controls for moving and resizing controls.
        private System.Windows.Controls.Control chrome;

        // Visual child for the decorator.
        private System.Windows.Media.VisualCollection visuals;

        private System.Windows.Controls.ContentControl designerItem;

        /// <summary>
        /// The adorner layer renders and hit-tests only the children exposed here and in
        /// GetVisualChild.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return visuals.Count;
            }
        }

        public SizeAdorner(System.Windows.Controls.ContentControl designerItem)
            : base(designerItem)
        {
            this.SnapsToDevicePixels = true;
            this.designerItem = designerItem;
            chrome = new System.Windows.Controls.Control();
            chrome.DataContext = designerItem;

            visuals = new System.Windows.Media.VisualCollection(this);
            visuals.Add(chrome);
        }

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            // The chrome gets the whole adorned area, so thumbs aligned to its edges sit on the
            // item's edges.
            this.chrome.Arrange(new System.Windows.Rect(new System.Windows.Point(0, 0), arrangeBounds));

            return arrangeBounds;
        }
    }
}
