/*
 * Event data for a missed heartbeat response, holding the DataManSystem given to the callback; it
 * is set once in the constructor and exposed read-only as P0.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		public class HeartbeatResponseMissedEventArgs : global::System.EventArgs
		{
			public HeartbeatResponseMissedEventArgs (Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				this.p0 = p0;
			}

			Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}
		}
	}
}
