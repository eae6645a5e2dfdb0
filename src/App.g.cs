// Stands in for the XAML build step's output for App.xaml: it joins the markup to the class.
using System;
using System.Windows;

namespace TabControlToTileView
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TabControlToTileView;component/App.xaml", UriKind.Relative));
        }
    }
}
