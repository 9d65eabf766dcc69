// Stand-in for Silverlight's System.Windows on Windows Phone: only the members that AttendanceApp
// calls, with no drawing. Views are built by Xaml.cs from the app's embedded .xaml files.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Silverlight's class also carries the thrown exception in ExceptionObject, but this stub
    /// holds only Handled, so a handler here cannot see which exception was let through.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Silverlight parses the XAML that the URI names, but this stub keeps only the text after
        /// ";component/", so "/AttendanceApp;component/MainPage.xaml" makes Xaml.Load read the
        /// embedded resource named "MainPage.xaml".
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string uri = resourceLocator.OriginalString;
            Xaml.Load(component, uri.Substring(uri.IndexOf(";component/") + 11));
        }

        // The phone reports an exception that the app let through; it ends the app unless a handler
        // marks it handled.
        internal bool Handles()
        {
            var e = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> NameScope = new Dictionary<string, object>();

        public string Name { get; set; }

        public object Tag { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public event RoutedEventHandler Loaded;

        public event EventHandler<GestureEventArgs> Tap;

        public object FindName(string name)
        {
            return NameScope.TryGetValue(name, out object element) ? element : null;
        }

        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        internal void RaiseTap() => Tap?.Invoke(this, new GestureEventArgs());
    }

    /// <summary>
    /// Silverlight's Thickness has Left, Top, Right and Bottom, which this constructor sets all to
    /// uniformLength, but this stub keeps only the one value, as Uniform.
    /// </summary>
    public struct Thickness
    {
        public Thickness(double uniformLength)
        {
            Uniform = uniformLength;
        }

        public double Uniform { get; }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";

        public bool IsReadOnly { get; set; }
    }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class ListBox : ItemsControl
    {
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public Brush Background { get; set; }
    }

    public class StackPanel : Panel
    {
    }

    public class Border : FrameworkElement
    {
        public UIElement Child { get; set; }

        public Thickness BorderThickness { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
    }

    public static class Colors
    {
        public static Color Blue => new Color { A = 255, B = 255 };
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public sealed class NavigationService
    {
        readonly Func<Uri, bool> navigate;

        internal NavigationService(Func<Uri, bool> navigate)
        {
            this.navigate = navigate;
        }

        public bool Navigate(Uri source) => navigate(source);
    }
}

// Namespaces that the app only imports.
namespace System.Windows.Ink { class Imported { } }
namespace System.Windows.Media.Animation { class Imported { } }
namespace System.Windows.Documents { class Imported { } }
