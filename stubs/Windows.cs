// Stand-in for the Silverlight runtime of Windows Phone (System.Windows and the namespaces below
// it): only the types and members that the game, its generated code, the host and the tests call.
// It draws nothing and lays nothing out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public struct Thickness
    {
        public double Left, Top, Right, Bottom;

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public struct Point
    {
        public double X, Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<GestureEventArgs> Tap;

        // The Tap event bubbles: this element's handlers run, then its parent's.
        internal void RaiseTap(GestureEventArgs e)
        {
            Tap?.Invoke(this, e);
            (this as FrameworkElement)?.Parent?.RaiseTap(e);
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public Thickness Margin { get; set; }
        public FrameworkElement Parent { get; internal set; }

        internal virtual IEnumerable<FrameworkElement> LogicalChildren => Enumerable.Empty<FrameworkElement>();

        // This element and all the elements below it, parents before their children.
        internal IEnumerable<FrameworkElement> Descendants()
        {
            return new[] { this }.Concat(LogicalChildren.SelectMany(child => child.Descendants()));
        }

        public object FindName(string name)
        {
            return Descendants().FirstOrDefault(element => element.Name == name);
        }
    }

    public class Application
    {
        public UIElement RootVisual { get; set; }

        // A new application starts on a fresh runtime, with no frame handlers left from another.
        public Application()
        {
            CompositionTarget.Rendering = null;
        }

        // A relative URI names a file beside the program; there is no stream when it isn't there.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Path.Combine(AppContext.BaseDirectory, uriResource.OriginalString.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo(File.OpenRead(path)) : null;
        }

        // The XAML that a URI names, as the markup compile embedded it.
        internal static XElement ReadXaml(Uri uri)
        {
            string name = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf('/') + 1);
            using (Stream stream = typeof(Application).Assembly.GetManifestResourceStream(name))
            {
                return XElement.Load(stream);
            }
        }

        // The XAML reader: the root tag is the component itself, each tag below it a new element.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Load(ReadXaml(resourceLocator), component, component);
        }

        private static void Load(XElement tag, object element, object component)
        {
            foreach (XAttribute attribute in tag.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                EventInfo eventInfo = element.GetType().GetEvent(attribute.Name.LocalName);
                PropertyInfo property = element.GetType().GetProperty(attribute.Name.LocalName);
                if (eventInfo != null)
                {
                    eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                }
                else if (property != null && property.PropertyType == typeof(Thickness))
                {
                    double[] sides = attribute.Value.Split(',').Select(double.Parse).ToArray();
                    property.SetValue(element, new Thickness(sides[0], sides[1], sides[2], sides[3]));
                }
                else if (property != null && property.PropertyType == typeof(Visibility))
                {
                    property.SetValue(element, Enum.Parse<Visibility>(attribute.Value));
                }
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                {
                    property.SetValue(element, attribute.Value);
                }
            }
            foreach (XElement childTag in tag.Elements())
            {
                FrameworkElement child = (FrameworkElement)Activator.CreateInstance(Type.GetType("System.Windows.Controls." + childTag.Name.LocalName));
                child.Parent = element as FrameworkElement;
                if (element is Panel panel)
                {
                    panel.Children.Add(child);
                }
                else
                {
                    ((ContentControl)element).Content = child;
                }
                Load(childTag, child, component);
            }
        }
    }

    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
        private readonly Point position;

        public GestureEventArgs(Point position)
        {
            this.position = position;
        }

        // Nothing is laid out, so every element's corner is the page's.
        public Point GetPosition(UIElement relativeTo)
        {
            return position;
        }
    }
}

namespace System.Windows.Media
{
    public static class CompositionTarget
    {
        public static EventHandler Rendering;

        // One rendered frame.
        public static void RaiseRendering()
        {
            Rendering?.Invoke(null, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}
