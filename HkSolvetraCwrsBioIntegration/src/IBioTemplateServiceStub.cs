/*
 * Implements the Binder plumbing for IBioTemplateService in both directions. A server subclasses
 * the stub, which registers itself under the descriptor. Its OnTransact unpacks each call's
 * arguments from the incoming parcel, invokes the abstract method, and writes a no-exception
 * marker plus the result into the reply. A client gets its object from AsInterface: the stub
 * itself when the binder is in the same process, otherwise a Proxy that writes the token and
 * arguments, transacts and reads back the result. Both sides must agree on transaction codes and
 * argument order.
 */
using System;
using Android.OS;

namespace Hk.Solvetra.Cwrs.Bio.Integration
{
	public abstract class IBioTemplateServiceStub : Binder, Android.OS.IInterface, Android.Runtime.IJavaObject,System.IDisposable, IBioTemplateService
	{
		/// <summary>
		/// Interface token that every Proxy call writes and that EnforceInterface checks on the
		/// receiving side; it also keys the local lookup in AsInterface, so both ends must use the
		/// identical string.
		/// </summary>
		const String descriptor = "hk.solvetra.cwrs.bio.integration.IBioTemplateService";
		/// <summary>
		/// Codes are offsets from FirstCallTransaction in declaration order (+0, +1, +2);
		/// renumbering one breaks callers built against the old values.
		/// </summary>
		internal const int TransactionRequestTemplate = Android.OS.Binder.FirstCallTransaction + 0;
		internal const int TransactionSetTemplateMode = Android.OS.Binder.FirstCallTransaction + 1;
		internal const int TransactionVerifyTemplate = Android.OS.Binder.FirstCallTransaction + 2;

		public abstract string RequestTemplate(string sessionId);

		public abstract int SetTemplateMode(int templateMode);

		public abstract string VerifyTemplate(string sessionId, string CWRNo, string template, string writeDate, string writerId, string SerialNo, string greenCardExpire);

		/// <summary>
		/// Registering under the descriptor lets QueryLocalInterface return this object when caller
		/// and service share a process, so those calls skip parceling.
		/// </summary>
		public IBioTemplateServiceStub()
		{
			this.AttachInterface(this, descriptor);
		}

		/// <summary>
		/// A null binder yields null, which the connection callbacks turn into IsBound false; a
		/// local match under the descriptor is returned directly; any other binder is wrapped in a
		/// new Proxy.
		/// </summary>
		public static IBioTemplateService AsInterface(IBinder obj)
		{
			if (obj == null)
			{
				return null;
			}

			Android.OS.IInterface localInterface = obj.QueryLocalInterface(descriptor);

			if ((localInterface != null) && (localInterface is IBioTemplateService))
			{
				return (IBioTemplateService)localInterface;
			}

			return new Proxy(obj);
		}

		public IBinder AsBinder()
		{
			return this;
		}

		/// <summary>
		/// InterfaceTransaction answers descriptor queries. Each call code first runs
		/// EnforceInterface, which rejects a parcel carrying a different token, then reads
		/// arguments in exactly the order the Proxy wrote them. Unknown codes fall through to
		/// Binder's default handling.
		/// </summary>
		protected override bool OnTransact(int code, Parcel data, Parcel reply, TransactionFlags flags)
		{
			switch (code)
			{
				case InterfaceTransaction:
				{
					reply.WriteString(descriptor);
					return true;
				}

				case TransactionRequestTemplate:
				{
					data.EnforceInterface(descriptor);

					// Get arguments from wire format
					string _arg0 = null;
					{
						_arg0 = data.ReadString();
					}

					// Call the service method
					var _result = RequestTemplate(_arg0);

					// Put the return value
					reply.WriteNoException();
					{
						reply.WriteString(_result);
					}

					// Put the argument values
					{
						data.WriteString(_arg0);
					}
					return true;
				}

				case TransactionSetTemplateMode:
				{
					data.EnforceInterface(descriptor);

					// Get arguments from wire format
					int _arg0 = 0;
					{
						_arg0 = data.ReadInt();
					}

					// Call the service method
					var _result = SetTemplateMode(_arg0);

					// Put the return value
					reply.WriteNoException();
					{
						reply.WriteInt(_result);
					}

					// Put the argument values
					{
						data.WriteInt(_arg0);
					}
					return true;
				}

				case TransactionVerifyTemplate:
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
					string _arg2 = null;
					{
						_arg2 = data.ReadString();
					}
					string _arg3 = null;
					{
						_arg3 = data.ReadString();
					}
					string _arg4 = null;
					{
						_arg4 = data.ReadString();
					}
					string _arg5 = null;
					{
						_arg5 = data.ReadString();
					}
					string _arg6 = null;
					{
						_arg6 = data.ReadString();
					}

					// Call the service method
					var _result = VerifyTemplate(_arg0, _arg1, _arg2, _arg3, _arg4, _arg5, _arg6);

					// Put the return value
					reply.WriteNoException();
					{
						reply.WriteString(_result);
					}

					// Put the argument values
					{
						data.WriteString(_arg0);
					}
					{
						data.WriteString(_arg1);
					}
					{
						data.WriteString(_arg2);
					}
					{
						data.WriteString(_arg3);
					}
					{
						data.WriteString(_arg4);
					}
					{
						data.WriteString(_arg5);
					}
					{
						data.WriteString(_arg6);
					}
					return true;
				}
			}

			return base.OnTransact(code, data, reply, flags);
		}

		public class Proxy : Java.Lang.Object, IBioTemplateService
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
				return IBioTemplateServiceStub.descriptor;
			}

			/// <summary>
			/// Both parcels come from a pool and are recycled in finally, so they go back even when
			/// Transact or ReadException throws.
			/// </summary>
			public string RequestTemplate(string sessionId)
			{
				Parcel data = Parcel.Obtain();
				Parcel reply = Parcel.Obtain();
				string result;

				try
				{
					data.WriteInterfaceToken(IBioTemplateServiceStub.descriptor);
					data.WriteString(sessionId);
					remote.Transact(IBioTemplateServiceStub.TransactionRequestTemplate, data, reply, 0);
					// ReadException rethrows any exception the service recorded; when it returns,
					// the reply holds the result written after WriteNoException.
					reply.ReadException();
					result = reply.ReadString();
				}
				finally
				{
					reply.Recycle();
					data.Recycle();
				}

				return result;
			}

			public int SetTemplateMode(int templateMode)
			{
				Parcel data = Parcel.Obtain();
				Parcel reply = Parcel.Obtain();
				int result;

				try
				{
					data.WriteInterfaceToken(IBioTemplateServiceStub.descriptor);
					data.WriteInt(templateMode);
					remote.Transact(IBioTemplateServiceStub.TransactionSetTemplateMode, data, reply, 0);
					reply.ReadException();
					result = reply.ReadInt();
				}
				finally
				{
					reply.Recycle();
					data.Recycle();
				}

				return result;
			}

			public string VerifyTemplate(string sessionId, string CWRNo, string template, string writeDate, string writerId, string SerialNo, string greenCardExpire)
			{
				Parcel data = Parcel.Obtain();
				Parcel reply = Parcel.Obtain();
				string result;

				try
				{
					data.WriteInterfaceToken(IBioTemplateServiceStub.descriptor);
					data.WriteString(sessionId);
					data.WriteString(CWRNo);
					data.WriteString(template);
					data.WriteString(writeDate);
					data.WriteString(writerId);
					data.WriteString(SerialNo);
					data.WriteString(greenCardExpire);
					remote.Transact(IBioTemplateServiceStub.TransactionVerifyTemplate, data, reply, 0);
					reply.ReadException();
					result = reply.ReadString();
				}
				finally
				{
					reply.Recycle();
					data.Recycle();
				}

				return result;
			}
		}
	}
}
