/*
 * Shows an attribute only while the PacketType attribute, found by its tag name, holds a boxed
 * long whose packet type is in the given set. A missing tag or a value of another type hides it.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Visible while the mode's packet type is one of the given packet types.</summary>
	internal sealed class PacketBasedVisibilityStateChecker : IStateChecker
	{
		private readonly IEnumerable<PacketTypeEnum> packetTypes;

		public PacketBasedVisibilityStateChecker(IEnumerable<PacketTypeEnum> packetTypes) => this.packetTypes = packetTypes;

		/// <summary>
		/// For example, 16L is Le, and the attribute is shown only if Le is in the set.
		/// </summary>
		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> attributesByTag.TryGetValue(AttributeTag.PacketType.ToString(), out var packetType)
				&& packetType.Value is long packet
				&& packetTypes.Contains((PacketTypeEnum)packet);
	}
}
