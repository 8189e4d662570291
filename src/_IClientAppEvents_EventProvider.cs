/*
 * Connects .NET delegates to a COM object's _IClientAppEvents connection point for the
 * ValidateLicense, LicenseChanged and LicenseLost events. An add method finds the connection point
 * lazily, wraps the handler in a new sink helper, advises it and stores the helper. A remove
 * method finds the matching helper, unadvises it by its cookie, and releases the connection point
 * once no helpers remain. Every access to the shared fields happens while holding a lock on the
 * provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Threading;
using System.Runtime.Versioning;

namespace LicClientUILib
{
	[CompilerGenerated]
	internal sealed partial class _IClientAppEvents_EventProvider : _IClientAppEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly so that subscribing does not keep the event source alive.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per subscription. It is null before the first add and again after
		/// the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not yet initialized or already released; the add methods test it to decide
		/// whether to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the _IClientAppEvents interface GUID and starts an
		/// empty helper list. Callers already hold the lock.
		/// </summary>
		private void Init()
		{
			Guid guid = typeof(_IClientAppEvents).GUID;
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				// Passing lockTaken means the finally block exits the monitor only if it was
				// actually acquired.
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IClientAppEvents_SinkHelper sinkHelper = new _IClientAppEvents_SinkHelper();
				// Advise writes the cookie into the helper, and Unadvise later needs that cookie
				// to detach this exact sink.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_ValidateLicenseDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public void remove_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
					{
						_IClientAppEvents_SinkHelper sinkHelper;
						do
						{
							sinkHelper = (_IClientAppEvents_SinkHelper)m_aEventSinkHelpers[num];
							// Helpers for other events leave this delegate null, so the null check
							// skips them. Delegate Equals compares target and method, and only the
							// first match is removed.
							if (sinkHelper.m_ValidateLicenseDelegate != null && sinkHelper.m_ValidateLicenseDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(num);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count was read before RemoveAt, so a value of 1 means the list
								// is now empty. Nulling both fields lets a later add call Init
								// again. With two helpers, removing one keeps the connection
								// point.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as add_ValidateLicense but stores the handler in the
		/// LicenseChanged slot.
		/// </summary>
		public void add_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IClientAppEvents_SinkHelper sinkHelper = new _IClientAppEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_LicenseChangedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Mirrors remove_ValidateLicense, matching only helpers whose LicenseChanged delegate is
		/// set.
		/// </summary>
		public void remove_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
					{
						_IClientAppEvents_SinkHelper sinkHelper;
						do
						{
							sinkHelper = (_IClientAppEvents_SinkHelper)m_aEventSinkHelpers[num];
							if (sinkHelper.m_LicenseChangedDelegate != null && sinkHelper.m_LicenseChangedDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(num);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as add_ValidateLicense but stores the handler in the
		/// LicenseLost slot.
		/// </summary>
		public void add_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IClientAppEvents_SinkHelper sinkHelper = new _IClientAppEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_LicenseLostDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Mirrors remove_ValidateLicense, matching only helpers whose LicenseLost delegate is set.
		/// </summary>
		public void remove_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
					{
						_IClientAppEvents_SinkHelper sinkHelper;
						do
						{
							sinkHelper = (_IClientAppEvents_SinkHelper)m_aEventSinkHelpers[num];
							if (sinkHelper.m_LicenseLostDelegate != null && sinkHelper.m_LicenseLostDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(num);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		public _IClientAppEvents_EventProvider(object eventSource)
		{
			// The cast throws if eventSource does not implement IConnectionPointContainer. Passing
			// false makes a short weak reference that does not track resurrection.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)eventSource, false);
		}

		public void Dispose()
		{
			// Runs the finalization cleanup now, then suppresses the finalizer so it does not run
			// a second time.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
