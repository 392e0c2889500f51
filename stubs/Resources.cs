// Stand-in for the host framework's text resources: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
	public static class Strings
	{
		public const string TransmitPower = "Transmit Power";
		public const string TXP = "TXP";
		public const string TraceLabel = "Power";
	}

	public static class ConfigurationLexicon
	{
		public const string TXPTrace = "TXPTrace";
	}
}
