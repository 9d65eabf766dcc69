// Stand-in for the Windows Phone SDK's Microsoft.Phone.Controls and Microsoft.Phone.Shell: only the
// members that AttendanceApp and its views use, with no drawing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
        public Shell.ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public PhoneApplicationFrame()
        {
            Created = this;
        }

        // The frame that the app made, which the phone navigates to the manifest's first page.
        internal static PhoneApplicationFrame Created { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Shows the page whose view is "/Name.xaml": creates its x:Class, then raises Navigated and
        // the page's Loaded.
        public bool Navigate(Uri source)
        {
            Type page = Xaml.ClassOf(source.OriginalString.TrimStart('/'));
            if (page == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            // The page is shown and Navigated raised before Navigate returns, with no back stack
            // kept; the phone's frame navigates asynchronously.
            var content = (Page)Activator.CreateInstance(page);
            content.NavigationService = new NavigationService(Navigate);
            Content = content;
            Navigated?.Invoke(this, new NavigationEventArgs());
            content.RaiseLoaded();
            return true;
        }
    }

    public class Panorama : ItemsControl
    {
        public object Title { get; set; }

        public object DefaultItem { get; set; }
    }

    public class PanoramaItem : ContentControl
    {
        public object Header { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// No code here raises Activated or Deactivated, which the phone raises when the app
        /// resumes or leaves the foreground.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public List<object> MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
