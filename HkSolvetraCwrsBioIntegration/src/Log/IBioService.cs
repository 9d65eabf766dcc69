/*
 * Declares the two log-service calls; both return void, so callers learn only of completion or an
 * exception.
 */
namespace Hk.Solvetra.Cwrs.Bio.Integration.Log
{
	using System;
	
	public interface IBioService : Android.OS.IInterface, Android.Runtime.IJavaObject, System.IDisposable
	{
		void ResultLog (string logDetail);

		void WriteTemplate (string sessionId, string template, int result);
	}
}
