// Stand-in for the Android device: starts activities, binds services (across processes where the
// service or its caller is not part of this app), delivers broadcasts to the receivers registered for
// them, posts notifications and inflates layouts. Main reads lines from standard input and prints the
// foreground activity's views, and the notifications and broadcasts of that line, after each:
// start ACTIVITY, click ID, back, call WriteTemplate SESSION TEMPLATE RESULT, call ResultLog TEXT,
// kill SERVICE (that service's process ends), nfc off and nfc on (a device without, or with, NFC).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Hk.Solvetra.Cwrs.Bio.Integration.Log;

namespace Android
{
	public static class Device
	{
		static readonly Assembly App = typeof(Device).Assembly;
		static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
		internal static readonly string Package = (string)XElement.Load(Resource("Properties/AndroidManifest.xml")).Attribute("package");
		static readonly Stack<Activity> activities = new Stack<Activity>();
		static readonly Dictionary<IServiceConnection, Service> bound = new Dictionary<IServiceConnection, Service>();
		static readonly StringBuilder events = new StringBuilder();
		internal static readonly NotificationManager Notifications = new NotificationManager();
		internal static bool Nfc = true;

		public static void Main()
		{
			TextWriter screen = Console.Out;
			// What the app writes to standard output goes to the device's log, as on Android.
			Console.SetOut(Console.Error);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					screen.Write(Do(line));
				}
				catch (Exception e)
				{
					screen.WriteLine("error: " + e.Message);
				}
			}
		}

		public static string Do(string line)
		{
			string[] words = line.Split(' ');
			if (words[0] == "start")
			{
				Type type = App.GetTypes().FirstOrDefault(t => t.Name == words[1] && t.IsSubclassOf(typeof(Activity)) && t.IsDefined(typeof(ActivityAttribute)))
					?? throw new ArgumentException("no registered activity " + words[1]);
				activities.FirstOrDefault()?.PerformPause();
				activities.Push((Activity)Activator.CreateInstance(type));
				activities.Peek().PerformCreate();
				activities.Peek().PerformResume();
			}
			else if (words[0] == "click")
			{
				activities.Peek().FindViewById<Button>(ResourceId("Id", words[1])).PerformClick();
			}
			else if (words[0] == "back")
			{
				Activity activity = activities.Pop();
				activity.PerformPause();
				activity.PerformDestroy();
				activities.FirstOrDefault()?.PerformResume();
			}
			else if (words[0] == "call")
			{
				Call(words[1], words.Skip(2).ToArray());
			}
			else if (words[0] == "kill")
			{
				// Its clients lose the service and keep their binding.
				foreach (IServiceConnection connection in bound.Where(b => b.Value.GetType().Name == words[1]).Select(b => b.Key))
				{
					connection.OnServiceDisconnected(new ComponentName());
				}
			}
			else if (words[0] == "nfc")
			{
				Nfc = words[1] == "on";
			}
			else
			{
				throw new ArgumentException("unknown line: " + line);
			}
			return Screen();
		}

		// Another app binds IBioService and calls it through its Proxy.
		static void Call(string method, string[] arguments)
		{
			var caller = new Context();
			var connection = new Connection();
			caller.BindService(new Intent("hk.solvetra.cwrs.bio.integration.log.IBioService"), connection, Bind.Auto);
			IBioService service = IBioServiceStub.AsInterface(connection.Binder);
			if (method == "WriteTemplate")
			{
				service.WriteTemplate(arguments[0], arguments[1], int.Parse(arguments[2]));
			}
			else
			{
				service.ResultLog(string.Join(" ", arguments));
			}
			caller.UnbindService(connection);
		}

		class Connection : Java.Lang.Object, IServiceConnection
		{
			internal IBinder Binder;

			public void OnServiceConnected(ComponentName name, IBinder service) => Binder = service;

			public void OnServiceDisconnected(ComponentName name) => Binder = null;
		}

		static string Screen()
		{
			var screen = new StringBuilder(activities.Count == 0 ? "(home screen)\n" : "");
			if (activities.Count > 0)
			{
				Activity activity = activities.Peek();
				screen.Append(activity.GetType().Name + ": " + Text(activity.GetType().GetCustomAttribute<ActivityAttribute>().Label) + "\n");
				foreach (View view in activity.Views.Where(v => v.Id != 0))
				{
					screen.Append("  " + ResourceName("Id", view.Id) + ": " + (view as TextView)?.Text + "\n");
				}
			}
			screen.Append(events);
			events.Clear();
			return screen.ToString();
		}

		static Stream Resource(string name) => App.GetManifestResourceStream(name);

		static Type ResourceClass(string kind) => App.GetType(Package + ".Resource+" + kind);

		static int ResourceId(string kind, string name) => (int)ResourceClass(kind).GetField(name).GetValue(null);

		static string ResourceName(string kind, int id) => ResourceClass(kind).GetFields().First(f => (int)f.GetValue(null) == id).Name;

		// A text as written, or the string resource that "@string/Name" names.
		static string Text(string text)
		{
			return text == null || !text.StartsWith("@string/") ? text
				: (string)XElement.Load(Resource("values/Strings.xml")).Elements().First(s => (string)s.Attribute("name") == text.Substring(8));
		}

		// Creates each view of the layout with that id by its element name, with its id and text.
		internal static IEnumerable<View> Inflate(int layout)
		{
			foreach (XElement element in XElement.Load(Resource("layout/" + ResourceName("Layout", layout) + ".axml")).DescendantsAndSelf())
			{
				var view = (View)Activator.CreateInstance(App.GetType("Android.Widget." + element.Name.LocalName));
				string id = (string)element.Attribute(Ns + "id");
				view.Id = id == null ? 0 : ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
				if (view is TextView textView)
				{
					textView.Text = Text((string)element.Attribute(Ns + "text")) ?? "";
				}
				yield return view;
			}
		}

		// The services and receivers that the device knows: those with that attribute whose
		// [IntentFilter] has the action, in this app or in another built against it (a test's).
		static IEnumerable<Type> Registered(Type attribute, string action)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Where(a => a == App || a.GetReferencedAssemblies().Any(r => r.Name == App.GetName().Name))
				.SelectMany(a => a.GetTypes()).Where(t => t.IsDefined(attribute) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)));
		}

		static bool InThisApp(object component) => component.GetType().Namespace.StartsWith(Package);

		internal static bool BindService(Context caller, Intent intent, IServiceConnection connection)
		{
			Type type = Registered(typeof(ServiceAttribute), intent.Action).FirstOrDefault();
			if (type == null)
			{
				return false;
			}
			var service = (Service)Activator.CreateInstance(type);
			service.OnCreate();
			IBinder binder = service.OnBind(intent);
			bound[connection] = service;
			connection.OnServiceConnected(new ComponentName(), InThisApp(caller) && InThisApp(service) ? binder : new BinderProxy(binder));
			return true;
		}

		internal static void UnbindService(IServiceConnection connection)
		{
			if (bound.Remove(connection, out Service service))
			{
				service.OnDestroy();
			}
		}

		// What another process holds of a binder: no local interface, so the caller uses the
		// interface's Proxy, whose transactions reach the binder's OnTransact.
		class BinderProxy : Java.Lang.Object, IBinder
		{
			readonly IBinder binder;

			internal BinderProxy(IBinder binder)
			{
				this.binder = binder;
			}

			public IInterface QueryLocalInterface(string descriptor) => null;

			public bool Transact(int code, Parcel data, Parcel reply, TransactionFlags flags) => binder.Transact(code, data, reply, flags);
		}

		// A new receiver each time, as for a receiver in the manifest, in the intent's package if it
		// names one; one that fails does not stop the sender.
		internal static void Broadcast(Context sender, Intent intent)
		{
			events.Append("  broadcast " + intent.Action + string.Concat(intent.Extras.Select(e => " " + e.Key + "=" + e.Value)) + ", received by:");
			foreach (Type type in Registered(typeof(BroadcastReceiverAttribute), intent.Action).Where(t => intent.Package == null || t.Namespace.StartsWith(intent.Package)))
			{
				try
				{
					((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(sender, intent);
					events.Append(" " + type.Name);
				}
				catch (Exception e)
				{
					events.Append(" " + type.Name + " (failed: " + e.GetType().Name + ")");
				}
			}
			events.Append("\n");
		}

		internal static void Post(int id, Notification notification)
		{
			if (Resource("drawable/" + ResourceName("Drawable", notification.Icon) + ".png") == null)
			{
				throw new ArgumentException("Invalid notification (no valid small icon)");
			}
			events.Append("  notification " + id + ": " + notification.Title + " | " + notification.Text + "\n");
		}
	}
}
