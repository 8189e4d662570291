using System.Runtime.InteropServices;
using System.Threading;

namespace LicClientUILib
{
	internal sealed partial class _IClientAppEvents_EventProvider
	{
		/// <summary>
		/// Called by Dispose: unadvises every sink and releases the connection point, if one is held.
		/// </summary>
		private void Finalize()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint != null)
				{
					foreach (_IClientAppEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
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
	}
}
