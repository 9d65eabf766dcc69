/*
 * Runs a launcher screen that binds to the template service by intent action and calls
 * RequestTemplate from a button. BioTemplateServiceConnection fills the service and IsBound
 * properties once the bind completes, so the handler must tolerate a null service until then. The
 * activity also prepares an NFC adapter, a pending intent and a tech-discovered filter, and it
 * disables foreground dispatch on pause. OnDestroy unbinds so the connection does not outlive the
 * activity.
 */
namespace hk.solvetra.cwrs.bio.integration.log
{
	using System;
	
	
	
	
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using Hk.Solvetra.Cwrs.Bio.Integration;
	using Java.Lang;
	using Android.Nfc;
	using Android.Util;
	using Android.Nfc.Tech;
	using Hk.Solvetra.Cwrs.Bio.Integration.Log;
	using Java.Security;
	using Java.Security.Spec;
	using Javax.Crypto;
	using Javax.Crypto.Spec;
	using Android.Text.Format;
	using Java.IO;

	[Activity(Label = "BioTemplateService", MainLauncher = true)]
	public class BioTemplateService : Activity,Interface_BioTemplateService
	{
		
		/// <summary>
		/// Holds the last string returned by RequestTemplate; it stays empty until the request
		/// button gets a reply.
		/// </summary>
		private string result = "";
		private string actionName= "";

		private string debugTag = "BioTemplateService";
		
		NfcAdapter mAdapter ;
		PendingIntent pendingIntent;
		
		IntentFilter[] intentFiltersArray;
		public BioTemplateServiceConnection serviceConnection;

		Button btnWrite;
		Button callLog;
		Button request;
		TextView tv;

		string sessionId = "0000019345";
		string cwr = "CwrNo";
		string template = "temp1234";
		string writeDate = "10/10/2012";
		string writerId = "ID";
		string serialNo = "serialNo";
		string greenCardExpire = "12/10/2012";

		readonly string action_requestTemplate = "RequestTemplate";
		readonly string action_captureDar = "CaptureDar";
		
		/// <summary>
		/// Looks up the shared text view in OnPreExecute, which runs on the UI thread, and shows a
		/// label there. OnPostExecute then replaces the label with the string given at
		/// construction.
		/// </summary>
		public class CaptureDarTask : AsyncTask {
			TextView tv;
			Activity activity;
			string result2 = "";
			
			public CaptureDarTask (Activity activity, string result2)
			{
				this.activity = activity;
				this.result2 = result2;
			}
			
			protected override void OnPreExecute ()
			{
				tv = activity.FindViewById<TextView> (Resource.Id.textView1);
				tv.Text="Capture DAR";
			}
			
			protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
			{
				return null;
			}
			
			protected override void OnPostExecute (Java.Lang.Object result)
			{
				tv.Text=result2;
			}
		}
		
		
		
		/// <summary>
		/// Shows a non-cancelable spinner from OnPreExecute until OnPostExecute dismisses it, so
		/// the back key cannot close the dialog while the card is held.
		/// </summary>
		class WriteTemplateTask : AsyncTask
		{
			Intent intent;
			Activity activity;
			ProgressDialog progressDialog;
			string result;
			byte[] cardKey;
			
			public WriteTemplateTask (Intent intent,Activity activity,string result)
			{
				this.activity = activity ;
				this.intent = intent;
				this.result = result;
			}

			protected override void OnPreExecute ()
			{
				cardKey = new byte[16];
					
				for(int i=0;i<16;i++){
				 	cardKey [i] = 0xff;
				}
				
				this.progressDialog = new ProgressDialog (this.activity);
				this.progressDialog.SetTitle ("Writing......");
				this.progressDialog.SetMessage ("Don't Take away the card.");
				this.progressDialog.SetProgressStyle (ProgressDialogStyle.Spinner);
				this.progressDialog.SetCancelable (false);
				this.progressDialog.Show ();
			}
			
			protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
			{
				// The buffer gets one byte per eight characters of result; for example, a
				// 64-character string gives 8 bytes, and integer division drops any remainder.
				byte[] temData = new byte[result.Length / 8];
				return null;
			}
			
			protected override void OnPostExecute (Java.Lang.Object result)
			{
				progressDialog.Dismiss();
			}
		}
		
		class ReadTemplateTask : AsyncTask
		{
			Intent intent;
			Activity activity;
			ProgressDialog progressDialog;
			TextView tv;
			string str="";
			
			public ReadTemplateTask (Intent intent,Activity activity,TextView tv)
			{
				this.activity = activity ;
				this.intent = intent;
				this.tv = tv;
			}
			
			protected override void OnPreExecute ()
			{
				progressDialog = new ProgressDialog(activity);
				progressDialog.SetTitle("Reading......");
				progressDialog.SetMessage("Don't Take away the card.");
				progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
				progressDialog.SetCancelable(false);
				progressDialog.Show();
			}
			
			/// <summary>
			/// Reads the discovered tag from the intent's ExtraTag extra; this runs off the UI
			/// thread, so showing anything is left to OnPostExecute.
			/// </summary>
			protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
			{
				Log.Debug ("NFC", "new Intent got");    
				var tag = (Tag)intent.GetParcelableExtra(NfcAdapter.ExtraTag);
				Log.Debug("NFC", "Got Tag:" + tag);
				byte[] cardKey = new byte[16];
				for(int i=0; i<16; i++)
				{
					cardKey[i] = 0xff;
				}
				System.Console.Out.WriteLine(str);
				
				return null;
			}
			
			protected override void OnPostExecute (Java.Lang.Object result)
			{
				System.Console.Out.WriteLine("String :" + str);
				tv.Text = str;
				progressDialog.Dismiss();
				
			}
		}  

		/// <summary>
		/// Binding finishes asynchronously, so service is still null when the click handlers below
		/// are attached.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Main);
			
			this.InitService ();
			
			tv = FindViewById<TextView> (Resource.Id.textView1);
			
			request = FindViewById<Button> (Resource.Id.buttonRequest);
			callLog = FindViewById<Button> (Resource.Id.MyButton);
			btnWrite = FindViewById<Button> (Resource.Id.btnInvoke);
			
			btnWrite.Click += 
			delegate {
			};
			
			callLog.Click +=
			delegate{
				actionName = action_captureDar;
			};
			
			request.Click += 
			delegate{
				
				actionName = action_requestTemplate;
				// Covers the gap before OnServiceConnected has run and the time after a
				// disconnect.
				if (service == null) {
					return;
				}

				// A synchronous Binder call made on the UI thread; the returned string is shown as
				// it arrives.
				result = service.RequestTemplate(sessionId);
				tv.Text = result;
			};
			
			this.initialNFC ();
			
			
		}
		
		
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			this.ReleaseService ();
		}

		/// <summary>
		/// Binds through the application context, so ReleaseService must unbind through that same
		/// context.
		/// </summary>
		void InitService ()
		{
			serviceConnection = new BioTemplateServiceConnection (this);
			
			Intent intent = new Intent("hk.solvetra.cwrs.bio.integration.IBioTemplateService");

			this.ApplicationContext.BindService(intent, serviceConnection, Bind.Auto);
		}

		/// <summary>
		/// Setting serviceConnection to null after unbinding makes a second call do nothing.
		/// </summary>
		void ReleaseService ()
		{
			if (this.serviceConnection != null) {
				this.ApplicationContext.UnbindService(serviceConnection);
				this.IsBound = false;
				this.serviceConnection = null;
			}
		}
		protected override void OnResume()
		{
			base.OnResume ();
		}

		protected override void OnPause()
		{
			base.OnPause ();
			if (mAdapter != null) {
				mAdapter.DisableForegroundDispatch (this);
			}
		}

		protected override  void OnNewIntent(Intent intent)
		{
			base.OnNewIntent (intent);
			Log.Debug (debugTag, "New Intent Start");
		}
		
		#region NFC handler
		/// <summary>
		/// The pending intent relaunches this activity with SingleTop, so a tag found while it is
		/// on top arrives in OnNewIntent instead of starting a new instance.
		/// </summary>
		void initialNFC(){
			mAdapter = NfcAdapter.GetDefaultAdapter(this);
			
			pendingIntent = PendingIntent.GetActivity(this,0,
			                                         new Intent(this, GetType()).AddFlags(ActivityFlags.SingleTop),
			                                         0);
			intentFiltersArray = new IntentFilter[] {new IntentFilter("android.nfc.action.TECH_DISCOVERED")};
			Log.Debug(debugTag,"NFC initialized");
		}
		#endregion
		//注意當activity被關閉是記得停止此service，否則在背景仍是動作

		public IBioTemplateService service { get; set; }//必須要新增此範例之interface
		public bool IsBound { get; set; }
	}
}
