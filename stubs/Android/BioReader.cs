// Stand-in for the bio reader, another app on the device that serves IBioTemplateService. Its
// template is computed from the session id that it is given; the calls that no code makes are not
// served.
using System;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Hk.Solvetra.Cwrs.Bio.Integration;

namespace BioReader
{
	[Service]
	[IntentFilter(new[] { "hk.solvetra.cwrs.bio.integration.IBioTemplateService" })]
	public class BioReaderService : Service
	{
		public override IBinder OnBind(Intent intent) => new TemplateBinder();
	}

	class TemplateBinder : IBioTemplateServiceStub
	{
		public override string RequestTemplate(string sessionId)
		{
			return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(sessionId)));
		}

		public override int SetTemplateMode(int templateMode) => throw new NotSupportedException();

		public override string VerifyTemplate(string sessionId, string CWRNo, string template, string writeDate, string writerId, string SerialNo, string greenCardExpire)
		{
			throw new NotSupportedException();
		}
	}
}
