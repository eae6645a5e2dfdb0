/*
 * These tests start the App and drive it the way the console host does, by drag lines through
 * Host.Gesture and list text through Host.Show. They check the lists shown at start, where a
 * dragged item ends up, and what an unhandled error writes to standard error. Each test builds its
 * own App, but the dispatcher queue and Console.Error are process-wide, so the tests run one at a
 * time.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TabControlToTileView;
using Telerik.Windows.Controls.DragDrop;
using Xunit;

// One class, so that the tests, which share the dispatcher and standard error, run one at a time.
public class AppTests
{
    private static App Started()
    {
        App app = new App();
        app.Start();
        return app;
    }

    private static string Headers(int count)
    {
        // Builds the text Host.Show gives for a list's items; for example, a count of 3 gives
        // "Header 0, Header 1, Header 2".
        return string.Join(", ", Enumerable.Range(0, count).Select(i => "Header " + i));
    }

    [Fact]
    public void StartShowsBothListsAndReadsTheCueTemplate()
    {
        App app = Started();

        MainPage page = Assert.IsType<MainPage>(app.RootVisual);
        // The tab control comes first because Show lists the Grid's children in the order the
        // loader added them.
        Assert.Equal("MyTabControl: " + Headers(10) + Environment.NewLine + "MyTileView: " + Headers(5), Host.Show(app));
        Assert.IsType<DataTemplate>(page.Resources["DragCueTemplate"]);
    }

    [Fact]
    public void AnItemDraggedOntoTheTilesMovesThere()
    {
        App app = Started();
        MainPage page = (MainPage)app.RootVisual;
        var panel = (ItemsControl)page.FindName("MyTabControl");
        var tiles = (ItemsControl)page.FindName("MyTileView");
        object item = ((IList)panel.ItemsSource)[3];
        object cue = null;
        // The cue is captured only if the drop completes, because DropInfoEvent is raised on the
        // destination only then.
        tiles.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>((sender, e) => cue = e.Options.DragCue));

        Host.Gesture(app, "MyTabControl 3 MyTileView");

        // The dragged item is expected at the end of the tiles and gone from the panel.
        Assert.Same(item, tiles.ItemsSource.Cast<object>().Last());
        Assert.DoesNotContain(item, panel.ItemsSource.Cast<object>());
        ContentControl dragCue = Assert.IsType<ContentControl>(cue);
        Assert.Same(item, dragCue.Content);
        Assert.Same(page.Resources["DragCueTemplate"], dragCue.ContentTemplate);
    }

    /// <summary>
    /// "Nowhere" is not a name on the page, so FindName gives null, the release is over nothing,
    /// and only DragCancel follows the drag query.
    /// </summary>
    [Theory]
    [InlineData("MyTabControl 0 MyTabControl")]
    [InlineData("MyTabControl 2 Nowhere")]
    public void ADragReleasedOverThePanelOrNothingChangesNeitherList(string gesture)
    {
        App app = Started();
        string before = Host.Show(app);

        Host.Gesture(app, gesture);

        Assert.Equal(before, Host.Show(app));
    }

    [Fact]
    public void AnUnhandledErrorIsShownByThePage()
    {
        App app = Started();
        var error = new StringWriter();
        // This redirect of the process-wide error stream is why the tests must not run in
        // parallel.
        Console.SetError(error);
        var thrown = new InvalidOperationException("say \"no\" to C:\\temp\r\nnow");

        app.Run(() => throw thrown);

        // The expected text has double quotes turned to single quotes and "\r\n" turned to "\n".
        // It also has the stack trace appended and ends with the newline from WriteLine.
        Assert.Equal("Error: Unhandled Error in Silverlight Application say 'no' to C:\\temp\nnow" + thrown.StackTrace + Environment.NewLine, error.ToString());
    }
}
