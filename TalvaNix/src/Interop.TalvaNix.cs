/*
 * Exposes COM connection-point callbacks as .NET events. Each provider wraps an object that must
 * implement IConnectionPointContainer, and looks up one connection point by a fixed interface id
 * only when the first handler is added. Every added handler gets its own new sink helper, advised
 * separately with its own cookie, and a provider keeps the helpers for all its events in one
 * shared list. Removing a handler finds its helper by delegate equality and unadvises it. Once
 * that shared list is empty, the provider releases the connection point, so a later add looks it
 * up again. All add and remove accessors lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Reflection;
using System.Threading;
namespace TalvaNix
{
	internal sealed partial class _IatMessaging2Events_EventProvider : _IatMessaging2Events_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor and read only by Init, so no COM call happens until a handler is
		/// first added.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per handler still advised, for any event of this provider. It is
		/// null before the first add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected. An add that sees null runs Init, and the remove that empties
		/// the helper list sets it back to null after releasing it.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Called only from add accessors while the provider lock is held, so two first adds on
		/// different threads cannot both run it.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			// The Guid(byte[]) constructor needs exactly 16 bytes. This fixed id picks which
			// outgoing interface is asked of the container.
			Guid iid = new Guid(new byte[] { 67, 73, 164, 197, 239, 245, 212, 17, 180, 1, 0, 16, 90, 72, 65, 156 });
			// The ComTypes declaration turns a failing HRESULT into an exception. Neither field is
			// then assigned, and the add that called Init fails with both still null.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public event _IatMessaging2Events_OnMessageStatusEventHandler OnMessageStatus
		{
			add
			{
				// The lock object is the provider itself and every accessor uses it, so adds and
				// removes of different events also run one at a time.
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					// A fresh helper is made on every add, even for a delegate already added.
					// Adding the same handler twice advises twice and takes two removes.
					_IatMessaging2Events_SinkHelper ssh = new _IatMessaging2Events_SinkHelper();
					int dwCookie;
					// Unadvise needs the cookie returned here, so it is stored on the helper
					// before the helper joins the list.
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					// The helper is new, so its field is null and Delegate.Combine(null, value)
					// returns value. The field holds exactly this handler, which is what remove
					// later compares against.
					ssh.m_OnMessageStatusDelegate = (_IatMessaging2Events_OnMessageStatusEventHandler)Delegate.Combine(ssh.m_OnMessageStatusDelegate, value);
					// The helper is listed only after Advise succeeded, so an exception from
					// Advise leaves the list unchanged.
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// Null when nothing was ever added or the last helper was already removed; the
					// remove then does nothing.
					if (this.m_aEventSinkHelpers != null)
					{
						// count is read before RemoveAt and never updated. That works only because
						// the loop breaks right after a removal.
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatMessaging2Events_SinkHelper ssh = (_IatMessaging2Events_SinkHelper)this.m_aEventSinkHelpers[i];
							// Helpers made for other events leave this field null and are skipped.
							// Delegate Equals compares target and method, so removing a handler
							// never added matches nothing and changes nothing.
							if (ssh.m_OnMessageStatusDelegate != null && ssh.m_OnMessageStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// count is the size before removal, so count <= 1 means the shared
								// list is now empty. Example: with one OnMessageStatus and one
								// OnAcknowledge handler, removing the first sees count 2 and keeps
								// the connection; removing the second sees count 1 and tears it
								// down.
								if (count <= 1)
								{
									// Releasing the connection point and nulling both fields
									// returns the provider to its starting state, so the next add
									// runs Init again.
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								// Stops at the first match, so one call removes at most one
								// helper.
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		public event _IatMessaging2Events_OnAcknowledgeEventHandler OnAcknowledge
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					// Has the same shape as the OnMessageStatus add: a separate helper and cookie,
					// with only the OnAcknowledge field set.
					_IatMessaging2Events_SinkHelper ssh = new _IatMessaging2Events_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnAcknowledgeDelegate = (_IatMessaging2Events_OnAcknowledgeEventHandler)Delegate.Combine(ssh.m_OnAcknowledgeDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatMessaging2Events_SinkHelper ssh = (_IatMessaging2Events_SinkHelper)this.m_aEventSinkHelpers[i];
							// Matches only helpers created by OnAcknowledge adds, although the
							// list also holds OnMessageStatus and OnConnectionStatus helpers.
							if (ssh.m_OnAcknowledgeDelegate != null && ssh.m_OnAcknowledgeDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// The test is on the whole shared list. An OnAcknowledge remove
								// releases the connection point only when no handler of any of the
								// three events is left.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		public event _IatMessaging2Events_OnConnectionStatusEventHandler OnConnectionStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatMessaging2Events_SinkHelper ssh = new _IatMessaging2Events_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					// This helper carries only the OnConnectionStatus delegate; its other delegate
					// fields stay null.
					ssh.m_OnConnectionStatusDelegate = (_IatMessaging2Events_OnConnectionStatusEventHandler)Delegate.Combine(ssh.m_OnConnectionStatusDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatMessaging2Events_SinkHelper ssh = (_IatMessaging2Events_SinkHelper)this.m_aEventSinkHelpers[i];
							if (ssh.m_OnConnectionStatusDelegate != null && ssh.m_OnConnectionStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException when container does not implement
		/// IConnectionPointContainer. Nothing else happens until the first add.
		/// </summary>
		public _IatMessaging2Events_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Looks up Finalize on object but invokes it on this instance, so virtual dispatch reaches
		/// any override the instance has. It then suppresses finalization so the finalizer is not
		/// run a second time by the GC.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IatPagingSubscriptionEvents_EventProvider : _IatPagingSubscriptionEvents_Event, IDisposable
	{
		/// <summary>
		/// Plays the same role as in the other providers: read only by Init.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			IConnectionPoint tmp = null;
			// Each provider class uses its own 16-byte id, so this connection point is separate
			// from those of the other providers even on the same container.
			Guid iid = new Guid(new byte[] { 5, 164, 230, 182, 65, 15, 190, 64, 145, 221, 255, 48, 114, 138, 95, 171 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public event _IatPagingSubscriptionEvents_OnConnectionStatusEventHandler OnConnectionStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					// A remove that emptied the list nulled the connection point, so this check
					// also reconnects after a full unsubscribe.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatPagingSubscriptionEvents_SinkHelper ssh = new _IatPagingSubscriptionEvents_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnConnectionStatusDelegate = (_IatPagingSubscriptionEvents_OnConnectionStatusEventHandler)Delegate.Combine(ssh.m_OnConnectionStatusDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatPagingSubscriptionEvents_SinkHelper ssh = (_IatPagingSubscriptionEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only helpers from OnConnectionStatus adds have this field set;
							// OnPaging helpers are skipped.
							if (ssh.m_OnConnectionStatusDelegate != null && ssh.m_OnConnectionStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// Removing the last OnConnectionStatus handler keeps the
								// connection while any OnPaging helper is still listed.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		public event _IatPagingSubscriptionEvents_OnPagingEventHandler OnPaging
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatPagingSubscriptionEvents_SinkHelper ssh = new _IatPagingSubscriptionEvents_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnPagingDelegate = (_IatPagingSubscriptionEvents_OnPagingEventHandler)Delegate.Combine(ssh.m_OnPagingDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatPagingSubscriptionEvents_SinkHelper ssh = (_IatPagingSubscriptionEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (ssh.m_OnPagingDelegate != null && ssh.m_OnPagingDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// The same shared-count rule applies: the last OnPaging removal
								// tears down only if no OnConnectionStatus helper remains.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// Only stores the container; the connection point lookup waits for the first add.
		/// </summary>
		public _IatPagingSubscriptionEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Follows the same Finalize-by-reflection pattern as the other providers, then suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IatMobileData2Events_EventProvider : _IatMobileData2Events_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid iid = new Guid(new byte[] { 71, 73, 164, 197, 239, 245, 212, 17, 180, 1, 0, 16, 90, 72, 65, 156 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public event _IatMobileData2Events_OnMobileDataEventHandler OnMobileData
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					// The first OnMobileData or OnConnectionStatus add, whichever comes first,
					// triggers the lookup for both.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatMobileData2Events_SinkHelper ssh = new _IatMobileData2Events_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnMobileDataDelegate = (_IatMobileData2Events_OnMobileDataEventHandler)Delegate.Combine(ssh.m_OnMobileDataDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatMobileData2Events_SinkHelper ssh = (_IatMobileData2Events_SinkHelper)this.m_aEventSinkHelpers[i];
							// Skips helpers whose OnMobileData field is null, which covers every
							// helper made by an OnConnectionStatus add.
							if (ssh.m_OnMobileDataDelegate != null && ssh.m_OnMobileDataDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// The connection point stays alive while any helper of either
								// event remains in the shared list.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		public event _IatMobileData2Events_OnConnectionStatusEventHandler OnConnectionStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatMobileData2Events_SinkHelper ssh = new _IatMobileData2Events_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnConnectionStatusDelegate = (_IatMobileData2Events_OnConnectionStatusEventHandler)Delegate.Combine(ssh.m_OnConnectionStatusDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatMobileData2Events_SinkHelper ssh = (_IatMobileData2Events_SinkHelper)this.m_aEventSinkHelpers[i];
							if (ssh.m_OnConnectionStatusDelegate != null && ssh.m_OnConnectionStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// An invalid container fails here at construction rather than at the first add.
		/// </summary>
		public _IatMobileData2Events_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IatAvailabilityEvents_EventProvider : _IatAvailabilityEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			IConnectionPoint tmp = null;
			// This id is used only for this provider's FindConnectionPoint call.
			Guid iid = new Guid(new byte[] { 65, 11, 30, 103, 25, 193, 146, 66, 154, 20, 59, 104, 137, 152, 34, 231 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public event _IatAvailabilityEvents_OnConnectionStatusEventHandler OnConnectionStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatAvailabilityEvents_SinkHelper ssh = new _IatAvailabilityEvents_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					ssh.m_OnConnectionStatusDelegate = (_IatAvailabilityEvents_OnConnectionStatusEventHandler)Delegate.Combine(ssh.m_OnConnectionStatusDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatAvailabilityEvents_SinkHelper ssh = (_IatAvailabilityEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Two different handlers for the same method and target compare equal,
							// so either one removes the first helper found.
							if (ssh.m_OnConnectionStatusDelegate != null && ssh.m_OnConnectionStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		public event _IatAvailabilityEvents_OnAvailabilityEventHandler OnAvailability
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatAvailabilityEvents_SinkHelper ssh = new _IatAvailabilityEvents_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					// The helper keeps only this handler. The list entry and the cookie are what
					// tie it to the connection point.
					ssh.m_OnAvailabilityDelegate = (_IatAvailabilityEvents_OnAvailabilityEventHandler)Delegate.Combine(ssh.m_OnAvailabilityDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatAvailabilityEvents_SinkHelper ssh = (_IatAvailabilityEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// The helper search runs in list order, so with duplicates the
							// earliest-added matching helper is unadvised first.
							if (ssh.m_OnAvailabilityDelegate != null && ssh.m_OnAvailabilityDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The lookup in Init happens later, under the lock, on first add.
		/// </summary>
		public _IatAvailabilityEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IatSystemStatusEvents_EventProvider : _IatSystemStatusEvents_Event, IDisposable
	{
		/// <summary>
		/// Read only by Init, after the constructor cast has checked the interface.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			IConnectionPoint tmp = null;
			// Uses this provider's own 16-byte id.
			Guid iid = new Guid(new byte[] { 7, 214, 217, 65, 64, 203, 237, 74, 133, 12, 148, 205, 144, 95, 96, 38 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
			this.m_ConnectionPoint = tmp;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public event _IatSystemStatusEvents_OnSystemStatusEventHandler OnSystemStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IatSystemStatusEvents_SinkHelper ssh = new _IatSystemStatusEvents_SinkHelper();
					int dwCookie;
					this.m_ConnectionPoint.Advise(ssh, out dwCookie);
					ssh.m_dwCookie = dwCookie;
					// This is the only event here, so every helper in the list carries an
					// OnSystemStatus delegate.
					ssh.m_OnSystemStatusDelegate = (_IatSystemStatusEvents_OnSystemStatusEventHandler)Delegate.Combine(ssh.m_OnSystemStatusDelegate, value);
					this.m_aEventSinkHelpers.Add(ssh);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IatSystemStatusEvents_SinkHelper ssh = (_IatSystemStatusEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (ssh.m_OnSystemStatusDelegate != null && ssh.m_OnSystemStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(ssh.m_dwCookie);
								// With a single event, count <= 1 simply means the last
								// OnSystemStatus handler is being removed.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// Stores the container without calling it.
		/// </summary>
		public _IatSystemStatusEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Runs Finalize by reflection on this instance, then tells the GC not to finalize it
		/// again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

}
