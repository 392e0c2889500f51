namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

	/// <summary>The BT mode's operations on the instrument.</summary>
	internal static class StaticModeOperations
	{
		/// <summary>Fetches the TxP power trace that the instrument holds for the selector string.</summary>
		public static float[] FetchTxPAnalogWaveform(InstrumentSession session, string selectorString)
			=> session.FetchTxPPowerTrace(selectorString);
	}
}
