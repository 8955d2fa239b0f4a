// Stand-in for Silverlight's controls (System.Windows.Controls) and the phone's page and frame
// (Microsoft.Phone.Controls): only the members that the game, its generated code, the host and
// the tests call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        internal override IEnumerable<FrameworkElement> LogicalChildren => Children;
    }

    public class Grid : Panel
    {
    }

    public class Border : FrameworkElement
    {
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> LogicalChildren => Content is FrameworkElement child ? new[] { child } : base.LogicalChildren;
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        // A press of the button.
        public void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Image : FrameworkElement
    {
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        // A tap at a point of the page: it goes to the innermost panel and bubbles up from there.
        public void RaiseTap(double x, double y)
        {
            Descendants().OfType<Panel>().Last().RaiseTap(new GestureEventArgs(new Point(x, y)));
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        // Makes the page of the XAML that the URI names, by its x:Class, and shows it.
        public void Navigate(Uri source)
        {
            XElement xaml = Application.ReadXaml(source);
            string className = (string)xaml.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
            Content = Activator.CreateInstance(typeof(PhoneApplicationFrame).Assembly.GetType(className));
        }
    }
}
