/*
 * Hosts the log service. Its intent filter lets clients bind by action name, and each bind creates
 * a BioServiceBinder that handles IBioService calls. ResultLog shows the text in a notification
 * and broadcasts it. WriteTemplate broadcasts the template inside this package, where
 * WriteTemplateApp's receiver shows it.
 */
namespace hk.solvetra.cwrs.bio.integration.Resources
{
	using System;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Runtime;
	using Android.Util;
	using Android.Views;
	using Android.Widget;
	
	
	using Android.Media;
	using Hk.Solvetra.Cwrs.Bio.Integration;
	using Hk.Solvetra.Cwrs.Bio.Integration.Log;

	[Service]
	[IntentFilter(new String[] { "hk.solvetra.cwrs.bio.integration.log.IBioService" })]
	public class BioService : Service
	{
		BioServiceBinder binder;
		
		public override void OnCreate ()
		{
			base.OnCreate ();

		}
		
		// Builds a new binder on each OnBind and keeps it in the field, replacing any earlier one.
		public override IBinder OnBind (Intent intent)
		{
			this.binder = new BioServiceBinder (this.ApplicationContext);
			return this.binder;
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();

		}
	}

	public class BioServiceBinder : IBioServiceStub
	{
		Context context;

		public BioServiceBinder (Context context)
			:base()
		{
			this.context = context;
		}

		/// <summary>
		/// Uses the detail as both title and text under notification id 1, so each call replaces
		/// the previous notification instead of adding another. It then broadcasts the same detail
		/// under a fixed action in the logDetail extra.
		/// </summary>
		public override void ResultLog(string logDetail)
		{
			Console.Out.WriteLine("OnStartCommand Called");  
			
			Log.Debug("ResultLog", "OnStartCommand Called");
			
			
			Log.Debug("ResultLog", "logDetail : " + logDetail);
			
			Android.Support.V4.App.NotificationCompat.Builder builder= new Android.Support.V4.App.NotificationCompat.Builder(context).SetSmallIcon(Resource.Drawable.Icon)
														.SetContentTitle(logDetail)
														.SetContentText(logDetail);
			
			NotificationManager nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
			Android.Support.V4.App.NotificationCompat.InboxStyle inboxStyle =
	                    new Android.Support.V4.App.NotificationCompat.InboxStyle();
			
			inboxStyle.AddLine(logDetail);
			
			builder.SetStyle(inboxStyle);
			nm.Notify(1, builder.Build());
			Console.Out.WriteLine("ResultLog Finished 3");
			
			Console.Out.WriteLine("ResultLog Finished 2");
			
			Intent i = new Intent();
 
	  		// set action name
	   		i.SetAction("com.solvetra.attendanceapp.dar.biosignal");
	  
	   		//set action data
	   		i.PutExtra("logDetail",logDetail);
	   
	   		//send broadcast to your receiver
	   		context.SendBroadcast(i);
	   		Console.Out.WriteLine("Send Broadcast Finished");
	   		Log.Debug("ResultLog", "Send Broadcast Finished");
		}

		public override void WriteTemplate (string sessionId, string template, int result)
		{		

			// SetPackage limits delivery to receivers in this app's package, such as
			// UpdateUiReceiver; only the template is forwarded, not sessionId or result.
			Intent i = new Intent();
 
	  		// set action name
	   		i.SetAction("com.action.send.template");
	  
	   		//set action data
	   		i.PutExtra("template",template);
	   
	   		//send broadcast to your receiver, in this app only
	   		i.SetPackage(context.PackageName);
	   		context.SendBroadcast(i);
		}	
	}
}
