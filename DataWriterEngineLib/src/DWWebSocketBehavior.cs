/*
 * Base for websocket-sharp server endpoints that map each connected socket to an application
 * session id and dispatch incoming JSON messages to methods of the subclass. The static class
 * holds the process-wide state: per-endpoint maps from socket ID to session id, keyed by WSName,
 * and timers that close a session 30 seconds after its last socket leaves. Entering a session
 * cancels that timer, while leaving or closing a socket may start it. Outgoing helpers send to the
 * current socket, to every socket of one session, to a list of socket IDs, or to all sockets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using log4net;
using WebSocketSharp.Server;
using WebSocketSharp;

namespace DataWriterEngineLib
{
	public static class DWWebSocketBehavior
	{
		/// <summary>
		/// Outer key is an endpoint's WSName; the inner map goes from websocket-sharp socket ID to
		/// session id, and several sockets may share one session id.
		/// </summary>
		public static Dictionary<string, Dictionary<string, string>> Sessions { get { return sessions; } }

		/// <summary>
		/// Maps a session id to its pending close timer; at most one timer exists per session id,
		/// and every access locks this dictionary.
		/// </summary>
		public static Dictionary<string, System.Threading.Timer> ToBeKilled { get; } = new Dictionary<string, System.Threading.Timer>();

		private static readonly Dictionary<string, Dictionary<string, string>> sessions = new Dictionary<string, Dictionary<string, string>>();
	}

	public abstract class DWWebSocketBehavior<T> : WebSocketBehavior
    {
		public abstract string WSName { get; }

		/// <summary>
		/// WSName is read here, before the subclass constructor body runs, so its value must not
		/// depend on anything that body sets. The first instance for a WSName creates its map under
		/// the Sessions lock.
		/// </summary>
		public DWWebSocketBehavior(bool allowBroadcast = true)
		{
			this.allowBroadcast = allowBroadcast;
			lock (DWWebSocketBehavior.Sessions)
			{
				if (!DWWebSocketBehavior.Sessions.ContainsKey(WSName))
				{
					DWWebSocketBehavior.Sessions.Add(WSName, new Dictionary<string, string>());
				}
			}
		}

		public void SendToCurrentSession(string data)
		{
			try
			{
				log.Info(string.Format("Sending WS message to current session: {0}", data));
				Send(data);
			}
			catch (Exception ex)
			{
				log.Error("SendToCurrentSession error.", ex);
			}
		}

		public void SendToCurrentSession(byte[] data)
		{
			try
			{
				log.Info(string.Format("Sending WS message to current session: {0}", ByteArrayToString.ByteArrayToHexString(data)));
				Send(data);
			}
			catch (Exception ex)
			{
				log.Error("SendToCurrentSession error.", ex);
			}
		}

		public void SendToDWSession(string sessionId, string data)
		{
			// Reverse lookup collecting every socket ID attached to the given session id; when
			// none match, nothing is sent.
			string[] ids = (from s in DWWebSocketBehavior.Sessions[WSName] where s.Value == sessionId select s.Key).ToArray();
			SendToSessions(ids, data);
		}

		public void SendToDWSession(string sessionId, byte[] data)
		{
			string[] ids = (from s in DWWebSocketBehavior.Sessions[WSName] where s.Value == sessionId select s.Key).ToArray();
			SendToSessions(ids, data);
		}

		/// <summary>
		/// Empty socket IDs are skipped, and a failure on one socket is logged without stopping
		/// delivery to the rest.
		/// </summary>
		public void SendToSessions(string[] sessions, string data)
		{
			log.Info(string.Format("Sending WS message to a list of sessions: {0}", data));
			foreach (string sessionId in sessions)
			{
				if (!string.IsNullOrEmpty(sessionId))
				{
					try
					{
						log.Info(string.Format("Session: {0}", sessionId));
						Sessions.SendTo(data, sessionId);
					}
					catch (Exception ex)
					{
						log.Error(string.Format("SendToSessions error (session {0}).", sessionId), ex);
					}
				}
			}
		}

		public void SendToSessions(string[] sessions, byte[] data)
		{
			log.Info(string.Format("Sending WS binary message to a list of sessions: {0}", ByteArrayToString.ByteArrayToHexString(data)));
			foreach (string sessionId in sessions)
			{
				if (!string.IsNullOrEmpty(sessionId))
				{
					try
					{
						log.Info(string.Format("Session: {0}", sessionId));
						Sessions.SendTo(data, sessionId);
					}
					catch (Exception ex)
					{
						log.Error(string.Format("SendToSessions error (session {0}).", sessionId), ex);
					}
				}
			}
		}

		/// <summary>
		/// When broadcast is disabled for this endpoint, the message is only logged, not sent.
		/// </summary>
		public virtual void SendBroadcast(string data)
		{
			if (allowBroadcast)
			{
				try
				{
					log.Info(string.Format("Sending WS broadcast message: {0}", data));
					Sessions.Broadcast(data);
				}
				catch (Exception ex)
				{
					log.Error("SendBroadcast error.", ex);
				}
			}
			else
			{
				log.Info(string.Format("WS broadcast message skipped as broadcast is disabled for this endpoint: {0}", data));
			}
		}

		public void SendBroadcast(byte[] data)
		{
			if (allowBroadcast)
			{
				try
				{
					log.Info(string.Format("Sending WS broadcast binary message: {0}", ByteArrayToString.ByteArrayToHexString(data)));
					Sessions.Broadcast(data);
				}
				catch (Exception ex)
				{
					log.Error("SendBroadcast error.", ex);
				}
			}
			else
			{
				log.Info(string.Format("WS broadcast message skipped as broadcast is disabled for this endpoint: {0}", data));
			}
		}

		/// <summary>
		/// Closes every socket attached to the session, by default with the ServerError close code.
		/// </summary>
		public void CloseWSOfDWSession(string sessionId, ushort code = (ushort)CloseStatusCode.ServerError, string reason = "Communication error.")
		{
			var ws_ids = DWWebSocketBehavior.Sessions[WSName].Where(s => s.Value == sessionId).Select(s => s.Key).ToArray();
			foreach (string id in ws_ids)
			{
				if (!string.IsNullOrEmpty(id))
				{
					Sessions.CloseSession(id, code, reason);
				}
			}
		}

		/// <summary>
		/// DoIt looks up the named method on this instance and invokes it only if it belongs to
		/// contract T.
		/// </summary>
		protected void ManageMessage(string msgstr)
		{
			log.Info(string.Format("Received WS message: {0}", msgstr));
			var msg = DWWebSocketMessage.DeserializeMessage(msgstr);
			if (msg != null)
			{
				msg.DoIt<T>(this);
			}
			else
			{
				new Exception(string.Format("Cannot parse the message: {0}", msgstr));
			}
		}

		protected abstract void OnCloseSession(string sessionId);
		protected abstract void OnCheckSession(string sessionId);

		/// <summary>
		/// Any failure while handling a message closes this socket, with the exception text as the
		/// reason, and passes the session id still mapped to it (empty if none) to OnCloseSession.
		/// </summary>
		protected override void OnMessage(MessageEventArgs e)
		{
			try
			{
				ManageMessage(e.Data);
			}
			catch (Exception ex)
			{
				log.Error("OnMessage error.", ex);
				if (!string.IsNullOrEmpty(ID))
				{
					Sessions.CloseSession(this.ID, (ushort)CloseStatusCode.ServerError, ex.Message);
				}

				OnCloseSession(GetCurrentDWSessionID());
			}
		}

		protected override void OnOpen()
		{
			base.OnOpen();
		}

		protected override void OnError(WebSocketSharp.ErrorEventArgs e)
		{
			log.Error(string.Format("WebSocket error: {0}", e.Message), e.Exception);
			base.OnError(e);
		}

		/// <summary>
		/// Leaving with checkToKill starts the delayed close when this was the session's last
		/// socket.
		/// </summary>
		protected override void OnClose(CloseEventArgs e)
		{
			LeaveSessionContext(checkToKill: true);
			base.OnClose(e);
		}

		/// <summary>
		/// Detaches from any previous session first, then validates the new one through
		/// OnCheckSession. An UnauthorizedAccessException from that check yields false; true means
		/// the socket is now mapped.
		/// </summary>
		protected virtual bool EnterSessionContext(string sessionId)
		{
			var ret = false;

			LeaveSessionContext(true);

			try
			{
				if (!string.IsNullOrEmpty(sessionId) && !string.IsNullOrEmpty(this.ID))
				{
					OnCheckSession(sessionId);
					lock (DWWebSocketBehavior.Sessions[WSName])
					{
						// Locks are taken endpoint map first, then ToBeKilled, the same order
						// LeaveSessionContext uses.
						lock (DWWebSocketBehavior.ToBeKilled)
						{
							// A reattach within the grace period disposes the pending timer, so
							// the session is not closed.
							if (DWWebSocketBehavior.ToBeKilled.ContainsKey(sessionId))
							{
								DWWebSocketBehavior.ToBeKilled[sessionId].Dispose();
								DWWebSocketBehavior.ToBeKilled.Remove(sessionId);
							}
						}

						if (!DWWebSocketBehavior.Sessions[WSName].ContainsKey(this.ID))
						{
							DWWebSocketBehavior.Sessions[WSName].Add(this.ID, sessionId);
						}

						ret = true;
					}
				}
			}
			catch (UnauthorizedAccessException) { ret = false; }

			return ret;
		}

		protected virtual void LeaveSessionContext(bool checkToKill = true)
		{
			lock (DWWebSocketBehavior.Sessions[WSName])
			{
				if (!string.IsNullOrEmpty(this.ID) &&
					DWWebSocketBehavior.Sessions[WSName].ContainsKey(this.ID))
				{
					var sessionId = DWWebSocketBehavior.Sessions[WSName][this.ID];
					DWWebSocketBehavior.Sessions[WSName].Remove(this.ID);
					// The close is scheduled only when no other socket on this endpoint still maps
					// to the same session id.
					if (checkToKill && DWWebSocketBehavior.Sessions[WSName].All(s => s.Value != sessionId))
					{
						lock (DWWebSocketBehavior.ToBeKilled)
						{
							if (!DWWebSocketBehavior.ToBeKilled.ContainsKey(sessionId))
							{
                                // Fires once after 30 000 ms (a period of -1 disables repeats). It
                                // calls OnCloseSession, then disposes its own timer and removes
                                // the entry.
                                var timer = new System.Threading.Timer((e) =>
                                {
                                    lock (DWWebSocketBehavior.ToBeKilled)
                                    {
                                        this.OnCloseSession(sessionId);
                                        if (DWWebSocketBehavior.ToBeKilled.ContainsKey(sessionId))
                                        {
                                            DWWebSocketBehavior.ToBeKilled[sessionId].Dispose();
                                            DWWebSocketBehavior.ToBeKilled.Remove(sessionId);
                                        }
                                    }
                                }, null, 30 * 1000, -1);
								DWWebSocketBehavior.ToBeKilled.Add(sessionId, timer);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the session id this socket is attached to, or an empty string when it is not
		/// attached.
		/// </summary>
		protected string GetCurrentDWSessionID()
		{
			var ret = string.Empty;
			lock (DWWebSocketBehavior.Sessions[WSName])
			{
				if (!string.IsNullOrEmpty(this.ID) &&
					DWWebSocketBehavior.Sessions[WSName].ContainsKey(this.ID))
				{
					ret = DWWebSocketBehavior.Sessions[WSName][this.ID];
				}
			}
			return ret;
		}

		public void AttachToSession(string sessionId)
		{
			EnterSessionContext(sessionId);
		}

		/// <summary>
		/// Same as AttachToSession, but reports the outcome to the caller through the callback
		/// interface.
		/// </summary>
		public void AttachToSessionAsync(IWS_Client callbacks, string sessionId)
		{
			var ret = EnterSessionContext(sessionId);
			callbacks.AttachToSessionCompleted(ret);
		}

		public void DetachFromSession()
		{
			LeaveSessionContext(checkToKill: true);
		}

		/// <summary>
		/// The static field exists once per closed generic type, so each T gets its own logger.
		/// </summary>
		protected static readonly ILog log = LogManager.GetLogger(typeof(DWWebSocketBehavior<T>));

		private readonly bool allowBroadcast;
	}
}
