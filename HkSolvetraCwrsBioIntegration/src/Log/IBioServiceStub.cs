/*
 * Provides the Binder stub and Proxy for IBioService. The stub registers under its descriptor and
 * dispatches incoming transactions by code. The Proxy parcels the token and arguments and waits
 * for the reply. Both methods return nothing, so the reply carries only the no-exception marker,
 * which the proxy still reads so that service-side failures reach the caller.
 */
using System;
using Android.OS;

namespace Hk.Solvetra.Cwrs.Bio.Integration.Log
{
	public abstract class IBioServiceStub : Binder, Android.OS.IInterface, Android.Runtime.IJavaObject, System.IDisposable, IBioService
	{
		const String descriptor = "hk.solvetra.cwrs.bio.integration.log.IBioService";
		/// <summary>
		/// These codes share numeric values with the template stub's first two codes; only the
		/// descriptor check tells the two interfaces apart.
		/// </summary>
		internal const int TransactionResultLog = Android.OS.Binder.FirstCallTransaction + 0;
		internal const int TransactionWriteTemplate = Android.OS.Binder.FirstCallTransaction + 1;

		public abstract void ResultLog(string logDetail);

		public abstract void WriteTemplate(string sessionId, string template, int result);

		public IBioServiceStub()
		{
			this.AttachInterface(this, descriptor);
		}

		/// <summary>
		/// Returns null for a null binder, the in-process stub when one is registered under the
		/// descriptor, or a Proxy otherwise.
		/// </summary>
		public static IBioService AsInterface(IBinder obj)
		{
			if (obj == null)
			{
				return null;
			}

			Android.OS.IInterface localInterface = obj.QueryLocalInterface(descriptor);

			if ((localInterface != null) && (localInterface is IBioService))
			{
				return (IBioService)localInterface;
			}

			return new Proxy(obj);
		}

		public IBinder AsBinder()
		{
			return this;
		}

		protected override bool OnTransact(int code, Parcel data, Parcel reply, TransactionFlags flags)
		{
			switch (code)
			{
				case TransactionResultLog:
				{
					data.EnforceInterface(descriptor);

					// Get arguments from wire format
					string _arg0 = null;
					{
						_arg0 = data.ReadString();
					}

					// Call the service method
					ResultLog(_arg0);

					reply.WriteNoException();

					// Put the argument values
					{
						data.WriteString(_arg0);
					}
					return true;
				}

				case TransactionWriteTemplate:
				{
					data.EnforceInterface(descriptor);

					// Get arguments from wire format
					string _arg0 = null;
					{
						_arg0 = data.ReadString();
					}
					string _arg1 = null;
					{
						_arg1 = data.ReadString();
					}
					// The int is read last because Proxy.WriteTemplate writes it after the two
					// strings; order, not names, pairs values with parameters.
					int _arg2 = 0;
					{
						_arg2 = data.ReadInt();
					}

					// Call the service method
					WriteTemplate(_arg0, _arg1, _arg2);

					// Writes the marker that the proxy's ReadException consumes; a void call has
					// nothing to write after it.
					reply.WriteNoException();

					// Put the argument values
					{
						data.WriteString(_arg0);
					}
					{
						data.WriteString(_arg1);
					}
					{
						data.WriteInt(_arg2);
					}
					return true;
				}

				case InterfaceTransaction:
				{
					reply.WriteString(descriptor);
					return true;
				}
			}

			return base.OnTransact(code, data, reply, flags);
		}

		public class Proxy : Java.Lang.Object, IBioService
		{
			IBinder remote;

			public Proxy(IBinder remote)
			{
				this.remote = remote;
			}

			public IBinder AsBinder()
			{
				return remote;
			}

			public string GetInterfaceDescriptor()
			{
				return IBioServiceStub.descriptor;
			}

			/// <summary>
			/// Flags 0 make this a blocking call rather than one-way; a failure inside the service
			/// is rethrown here by ReadException.
			/// </summary>
			public void ResultLog(string logDetail)
			{
				Parcel data = Parcel.Obtain();
				Parcel reply = Parcel.Obtain();

				try
				{
					data.WriteInterfaceToken(IBioServiceStub.descriptor);
					data.WriteString(logDetail);
					remote.Transact(IBioServiceStub.TransactionResultLog, data, reply, 0);
					reply.ReadException();
				}
				finally
				{
					reply.Recycle();
					data.Recycle();
				}
			}

			public void WriteTemplate(string sessionId, string template, int result)
			{
				Parcel data = Parcel.Obtain();
				Parcel reply = Parcel.Obtain();

				try
				{
					data.WriteInterfaceToken(IBioServiceStub.descriptor);
					data.WriteString(sessionId);
					data.WriteString(template);
					data.WriteInt(result);
					remote.Transact(IBioServiceStub.TransactionWriteTemplate, data, reply, 0);
					reply.ReadException();
				}
				finally
				{
					reply.Recycle();
					data.Recycle();
				}
			}
		}
	}
}
