/*
 * Event data for an image-arrival callback, holding the DataManSystem, an int and a Bitmap exactly
 * as received. The values are set once in the constructor and exposed read-only as P0, P1 and P2.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		public class ImageArrivedEventArgs : global::System.EventArgs
		{
			public ImageArrivedEventArgs (Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}

			global::Android.Graphics.Bitmap p2;
			public global::Android.Graphics.Bitmap P2 {
				get { return p2; }
			}
		}
	}
}
