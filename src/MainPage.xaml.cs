using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;

namespace TabControlToTileView
{
    /// <summary>
    /// A basic UserControl containing some sample content.
    /// </summary>
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="MainPage"/> class.
        /// </summary>
        public MainPage()
        {
            //-------------------------------------
            //-----RadControls preparation stage----
            //--------------------------------------
            this.InitializeComponent();

            // The panel gets ten items and the tiles five; both use the same "Header 0".."Header
            // 4" names, so after a drop the tiles can show two items with the same text that are
            // still different objects.
            this.MyTabControl.ItemsSource = this.GenerateTabs();
            this.MyTileView.ItemsSource = this.GenerateTiles();

            //------------------------------------------
            //----- -Implementation of Drag & Drop-------
            //------------------------------------------
            this.MyTabControl.AddHandler(RadDragAndDropManager.DragQueryEvent, new EventHandler<DragDropQueryEventArgs>(this.OnDragQuery));
            // Drag events are handled on the panel and drop events on the tiles, so only a
            // panel-to-tiles move is wired up.
            this.MyTabControl.AddHandler(RadDragAndDropManager.DragInfoEvent, new EventHandler<DragDropEventArgs>(this.OnDragInfo));
            this.MyTileView .AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(this.OnDropQuery));
            this.MyTileView.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(this.OnDropInfo));
        }

        /// <summary>
        /// For Data on the Tabs 
        /// </summary>
        public ObservableCollection<DataItem> GenerateTabs()
        {
            ObservableCollection<DataItem> items = new ObservableCollection<DataItem>();
            for (int i = 0; i < 10; i++)
            {
                var dataItem = new DataItem
                {
                    Header = string.Format("Header {0}", i),
                    Details = string.Format("Details {0}", i)
                };
                items.Add(dataItem);
            }
            return items;
        }
        /// <summary>
        /// For Data on the Tiles 
        /// </summary>
        public ObservableCollection<DataItem> GenerateTiles()
        {
            ObservableCollection<DataItem> items = new ObservableCollection<DataItem>();
            for (int i = 0; i < 5; i++)
            {
                var dataItem = new DataItem
                {
                    Header = string.Format("Header {0}", i),
                    Details = string.Format("Details {0}", i)
                };
                items.Add(dataItem);
            }
            return items;
        } 


        /// <summary>
        /// One handler answers two queries: DragQuery sets up the cue and payload, and
        /// DropSourceQuery lets the panel release the item once a target has accepted it.
        /// </summary>
        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            if (e.Options.Status == DragStatus.DragQuery)
            {
                // during the DragQuery you can specify what is being dragged, the user drag cue
                FrameworkElement originalSource = e.Options.Source as FrameworkElement;

                e.QueryResult = true;
                e.Handled = true;


                ContentControl dragCue = new ContentControl();
                // The cue and the payload both use the dragged element's DataContext, so the same
                // DataItem object that is added to the tiles is later removed from the panel.
                dragCue.Content = originalSource.DataContext;
                // Relies on the DragCueTemplate resource, which binds the cue text to Header.
                dragCue.ContentTemplate = this.Resources["DragCueTemplate"] as DataTemplate;


                e.Options.DragCue = dragCue;
                e.Options.ArrowCue = RadDragAndDropManager.GenerateArrowCue();

                // if you want to define the transferred data, use the Payload property
                e.Options.Payload = originalSource.DataContext;
            }
            if (e.Options.Status == DragStatus.DropSourceQuery)
            {
                e.QueryResult = true;
                e.Handled = true;
            }
        }


        /// <summary>
        /// Every drop on the tiles is accepted, whatever the payload is.
        /// </summary>
        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            e.Handled = true;

            // normally, if the dragged info is accepted, you should set Handled to true
            e.QueryResult = true;
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            Telerik.Windows.Controls.ItemsControl destinationList = e.Options.Destination as Telerik.Windows.Controls.ItemsControl;

            // Adding only on DropComplete means a drag that is cancelled or released elsewhere
            // leaves the tiles unchanged.
            if (e.Options.Status == DragStatus.DropComplete && destinationList != null)
            {
                // here we are sure  the transfer is accepted and should complete it
                (destinationList.ItemsSource as IList).Add(e.Options.Payload);
            }
        }

        private void OnDragInfo(object sender, DragDropEventArgs e)
        {
            // Removal waits until DragComplete so the item leaves the panel only after the drop
            // has finished.
            if (e.Options.Status == DragStatus.DragComplete)
            {
                // finalize the state of the dragged data, i.e. --remove it from the origin list
                System.Windows.Controls.ItemsControl sourceList = sender as System.Windows.Controls.ItemsControl;
               (sourceList.ItemsSource as IList).Remove(e.Options.Payload);
            }
        }
    }
}
