// Stand-in for the instrument: a session that holds what a capture returned. Not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System.Collections.Generic;

	/// <summary>Values by selector string and attribute identifier, and TxP power traces by selector string.</summary>
	public sealed class InstrumentSession
	{
		private readonly Dictionary<(string, int), double> values = new Dictionary<(string, int), double>();
		private readonly Dictionary<string, float[]> txpPowerTraces = new Dictionary<string, float[]>();

		public void SetValue(string selectorString, int identifier, double value) => values[(selectorString, identifier)] = value;

		public double GetValue(string selectorString, int identifier) => values[(selectorString, identifier)];

		public void SetTxPPowerTrace(string selectorString, float[] power) => txpPowerTraces[selectorString] = power;

		public float[] FetchTxPPowerTrace(string selectorString) => txpPowerTraces[selectorString];
	}
}
