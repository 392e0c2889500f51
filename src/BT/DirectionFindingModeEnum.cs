namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	/// <summary>The direction-finding modes that the measurements name.</summary>
	public enum DirectionFindingModeEnum
	{
		Advertising = 2,
	}
}
