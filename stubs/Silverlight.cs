// Stands in for the Silverlight runtime, which cannot be had here: only what src/, its XAML and the
// start use. Nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        // Reads the embedded XAML file that "/Assembly;component/File.xaml" names into the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string file = resourceLocator.OriginalString.Split(";component/")[1];
            XElement root = XElement.Load(component.GetType().Assembly.GetManifestResourceStream(file));
            Application.Load(component, root, (component as FrameworkElement)?.names);
        }

        private static void Load(object target, XElement element, Dictionary<string, object> names)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                    names?.Add(attribute.Value, target);
                }
                // Other x: attributes, xmlns and attached layout properties (Grid.Column) set nothing.
                else if (!attribute.IsNamespaceDeclaration && attribute.Name.Namespace == XNamespace.None && !attribute.Name.LocalName.Contains('.'))
                {
                    target.GetType().GetProperty(attribute.Name.LocalName).SetValue(target, attribute.Value);
                }
            }
            foreach (XElement child in element.Elements())
            {
                // A property element (Grid.ColumnDefinitions) holds its property's values; other content
                // goes to a Grid's Children, else to Content.
                string[] parts = child.Name.LocalName.Split('.');
                PropertyInfo property = target.GetType().GetProperty(parts.Length == 2 ? parts[1] : target is Controls.Grid ? "Children" : "Content");
                foreach (XElement entry in parts.Length == 2 ? child.Elements() : new[] { child })
                {
                    // The type is found by the XML namespace: the telerik one, or the presentation one.
                    string[] spaces = entry.Name.NamespaceName.Contains("telerik") ? new[] { "Telerik.Windows.Controls." } : new[] { "System.Windows.", "System.Windows.Controls." };
                    object value = Activator.CreateInstance(spaces.Select(space => Type.GetType(space + entry.Name.LocalName)).First(type => type != null));
                    // A template is never drawn, so its content is not built.
                    if (!(value is DataTemplate))
                    {
                        Application.Load(value, entry, names);
                    }
                    if (value is UIElement content)
                    {
                        content.Parent = (UIElement)target;
                    }
                    if (property.GetValue(target) is IDictionary dictionary)
                    {
                        dictionary.Add(entry.Attribute(X + "Key").Value, value);
                    }
                    else if (property.GetValue(target) is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }

        public void Start()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        // Delivers one piece of input, then runs what the dispatcher queued.
        public void Run(Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Queue<Action> queue = Deployment.Current.Dispatcher.queue;
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }

        public void Stop()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class RoutedEvent
    {
    }

    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class UIElement
    {
        private readonly List<(RoutedEvent Event, Delegate Handler)> handlers = new List<(RoutedEvent, Delegate)>();

        public UIElement Parent { get; internal set; }

        public void AddHandler(RoutedEvent routedEvent, Delegate handler)
        {
            this.handlers.Add((routedEvent, handler));
        }

        // Calls the handlers on this element, then on each Parent, until one sets Handled.
        internal void RaiseEvent(RoutedEvent routedEvent, RoutedEventArgs args)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                foreach (var pair in element.handlers.Where(entry => entry.Event == routedEvent && !args.Handled))
                {
                    // Unwrapped, so a handler's exception reaches the application as thrown.
                    pair.Handler.Method.Invoke(pair.Handler.Target, BindingFlags.DoNotWrapExceptions, null, new object[] { element, args }, null);
                }
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        // The name scope, filled by the XAML loader.
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }
        public object DataContext { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            return this.names.GetValueOrDefault(name);
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class DataTemplate
    {
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
        public DataTemplate ContentTemplate { get; set; }
    }

    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class ColumnDefinition
    {
        public string Width { get; set; }
    }

    public class ItemsControl : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }

        // The element that shows the item: what a user presses on to drag it.
        public ContentControl ContainerFromIndex(int index)
        {
            object item = this.ItemsSource.Cast<object>().ElementAt(index);
            return new ContentControl { Content = item, DataContext = item, Parent = this };
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        // Application.Run runs the queue after each piece of input.
        internal readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        private readonly Jint.Engine engine = new Jint.Engine();

        // A script's error, or its syntax error, is shown as a browser's console shows it.
        public void Eval(string code)
        {
            try
            {
                this.engine.Execute(code);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("Error: " + exception.Message);
            }
        }
    }
}

// Only named by the usings of src/.
namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
