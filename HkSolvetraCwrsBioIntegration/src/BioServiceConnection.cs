/*
 * Receives bind and unbind callbacks and mirrors the bound log service into a WriteTemplateApp. On
 * connect it wraps the binder with IBioServiceStub.AsInterface and stores the result and a bound
 * flag on the activity. On disconnect it clears both.
 */
namespace hk.solvetra.cwrs.bio.integration
{
	using System;
	
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Hk.Solvetra.Cwrs.Bio.Integration.Log;

	[Activity(Label = "BioServiceConnection")]			
	public class BioServiceConnection : Java.Lang.Object, IServiceConnection
	{
		WriteTemplateApp writeTemplateApp;
		
		public IBioService Service {
			get;
			private set;
		}

		// Constructor needs updating if activity class renamed
		public BioServiceConnection(WriteTemplateApp writeTemplateApp)
		{
			this.writeTemplateApp = writeTemplateApp;
		}

		public void OnServiceConnected (ComponentName name, IBinder service)
		{
			Service = IBioServiceStub.AsInterface(service);
			writeTemplateApp.service = Service;
			writeTemplateApp.IsBound = (Service != null);
		}

		public void OnServiceDisconnected (ComponentName name)
		{
			writeTemplateApp.service = null;
			writeTemplateApp.IsBound = false;
		}
	}
}
