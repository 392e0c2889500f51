namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	using System.Collections.Generic;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Visible while the mode's packet type belongs to the given standard.</summary>
	internal sealed class StandardBasedPacketStateChecker : IStateChecker
	{
		private readonly Standard standard;

		public StandardBasedPacketStateChecker(Standard standard) => this.standard = standard;

		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> attributesByTag.TryGetValue(AttributeTag.PacketType.ToString(), out var packetType)
				&& packetType.Value is long packet
				&& GetStandard((PacketTypeEnum)packet) == standard;

		private static Standard GetStandard(PacketTypeEnum packetType) => packetType switch
		{
			PacketTypeEnum.Le => Standard.Le,
			>= PacketTypeEnum.Edr2DH1 => Standard.Edr,
			_ => Standard.BasicRate,
		};
	}
}
