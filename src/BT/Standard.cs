namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	/// <summary>The Bluetooth standard that a packet type belongs to.</summary>
	public enum Standard
	{
		BasicRate,
		Edr,
		Le,
	}
}
