/*
 * Plain holder for one header string and one details string, with unvalidated setters (nulls
 * allowed) and no change notification when either value is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TabControlToTileView
{
    public class DataItem
    {
        private string _header;
        private string _details; 

        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }
        public string Details 
        {
            get { return _details; }
            set { _details = value; }
        }
    }
}
