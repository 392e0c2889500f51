namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	/// <summary>
	/// The tags of the BT mode's attributes. The measurement files also cast numbers that no member
	/// has to this type: each is a tag of its own.
	/// </summary>
	public enum AttributeTag
	{
		PacketType = 1,
		DirectionFindingMode = 2,
		AveragePowerMeanMaximumForTxP = 99,
		AveragePowerMaximumMaximumForTxP = 100,
		AveragePowerMinimumMaximumForTxP = 101,
		PeakPowerMaximumMaximumForTxP = 102,
		PeakToAveragePowerRatioMaximumMaximumForTxP = 103,
		EdrGfskAveragePowerMeanMaximumForTxP = 104,
		EdrDpskAveragePowerMeanMaximumForTxP = 105,
		EdrDpskGfskAveragePowerRatioMeanMaximumForTxP = 106,
		LeCteReferencePeriodAveragePowerMeanMaximumForTxP = 107,
		LeCteReferencePeakAbsolutePowerDeviationMaximumForTxP = 108,
		NumberOfPacketsToAnalyzeForTxP = 117,
		EdrEnabledForTxP = 118,
		AllTracesEnabledForTxP = 119,
		AveragingCountForTxP = 120,
		AveragingEnabledForTxP = 121,
		SyncFromPacketTypeEnabledForTxP = 122,
		MeasurementEnabledForTxP = 123,
	}
}
