namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	/// <summary>
	/// The packet types: Basic Rate packets first, then the EDR packets, then LE; the standard of a
	/// packet follows from that order.
	/// </summary>
	public enum PacketTypeEnum
	{
		DH1 = 0,
		DH3 = 1,
		DH5 = 2,
		DM1 = 3,
		DM3 = 4,
		DM5 = 5,
		Edr2DH1 = 6,
		Edr2DH3 = 7,
		Edr2DH5 = 8,
		Edr3DH1 = 9,
		Edr3DH3 = 10,
		Edr3DH5 = 11,
		Edr2EV3 = 12,
		Edr2EV5 = 13,
		Edr3EV3 = 14,
		Edr3EV5 = 15,
		Le = 16,
	}
}
