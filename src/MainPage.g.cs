// Stands in for the XAML build step's output for MainPage.xaml: it joins the markup and its named
// elements to the class.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace TabControlToTileView
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal RadOutlookBar MyTabControl;
        internal RadTileView MyTileView;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TabControlToTileView;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.MyTabControl = (RadOutlookBar)this.FindName("MyTabControl");
            this.MyTileView = (RadTileView)this.FindName("MyTileView");
        }
    }
}
