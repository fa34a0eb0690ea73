/*
 * Declares three internal string constants, each holding a dotted four-part version value.
 */
using System;

internal class FenvaRexDomainAdapter_ProcessedByFody
{
	internal const String FodyVersion = "6.7.0.0";

	internal const String AnotarNLog = "6.0.0.0";

	internal const String MethodTimer = "3.2.1.0";
}
