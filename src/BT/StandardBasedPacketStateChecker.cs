/*
 * Turns a standard into its packet types once, at construction, and hands every visibility check
 * to a PacketBasedVisibilityStateChecker holding that list. GetStandard maps each enum value by
 * its position in PacketTypeEnum.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Visible while the mode's packet type is one of the packet types of the given standard.</summary>
	internal sealed class StandardBasedPacketStateChecker : IStateChecker
	{
		private readonly PacketBasedVisibilityStateChecker packetBasedStateChecker;

		public StandardBasedPacketStateChecker(Standard standard)
			=> packetBasedStateChecker = new PacketBasedVisibilityStateChecker(
				Enum.GetValues<PacketTypeEnum>().Where(packetType => GetStandard(packetType) == standard).ToList());

		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag) => packetBasedStateChecker.IsVisible(attributesByTag);

		/// <summary>
		/// The Le arm must come first, since Le (16) is also &gt;= Edr2DH1 (6). That leaves 6 to 15
		/// as Edr and 0 to 5 as BasicRate.
		/// </summary>
		private static Standard GetStandard(PacketTypeEnum packetType) => packetType switch
		{
			PacketTypeEnum.Le => Standard.Le,
			>= PacketTypeEnum.Edr2DH1 => Standard.Edr,
			_ => Standard.BasicRate,
		};
	}
}
