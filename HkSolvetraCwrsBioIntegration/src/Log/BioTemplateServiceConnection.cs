/*
 * Adapts bind callbacks to any Interface_BioTemplateService owner. On connect, the binder is
 * wrapped by IBioTemplateServiceStub.AsInterface and copied into the owner, with IsBound true only
 * when the result is non-null. A disconnect clears both, so the owner must check service for null.
 */
namespace hk.solvetra.cwrs.bio.integration.log
{
	using System;
	
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Hk.Solvetra.Cwrs.Bio.Integration;
	

	[Activity(Label = "BioTemplateServiceConnection")]			
	public class BioTemplateServiceConnection : Java.Lang.Object, IServiceConnection
	{
		Interface_BioTemplateService bioTemplateService;
		
		public Hk.Solvetra.Cwrs.Bio.Integration.IBioTemplateService Service {
			get;
			private set;
		}

		// Constructor needs updating if activity class renamed
		public BioTemplateServiceConnection(Interface_BioTemplateService bioTemplateService)
		{
			this.bioTemplateService = bioTemplateService;
		}

		public void OnServiceConnected (ComponentName name, IBinder service)
		{
			this.Service = IBioTemplateServiceStub.AsInterface(service);
			bioTemplateService.service = Service;
			bioTemplateService.IsBound = (Service != null);
		}

		public void OnServiceDisconnected (ComponentName name)
		{
			bioTemplateService.service = null;
			bioTemplateService.IsBound = false;
		}
	}
}
