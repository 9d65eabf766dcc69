// Stand-in for the phone's XAML reader: builds a view from the .xaml embedded in the app, creating
// each element, setting the properties and handlers that it names, and keeping its x:Name for FindName.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Assembly App = typeof(Xaml).Assembly;

        internal static Stream Resource(string name) => App.GetManifestResourceStream(name);

        internal static Type ClassOf(string view)
        {
            Stream xaml = Resource(view);
            return xaml == null ? null : App.GetType((string)XElement.Load(xaml).Attribute(X + "Class"));
        }

        internal static void Load(object component, string view)
        {
            var names = new Dictionary<string, object>();
            Fill(component, XElement.Load(Resource(view)), component, names);
            if (component is FrameworkElement element)
            {
                element.NameScope = names;
            }
        }

        static void Fill(object target, XElement xaml, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (attribute.Name == X + "Name")
                {
                    names[attribute.Value] = target;
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                else
                {
                    // The phone's XAML reader applies type converters and markup extensions such
                    // as {Binding}, but this stub converts the text to the property's type with
                    // Convert.ChangeType, or keeps the raw string for a property of type object.
                    property.SetValue(target, property.PropertyType == typeof(object) ? attribute.Value
                        : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                // A property element such as ApplicationBar.MenuItems holds that property's value;
                // any other element is the parent's content.
                string name = child.Name.LocalName;
                bool propertyElement = name.Contains('.');
                PropertyInfo property = propertyElement ? type.GetProperty(name.Substring(name.IndexOf('.') + 1)) : ContentProperty(type);
                foreach (XElement element in propertyElement ? child.Elements() : new[] { child })
                {
                    // An element with no clr-namespace is looked up only in
                    // System.Windows.Controls of this assembly, while the phone maps the default
                    // XAML namespace onto several namespaces, System.Windows.Media among them.
                    string clrNamespace = element.Name.NamespaceName.StartsWith("clr-namespace:")
                        ? element.Name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
                    object value = Activator.CreateInstance(App.GetType(clrNamespace + "." + element.Name.LocalName));
                    Fill(value, element, component, names);
                    if (property.GetValue(target) is IList list)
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

        static PropertyInfo ContentProperty(Type type)
        {
            return new[] { "Children", "Items", "Content", "Child" }.Select(type.GetProperty).FirstOrDefault(p => p != null);
        }

        // The elements that a view holds, itself first, as the phone walks them.
        internal static IEnumerable<FrameworkElement> Elements(object node)
        {
            object content = node == null ? null : ContentProperty(node.GetType())?.GetValue(node);
            var children = content as IList ?? new[] { content };
            return new[] { node }.OfType<FrameworkElement>().Concat(children.Cast<object>().OfType<FrameworkElement>().SelectMany(Elements));
        }
    }
}
