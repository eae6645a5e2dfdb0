// Stands in for the browser page that hosts the plug-in, and is the start: it shows the page's lists
// as text and turns each line of standard input, "SOURCE INDEX TARGET", into a drag.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using TabControlToTileView;

public static class Host
{
    public static void Main()
    {
        App app = new App();
        app.Start();
        Console.WriteLine(Host.Show(app));
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Host.Gesture(app, line);
            Console.WriteLine(Host.Show(app));
        }
        app.Stop();
    }

    // Drags the element that shows item INDEX of list SOURCE onto the element named TARGET, if any.
    public static void Gesture(App app, string line)
    {
        app.Run(() =>
        {
            string[] words = line.Split(' ');
            MainPage page = (MainPage)app.RootVisual;
            ItemsControl source = (ItemsControl)page.FindName(words[0]);
            RadDragAndDropManager.Drag(source.ContainerFromIndex(int.Parse(words[1])), page.FindName(words[2]) as UIElement);
        });
    }

    // Each list on the page, a line each, as "NAME: TEXT, TEXT, ...", by DisplayMemberPath.
    public static string Show(App app)
    {
        var lists = ((Grid)((UserControl)app.RootVisual).Content).Children.OfType<ItemsControl>();
        return string.Join(Environment.NewLine, lists.Select(list => list.Name + ": " + string.Join(", ",
            list.ItemsSource.Cast<object>().Select(item => item.GetType().GetProperty(list.DisplayMemberPath).GetValue(item)))));
    }
}
