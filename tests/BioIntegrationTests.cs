using System.Security;
using Android;
using Android.App;
using Android.Content;
using Hk.Solvetra.Cwrs.Bio.Integration;
using Hk.Solvetra.Cwrs.Bio.Integration.Log;
using Xunit;

namespace Tests
{
	// Each test drives the app through the device stand-in and leaves no activity open.
	public class BioIntegrationTests
	{
		// Another app on the device that listens for the template's action.
		[BroadcastReceiver]
		[IntentFilter(new[] { "com.action.send.template" })]
		class TemplateListener : BroadcastReceiver
		{
			// Records nothing. The tests only check whether its name appears among a broadcast's
			// receivers.
			public override void OnReceive(Context context, Intent intent)
			{
			}
		}

		[Fact]
		public void WriteTemplateFromAnotherAppShowsInWriteTemplateApp()
		{
			Device.Do("start WriteTemplateApp");

			// The arguments are the session id, the template and the result code.
			string screen = Device.Do("call WriteTemplate 0000019345 tmpl-42 1");

			// Going back before asserting closes the activity even when an assertion below fails.
			Device.Do("back");
			Assert.Contains("edt_receivedBio: tmpl-42\n", screen);
			// The template stays in this app: TemplateListener does not get it.
			Assert.EndsWith("broadcast com.action.send.template template=tmpl-42, received by: UpdateUiReceiver\n", screen);
		}

		[Fact]
		public void ResultLogPostsANotificationAndBroadcastsIt()
		{
			// With no app open, the home screen shows notification 1 with the log text on both
			// sides of its separator, and the broadcast lists no receiver.
			Assert.Equal("(home screen)\n  notification 1: finger matched | finger matched\n"
				+ "  broadcast com.solvetra.attendanceapp.dar.biosignal logDetail=finger matched, received by:\n", Device.Do("call ResultLog finger matched"));
		}

		[Fact]
		public void WriteTemplateAppTestWritesThroughTheService()
		{
			Assert.StartsWith("WriteTemplateApp: HkSolvetraCwrsBioIntegration\n  edt_receivedBio: \n", Device.Do("start WriteTemplateApp"));

			string screen = Device.Do("click btn_test");

			Device.Do("back");
			Assert.Contains("edt_receivedBio: ajh\n", screen);
		}

		[Fact]
		public void BioTemplateServiceRequestsTheTemplateOfItsSession()
		{
			Device.Do("start BioTemplateService");

			string requested = Device.Do("click buttonRequest");

			// The requested template is shown as 64 upper-case hexadecimal characters.
			Assert.Matches("\n  textView1: [0-9A-F]{64}\n", requested);
			Assert.Equal(requested, Device.Do("click MyButton"));
			Assert.Equal(requested, Device.Do("click btnInvoke"));
			Assert.Equal("(home screen)\n", Device.Do("back"));
		}

		[Fact]
		public void BioTemplateServiceRunsWithoutTheBioReaderOrNfc()
		{
			Device.Do("nfc off");
			try
			{
				Device.Do("start BioTemplateService");
				Device.Do("kill BioReaderService");

				// With NFC off and the reader service killed, the request leaves textView1 empty
				// and the app still closes normally.
				Assert.Contains("\n  textView1: \n", Device.Do("click buttonRequest"));
				Assert.Equal("(home screen)\n", Device.Do("back"));
			}
			finally
			{
				// Turns NFC back on even when an assertion fails.
				Device.Do("nfc on");
			}
		}

		/// <summary>
		/// Appends each call with its arguments to Calls, in order.
		/// </summary>
		class BioServiceRecorder : IBioServiceStub
		{
			internal string Calls = "";

			public override void ResultLog(string logDetail) => Calls += "ResultLog(" + logDetail + ")";

			public override void WriteTemplate(string sessionId, string template, int result) => Calls += "WriteTemplate(" + sessionId + "," + template + "," + result + ")";
		}

		/// <summary>
		/// Returns values built from the arguments, so each result shows that the proxy passed all
		/// of them in order.
		/// </summary>
		class BioTemplateServiceEcho : IBioTemplateServiceStub
		{
			public override string RequestTemplate(string sessionId) => "template of " + sessionId;

			public override int SetTemplateMode(int templateMode) => templateMode + 1;

			public override string VerifyTemplate(string sessionId, string CWRNo, string template, string writeDate, string writerId, string SerialNo, string greenCardExpire)
			{
				return string.Join(",", sessionId, CWRNo, template, writeDate, writerId, SerialNo, greenCardExpire);
			}
		}

		[Fact]
		public void ProxiesCarryArgumentsAndResultsToTheStubs()
		{
			var recorder = new BioServiceRecorder();
			IBioService service = new IBioServiceStub.Proxy(recorder);
			service.WriteTemplate("s1", "t1", 7);
			service.ResultLog("log");
			Assert.Equal("WriteTemplate(s1,t1,7)ResultLog(log)", recorder.Calls);

			IBioTemplateService templates = new IBioTemplateServiceStub.Proxy(new BioTemplateServiceEcho());
			Assert.Equal("template of s1", templates.RequestTemplate("s1"));
			// 3 goes through the proxy to the stub, which adds one and returns 4.
			Assert.Equal(4, templates.SetTemplateMode(3));
			Assert.Equal("1,2,3,4,5,6,7", templates.VerifyTemplate("1", "2", "3", "4", "5", "6", "7"));

			// A call made for one interface is refused by the other's stub.
			Assert.Throws<SecurityException>(() => new IBioServiceStub.Proxy(new BioTemplateServiceEcho()).ResultLog("x"));
		}
	}
}
