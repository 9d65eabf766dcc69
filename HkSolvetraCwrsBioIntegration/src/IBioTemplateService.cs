/*
 * Declares the three calls the template service exposes across processes; the stub maps each one
 * to its own transaction code.
 */
namespace Hk.Solvetra.Cwrs.Bio.Integration
{
	using System;
	
	public interface IBioTemplateService : Android.OS.IInterface, Android.Runtime.IJavaObject, System.IDisposable
	{
		string RequestTemplate (string sessionId);

		int SetTemplateMode (int templateMode);

		string VerifyTemplate (string sessionId, string CWRNo, string template, string writeDate, string writerId, string SerialNo, string greenCardExpire);
	}
}
