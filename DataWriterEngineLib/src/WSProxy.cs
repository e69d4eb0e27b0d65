/*
 * Client side of the websocket protocol: a remoting transparent proxy implementing interface T
 * turns every call into a JSON message sent over a websocket-sharp client, without waiting for a
 * reply. Messages from the server are dispatched to the callbacks object through contract C.
 * Connection events and errors go to the optional station view. Callers get the proxy from Create,
 * then call Connect before any method; the static helpers convert loosely typed object arrays to
 * typed arrays.
 */
using System;
using System.Reflection;
using CommonLib;
using log4net;
using WebSocketSharp;

namespace DataWriterEngineLib
{
	public class WSProxy<T, C> : System.Runtime.Remoting.Proxies.RealProxy where T : IWSEncoding
	{
		protected static readonly ILog log = LogManager.GetLogger(typeof(WSProxy<T, C>));

		/// <summary>
		/// The other constructor leaves view null, and every view notification is then skipped.
		/// </summary>
		public WSProxy(string uri, C callbacks, IStationView view, WebSocketSharp.Net.ClientSslConfiguration sslConfig) : base(typeof(T))
		{
			this.view = view;
			InitProxy(uri, callbacks, sslConfig);
		}

		public WSProxy(string uri, C callbacks, WebSocketSharp.Net.ClientSslConfiguration sslConfig) : base(typeof(T))
		{
			InitProxy(uri, callbacks, sslConfig);
		}

		/// <summary>
		/// Only builds and wires the client; no connection is made until Connect.
		/// </summary>
		protected void InitProxy(string uri, C callbacks, WebSocketSharp.Net.ClientSslConfiguration sslConfig = null)
		{
			client = new WebSocket(uri);
			if (sslConfig != null)
			{
				// This websocket-sharp build only hands out its own SSL settings, so they are copied in.
				var ssl = client.SslConfiguration;
				ssl.TargetHost = sslConfig.TargetHost;
				ssl.ClientCertificates = sslConfig.ClientCertificates;
				ssl.EnabledSslProtocols = sslConfig.EnabledSslProtocols;
				ssl.CheckCertificateRevocation = sslConfig.CheckCertificateRevocation;
				ssl.ClientCertificateSelectionCallback = sslConfig.ClientCertificateSelectionCallback;
				ssl.ServerCertificateValidationCallback = sslConfig.ServerCertificateValidationCallback;
			}
			client.OnMessage += client_OnMessage;
			client.OnOpen += client_OnOpen;
			client.OnError += client_OnError;
			client.OnClose += client_OnClose;
			this.callbacks = callbacks;
		}

		/// <summary>
		/// Throws when the socket is not alive after Connect returns.
		/// </summary>
		public void Connect()
		{
			client.Connect();
			if (!client.IsAlive)
			{
				throw new Exception("Impossible to connect to the server.");
			}
		}

		public void Disconnect()
		{
			if (client.IsAlive)
			{
				client.Close();
			}
		}

		private void client_OnClose(object sender, CloseEventArgs e)
		{
			log.Info(string.Format("WebSocket connection closed: {0}", e.Reason));
			if (this.view != null) { this.view.NotifyConnectionClosed(typeof(T)); }
		}

		private void client_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
		{
			log.Error(e.Message, e.Exception);
			if (this.view != null) { this.view.DisplayError(e.Message); }
		}

		private void client_OnOpen(object sender, EventArgs e)
		{
			log.Info("WebSocket connection opened");
		}

		/// <summary>
		/// Exceptions from a callback come wrapped in TargetInvocationException and are unwrapped
		/// so the view shows the real message. A NullReferenceException also gets its stack trace
		/// appended.
		/// </summary>
		private void client_OnMessage(object sender, MessageEventArgs e)
		{
			try
			{
				log.Info(string.Format("Received WS message: {0}", e.Data));
				var msg = DWWebSocketMessage.DeserializeMessage(e.Data);
				if (msg != null)
				{
					msg.DoIt<C>(callbacks);
				}
				else
				{
					throw new Exception(string.Format("Unknown message: {0}", e.Data));
				}
			}
			catch(Exception ex)
			{
				if (ex is TargetInvocationException && ex.InnerException != null)
				{
					ex = ex.InnerException;
				}
				log.Error("OnMessage error.", ex);
				if (this.view != null)
				{
					var m = ex.Message;
					if (ex is NullReferenceException)
					{ m += Environment.NewLine + ex.StackTrace; }
					this.view.DisplayError(m);
				}
			}
		}

		public static T Create(string uri, C callbacks, IStationView view, WebSocketSharp.Net.ClientSslConfiguration sslConfig)
		{
			// The returned T is the transparent proxy, so every interface call lands in Invoke.
			return (T)new WSProxy<T, C>(uri, callbacks, view, sslConfig).GetTransparentProxy();
		}
		
		public static T Create(string uri, C callbacks, WebSocketSharp.Net.ClientSslConfiguration sslConfig)
		{
			return (T)new WSProxy<T, C>(uri, callbacks, sslConfig).GetTransparentProxy();
		}

		/// <summary>
		/// Each call is sent as a message and completes at once with no return value; any answer
		/// from the server arrives later as a callback message.
		/// </summary>
		public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
		{
			System.Runtime.Remoting.Messaging.IMethodCallMessage msgCall = msg as System.Runtime.Remoting.Messaging.IMethodCallMessage;
			MethodInfo method = msgCall.MethodBase as MethodInfo;

			try
			{
				var m = new DWWebSocketMessage {
					Method = method.Name
				};
				m.setParameters(msgCall.Args);
				var json = DWWebSocketMessage.SerializeMessage(m);
				log.Info(string.Format("Sending WS message: {0}", json));
				client.Send(json);

				return new System.Runtime.Remoting.Messaging.ReturnMessage(null, null, 0, msgCall.LogicalCallContext, msgCall);
			}
			catch (Exception ex)
			{
				// Send errors go back in the return message, so the caller sees them thrown from
				// the interface call.
				if (ex is TargetInvocationException && ex.InnerException != null)
				{
					return new System.Runtime.Remoting.Messaging.ReturnMessage(ex.InnerException, msgCall);
				}
				else
				{
					return new System.Runtime.Remoting.Messaging.ReturnMessage(ex, msgCall);
				}
			}
		}

		private C callbacks;
		private WebSocket client;
		private readonly IStationView view;
	}

	/// <summary>
	/// Converters for JSON-decoded object arrays; each returns null for a null array.
	/// </summary>
	public static class WSProxy
	{
		public static byte[] ObjectArrayToByteArray(object[] array)
		{
			if (array == null) { return null; }
			var bytes = new byte[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				// Convert.ToByte throws OverflowException for values outside 0 to 255, e.g. 256.
				bytes[i] = Convert.ToByte(array[i]);
			}

			return bytes;
		}

		public static Int64[] ObjectArrayToInt64Array(object[] array)
		{
			if (array == null) { return null; }
			var ret = new Int64[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				ret[i] = Convert.ToInt64(array[i]);
			}

			return ret;
		}
		public static string[] ObjectArrayToStringArray(object[] array)
		{
			if (array == null) { return null; }
			var ret = new string[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				ret[i] = array[i].ToString();
			}

			return ret;
		}
	}
}
