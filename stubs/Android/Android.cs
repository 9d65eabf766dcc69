// Stand-in for the Android API that HkSolvetraCwrsBioIntegration uses (Mono for Android's bindings):
// only the members the app calls, with no drawing. Device.cs does the device's part behind them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Java.Lang
{
	public class Object : Android.Runtime.IJavaObject, IDisposable
	{
		public void Dispose()
		{
		}
	}
}

namespace Android.Runtime
{
	public interface IJavaObject
	{
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg)
		{
			// Android's Log.d returns the count of bytes written; this always returns 0.
			Console.Error.WriteLine("D/" + tag + ": " + msg);
			return 0;
		}
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public bool MainLauncher { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
	}

	public class Activity : Context
	{
		internal readonly List<View> Views = new List<View>();

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		public void SetContentView(int layoutResID)
		{
			Views.Clear();
			Views.AddRange(Device.Inflate(layoutResID));
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)Views.FirstOrDefault(view => view.Id == id);
		}

		internal void PerformCreate() => OnCreate(null);

		internal void PerformResume() => OnResume();

		internal void PerformPause() => OnPause();

		internal void PerformDestroy() => OnDestroy();
	}

	public abstract class Service : Context
	{
		public virtual void OnCreate()
		{
		}

		public abstract IBinder OnBind(Intent intent);

		public virtual void OnDestroy()
		{
		}
	}

	public class PendingIntent : Java.Lang.Object
	{
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, int flags)
		{
			// Arguments are ignored; the result holds no intent.
			return new PendingIntent();
		}
	}

	public enum ProgressDialogStyle
	{
		Spinner
	}

	public class ProgressDialog : Java.Lang.Object
	{
		public ProgressDialog(Context context)
		{
		}

		public void SetTitle(string title) { }

		public void SetMessage(string message) { }

		public void SetProgressStyle(ProgressDialogStyle style) { }

		public void SetCancelable(bool flag) { }

		public void Show() { }

		public void Dismiss() { }
	}

	public class Notification : Java.Lang.Object
	{
		internal int Icon;
		internal string Title;
		internal string Text;
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification) => Device.Post(id, notification);
	}
}

namespace Android.Support.V4.App
{
	public class NotificationCompat
	{
		public class Style
		{
		}

		public class InboxStyle : Style
		{
			/// <summary>
			/// The line is dropped, as SetStyle's style is below.
			/// </summary>
			public InboxStyle AddLine(string cs) => this;
		}

		public class Builder
		{
			readonly Android.App.Notification notification = new Android.App.Notification();

			public Builder(Context context)
			{
			}

			public Builder SetSmallIcon(int icon)
			{
				notification.Icon = icon;
				return this;
			}

			public Builder SetContentTitle(string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				notification.Text = text;
				return this;
			}

			public Builder SetStyle(Style style) => this;

			/// <summary>
			/// Each call returns the same object, where NotificationCompat builds a new
			/// Notification.
			/// </summary>
			public Android.App.Notification Build() => notification;
		}
	}
}

namespace Android.Content
{
	public enum Bind
	{
		Auto = 1
	}

	[Flags]
	public enum ActivityFlags
	{
		SingleTop = 0x20000000
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
	}

	public class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";

		/// <summary>
		/// The context itself, not the application's single context as on Android.
		/// </summary>
		public Context ApplicationContext => this;

		public string PackageName => Device.Package;

		public bool BindService(Intent service, IServiceConnection conn, Bind flags) => Device.BindService(this, service, conn);

		public void UnbindService(IServiceConnection conn) => Device.UnbindService(conn);

		public void SendBroadcast(Intent intent) => Device.Broadcast(this, intent);

		/// <summary>
		/// Only the notification service exists; other names give null.
		/// </summary>
		public Java.Lang.Object GetSystemService(string name) => name == NotificationService ? Device.Notifications : null;
	}

	public class Intent : Java.Lang.Object
	{
		internal readonly Dictionary<string, string> Extras = new Dictionary<string, string>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		/// <summary>
		/// Both arguments are ignored, so no component is set, unlike Android's explicit intent.
		/// </summary>
		public Intent(Context packageContext, Type type)
		{
		}

		public string Action { get; private set; }

		internal string Package { get; private set; }

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent SetPackage(string packageName)
		{
			Package = packageName;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public string GetStringExtra(string name) => Extras.TryGetValue(name, out string value) ? value : null;

		/// <summary>
		/// Always null, so an NFC tag extra is never found.
		/// </summary>
		public Java.Lang.Object GetParcelableExtra(string name) => null;

		/// <summary>
		/// Flags are ignored.
		/// </summary>
		public Intent AddFlags(ActivityFlags flags) => this;
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter(string action)
		{
		}
	}

	public class ComponentName : Java.Lang.Object
	{
	}

	public interface IServiceConnection : Android.Runtime.IJavaObject
	{
		void OnServiceConnected(ComponentName name, IBinder service);

		void OnServiceDisconnected(ComponentName name);
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}

	public interface IInterface : Android.Runtime.IJavaObject
	{
		IBinder AsBinder();
	}

	public enum TransactionFlags
	{
		None = 0
	}

	public interface IBinder : Android.Runtime.IJavaObject
	{
		IInterface QueryLocalInterface(string descriptor);

		bool Transact(int code, Parcel data, Parcel reply, TransactionFlags flags);
	}

	public class Binder : Java.Lang.Object, IBinder
	{
		public const int FirstCallTransaction = 1;
		public const int InterfaceTransaction = 1598968902;

		IInterface owner;
		string descriptor;

		public void AttachInterface(IInterface owner, string descriptor)
		{
			this.owner = owner;
			this.descriptor = descriptor;
		}

		public IInterface QueryLocalInterface(string descriptor) => descriptor == this.descriptor ? owner : null;

		public bool Transact(int code, Parcel data, Parcel reply, TransactionFlags flags) => OnTransact(code, data, reply, flags);

		protected virtual bool OnTransact(int code, Parcel data, Parcel reply, TransactionFlags flags) => false;
	}

	// Holds what a transaction carries: strings and ints read back in the order they were written.
	public sealed class Parcel : Java.Lang.Object
	{
		readonly List<object> values = new List<object>();
		int position;

		public static Parcel Obtain() => new Parcel();

		public void Recycle()
		{
			values.Clear();
			position = 0;
		}

		public void WriteInterfaceToken(string interfaceName) => values.Add(interfaceName);

		public void EnforceInterface(string interfaceName)
		{
			if (ReadString() != interfaceName)
			{
				throw new System.Security.SecurityException("Binder invocation to an incorrect interface");
			}
		}

		public void WriteString(string val) => values.Add(val);

		/// <summary>
		/// Reading past the end throws here; Android gives null, or 0 for ReadInt.
		/// </summary>
		public string ReadString() => (string)values[position++];

		public void WriteInt(int val) => values.Add(val);

		public int ReadInt() => (int)values[position++];

		public void WriteNoException() => WriteInt(0);

		/// <summary>
		/// Android rethrows the remote exception's type and message; here any nonzero code gives
		/// this fixed one.
		/// </summary>
		public void ReadException()
		{
			if (ReadInt() != 0)
			{
				throw new InvalidOperationException("The remote call failed");
			}
		}
	}

	public abstract class AsyncTask : Java.Lang.Object
	{
		protected virtual void OnPreExecute()
		{
		}

		protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

		protected virtual void OnPostExecute(Java.Lang.Object result)
		{
		}
	}
}

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public int Id { get; set; }
	}
}

namespace Android.Widget
{
	public class LinearLayout : View
	{
	}

	public class TextView : View
	{
		public string Text { get; set; } = "";
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
		public event EventHandler Click;

		internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
	}
}

namespace Android.Nfc
{
	public sealed class NfcAdapter : Java.Lang.Object
	{
		public const string ExtraTag = "android.nfc.extra.TAG";

		// None on a device without NFC hardware (the runner's line "nfc off").
		public static NfcAdapter GetDefaultAdapter(Context context) => Device.Nfc ? new NfcAdapter() : null;

		// Foreground dispatch is never enabled here, so there is nothing to stop.
		public void DisableForegroundDispatch(Android.App.Activity activity)
		{
		}
	}

	public sealed class Tag : Java.Lang.Object
	{
	}
}

// Namespaces that the app only imports.
namespace Android.Nfc.Tech { class Imported { } }
namespace Android.Media { class Imported { } }
namespace Android.Text.Format { class Imported { } }
namespace Java.IO { class Imported { } }
namespace Java.Security { class Imported { } }
namespace Java.Security.Spec { class Imported { } }
namespace Javax.Crypto { class Imported { } }
namespace Javax.Crypto.Spec { class Imported { } }
