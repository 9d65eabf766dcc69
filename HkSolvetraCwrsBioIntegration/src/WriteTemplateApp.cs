/*
 * Runs a screen that binds to the log service and shows templates sent back from it. The test
 * button calls WriteTemplate through the bound proxy, and the service broadcasts the template.
 * UpdateUiReceiver catches the broadcast, and the static ChangeTemp writes it into the edit box
 * held in a static field. BioServiceConnection sets service and IsBound once binding completes;
 * OnDestroy unbinds and clears the static view.
 */
namespace hk.solvetra.cwrs.bio.integration
{
	using Android.App;
	
	using Android.Content;
	
	using Android.OS;
	using Android.Util;
	using Android.Widget;
	using Android.Nfc;
	using Android.Nfc.Tech;
	using Hk.Solvetra.Cwrs.Bio.Integration.Log;
	using Android.Runtime;

	[Activity(Label = "@string/ApplicationName", MainLauncher = true)]
	public class WriteTemplateApp : Activity
	{
		const string debugTag = "WriteTemplateApp";
		
		/// <summary>
		/// Registered through attributes in the manifest, so it receives the broadcast without
		/// holding an activity; it reaches the UI only through the static ChangeTemp.
		/// </summary>
		[BroadcastReceiver] // register the endpoint to catch the return value
		[IntentFilter(new[]{"com.action.send.template"})] 
	
		public class UpdateUiReceiver : BroadcastReceiver 
		{ 
	        public override void OnReceive (Context context, Intent intent) 
	        {
				System.Console.Out.WriteLine("OnReceive CALLED");  
				
				WriteTemplateApp.ChangeTemp(intent.GetStringExtra("template"));
			}
	    }
		
		class WriteTemplateToClassTask : AsyncTask
		{
			protected override void OnPreExecute ()
			{
				base.OnPreExecute ();
			}
			
			protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
			{
				return null;
			}
			
			protected override void OnPostExecute (Java.Lang.Object result)
			{
				base.OnPostExecute (result);
			}
		}
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.WriteTemplateMain);

			initialNFC ();
			InitService ();
			
			edt_tmplate = FindViewById<EditText> (Resource.Id.edt_receivedBio); 
			btn_confirm = FindViewById<Button> (Resource.Id.btn_confirm); 
			btn_test = FindViewById<Button> (Resource.Id.btn_test);
			reveiver = new UpdateUiReceiver ();
			
			btn_test.Click += delegate {
				// Skips the call until binding has completed.
				if (service != null) {
					service.WriteTemplate ("123", "ajh", 1);
				}
			};
		}
		
		protected override void OnResume()
		{
			base.OnResume ();
		}
		
		protected override void OnPause()
		{
			base.OnPause ();
		}
		
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			this.ApplicationContext.UnbindService (serviceConnection);
			// Clearing the static field stops ChangeTemp from writing into a destroyed activity's
			// view and lets that activity be collected.
			edt_tmplate = null;
		}
			
		
		public static void ChangeTemp(string template)
		{
			
			System.Console.Out.WriteLine("ChangeTemp CALLED");  
			// Null before any OnCreate and after OnDestroy, so a late broadcast is ignored.
			if (edt_tmplate != null) {
				edt_tmplate.Text = template;
			}
		}
				
		void initialNFC ()
		{
			mAdapter = NfcAdapter.GetDefaultAdapter (this);
			
			pendingIntent = PendingIntent.GetActivity (this, 0,
			                                           new Intent (this, GetType ())
				.AddFlags (ActivityFlags.SingleTop),
			                                           0);
			intentFiltersArray = new IntentFilter[]{new IntentFilter ("android.nfc.action.TECH_DISCOVERED")};
			Log.Debug (debugTag, "NFC initialized");
		}
		
		/// <summary>
		/// Static so the receiver, which has no activity instance, can reach it; if several
		/// instances exist, the last OnCreate wins.
		/// </summary>
		private static EditText edt_tmplate;
		private Button btn_confirm;
		private Button btn_test;
		UpdateUiReceiver reveiver;
		NfcAdapter mAdapter;
		PendingIntent pendingIntent;
		
		IntentFilter[] intentFiltersArray;
		public BioServiceConnection serviceConnection;

		void InitService ()
		{
			serviceConnection = new BioServiceConnection (this);
			
			Intent intent = new Intent("hk.solvetra.cwrs.bio.integration.log.IBioService");

			this.ApplicationContext.BindService(intent, serviceConnection, Bind.Auto);
		}

		public IBioService service { get; set; }
		public bool IsBound { get; set; }
	}
}
