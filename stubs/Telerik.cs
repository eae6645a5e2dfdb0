// Stands in for the RadControls, which cannot be had here: the two lists, and the drag-and-drop
// manager's events with the gesture that raises them.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class ItemsControl : System.Windows.Controls.ItemsControl
    {
    }

    public class RadOutlookBar : ItemsControl
    {
    }

    public class RadTileView : ItemsControl
    {
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public enum DragStatus
    {
        DragQuery,
        DropDestinationQuery,
        DropSourceQuery,
        DropComplete,
        DragComplete,
        DragCancel,
    }

    public class DragDropOptions
    {
        public DragStatus Status { get; set; }
        public UIElement Source { get; set; }
        public UIElement Destination { get; set; }
        public object Payload { get; set; }
        public object DragCue { get; set; }
        public object ArrowCue { get; set; }
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropOptions Options { get; set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent = new RoutedEvent();
        public static readonly RoutedEvent DragInfoEvent = new RoutedEvent();
        public static readonly RoutedEvent DropQueryEvent = new RoutedEvent();
        public static readonly RoutedEvent DropInfoEvent = new RoutedEvent();

        public static FrameworkElement GenerateArrowCue()
        {
            return new FrameworkElement();
        }

        // The gesture: press on the source, release over the destination, or over nothing (null).
        // The drop completes only when the source, the destination, then the source again accept.
        public static void Drag(UIElement source, UIElement destination)
        {
            // Unlike the real manager, which follows the mouse and raises its queries again as the
            // pointer moves, this stub raises each query at most once per gesture and has no
            // in-progress step.
            var options = new DragDropOptions { Source = source, Destination = destination };
            if (!RadDragAndDropManager.Query(source, DragQueryEvent, options, DragStatus.DragQuery))
            {
                return;
            }
            bool dropped = destination != null
                && RadDragAndDropManager.Query(destination, DropQueryEvent, options, DragStatus.DropDestinationQuery)
                && RadDragAndDropManager.Query(source, DragQueryEvent, options, DragStatus.DropSourceQuery);
            if (dropped)
            {
                RadDragAndDropManager.Raise(destination, DropInfoEvent, new DragDropEventArgs { Options = options }, DragStatus.DropComplete);
            }
            RadDragAndDropManager.Raise(source, DragInfoEvent, new DragDropEventArgs { Options = options }, dropped ? DragStatus.DragComplete : DragStatus.DragCancel);
        }

        private static bool Query(UIElement target, RoutedEvent routedEvent, DragDropOptions options, DragStatus status)
        {
            var args = new DragDropQueryEventArgs { Options = options };
            RadDragAndDropManager.Raise(target, routedEvent, args, status);
            return args.QueryResult;
        }

        private static void Raise(UIElement target, RoutedEvent routedEvent, DragDropEventArgs args, DragStatus status)
        {
            args.Options.Status = status;
            target.RaiseEvent(routedEvent, args);
        }
    }
}
