// Stand-in for the phone: launches the app as the phone does, then passes touches read from standard
// input to it (tap X, menu X, open /Name.xaml) and prints the current page after each.
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class Phone
    {
        public static void Main()
        {
            Console.Write(Launch());
            string touch;
            while ((touch = Console.ReadLine()) != null)
            {
                try
                {
                    Console.Write(Touch(touch));
                }
                catch (Exception) when (Application.Current.Handles())
                {
                }
            }
            // Closing comes when standard input ends; the phone raises it when the user backs out
            // of the app.
            PhoneApplicationService.Current.RaiseClosing();
        }

        // Creates App, raises Launching and navigates its frame to the manifest's first page.
        public static string Launch()
        {
            Activator.CreateInstance(Xaml.ClassOf("App.xaml"));
            PhoneApplicationService.Current.RaiseLaunching();
            XElement task = XElement.Load(Xaml.Resource("Properties/WMAppManifest.xml")).Descendants().First(e => e.Name.LocalName == "DefaultTask");
            PhoneApplicationFrame.Created.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
            return Screen();
        }

        public static string Touch(string touch)
        {
            string verb = touch.Split(' ')[0], target = touch.Substring(verb.Length).Trim();
            var frame = (PhoneApplicationFrame)Application.Current.RootVisual;
            var page = (PhoneApplicationPage)frame.Content;
            FrameworkElement element = Xaml.Elements(page).FirstOrDefault(e => e.Name == target) ?? Xaml.Elements(page).FirstOrDefault(e => Text(e) == target);
            ApplicationBarMenuItem item = page.ApplicationBar?.MenuItems.Cast<ApplicationBarMenuItem>().FirstOrDefault(i => i.Text == target);
            if (verb == "open")
            {
                frame.Navigate(new Uri(target, UriKind.Relative));
            }
            else if (verb == "menu" && item != null)
            {
                item.RaiseClick();
            }
            else if (verb == "tap" && element is Button button)
            {
                if (button.IsEnabled)
                {
                    button.RaiseClick();
                }
            }
            else if (verb == "tap" && element != null)
            {
                element.RaiseTap();
            }
            else
            {
                return "nothing to " + touch + "\n";
            }
            return Screen();
        }

        // The current page: its class, then each TextBlock, TextBox and Button with its name and text,
        // the panorama's items, and the application bar's menu.
        static string Screen()
        {
            object page = ((ContentControl)Application.Current.RootVisual).Content;
            var screen = new StringBuilder(page.GetType().Name + "\n");
            foreach (FrameworkElement element in Xaml.Elements(page).Where(e => Text(e) != null))
            {
                screen.Append("  " + (element.Name == null ? "" : element.Name + ": ") + Text(element)
                    + (element is Control control && !control.IsEnabled ? " (disabled)" : "") + "\n");
            }
            foreach (ApplicationBarMenuItem item in ((PhoneApplicationPage)page).ApplicationBar?.MenuItems ?? new())
            {
                screen.Append("  menu: " + item.Text + "\n");
            }
            return screen.ToString();
        }

        static string Text(FrameworkElement element)
        {
            switch (element)
            {
                case TextBlock textBlock: return textBlock.Text;
                case TextBox textBox: return textBox.Text;
                case Button button: return (string)button.Content;
                case PanoramaItem item: return "[" + item.Header + "]";
                case Panorama panorama: return "showing [" + ((PanoramaItem)(panorama.DefaultItem ?? panorama.Items[0])).Header + "]";
                default: return null;
            }
        }
    }
}
