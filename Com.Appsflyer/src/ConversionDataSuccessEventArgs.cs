/*
 * Holds the conversion-data dictionary from a success callback and exposes it unchanged through
 * the read-only P0 property.
 */
using System;
using System.Collections.Generic;
using Java.Lang;

namespace Com.Appsflyer
{

	public class ConversionDataSuccessEventArgs : EventArgs
	{
		public ConversionDataSuccessEventArgs(IDictionary<string, Java.Lang.Object> p0)
		{
			this.p0 = (p0);
		}

		IDictionary<string, Java.Lang.Object> p0;
		public IDictionary<string, Java.Lang.Object> P0
		{
			get { return p0; }
		}
	}
}
