/*
 * Carries the DataManSystem passed to a disconnect callback as event data; the value is fixed by
 * the constructor and only read through P0.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		public class DisconnectedEventArgs : global::System.EventArgs
		{
			public DisconnectedEventArgs (Com.Cognex.Dataman.Sdk.DataManSystem p0)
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
