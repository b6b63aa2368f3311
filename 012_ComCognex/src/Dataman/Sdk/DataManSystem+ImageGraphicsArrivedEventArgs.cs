/*
 * Event data for an image-graphics callback, holding the DataManSystem, an int and a string
 * unchanged. The values are fixed at construction and read through P0, P1 and P2.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		public class ImageGraphicsArrivedEventArgs : global::System.EventArgs
		{
			public ImageGraphicsArrivedEventArgs (Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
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

			string p2;
			public string P2 {
				get { return p2; }
			}
		}
	}
}
