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
		WriteTemplateApp bioService;
		
		public IBioService Service {
			get;
			private set;
		}

		// Constructor needs updating if activity class renamed
		public BioServiceConnection(WriteTemplateApp bioService)
		{
			this.bioService = bioService;
		}

		public void OnServiceConnected (ComponentName name, IBinder service)
		{
			Service = IBioServiceStub.AsInterface(service);
			bioService.service = Service;
			bioService.IsBound = (Service != null);
		}

		public void OnServiceDisconnected (ComponentName name)
		{
			bioService.service = null;
			bioService.IsBound = false;
		}
	}
}
