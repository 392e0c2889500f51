/*
 * Stands up one transmit-power measurement the way the host would, so each test starts from a
 * fresh, known state. The constructor builds the two mode attributes and passes them to the
 * factory. It then lists the measurement's settings and results once, and the lookup helpers and
 * CreateTrace work on those same instances.
 */
namespace TransmitPower.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFmx;
	using NationalInstruments.InstrumentFramework.RFmx.BT;
	using NationalInstruments.InstrumentFramework.RFmx.BT.TxP;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Does the host's part: the mode's two attributes, and a measurement created by the factory with its settings and results.</summary>
	internal sealed class Host
	{
		/// <summary>
		/// The defaults give a DH1 packet with direction finding mode 0. Tests pass LE and mode 2
		/// to make the CTE results and the slot count visible.
		/// </summary>
		public Host(PacketTypeEnum packetType = PacketTypeEnum.DH1, long directionFindingMode = 0)
		{
			var selectors = new Dictionary<string, int> { { "BTSignal", 0 } };
			ModeAttributes = new List<IDriverAttribute>
			{
				AttributeFactory.CreateEnumAttribute(AttributeAccess.DigitalSignal, UpdateBehavior.AcquisitionDependent, 0, selectors, true, false,
					"Packet Type", AttributeTag.PacketType.ToString(), "Mode", new DefaultStateChecker(),
					Enum.GetValues<PacketTypeEnum>().ToDictionary(packet => (long)packet, packet => packet.ToString()), (long)packetType, true, false),
				AttributeFactory.CreateIntegerAttribute(AttributeAccess.DigitalSignal, UpdateBehavior.AcquisitionDependent, 0, selectors, true, false,
					"Direction Finding Mode", AttributeTag.DirectionFindingMode.ToString(), "Mode", new DefaultStateChecker(),
					directionFindingMode, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0L, int.MaxValue), true),
			};
			Measurement = new MeasurementFactory().CreateMeasurement(ModeAttributes, null);
			// ToList keeps one set of instances, so a value set through Setting is the one the
			// measurement and its trace see afterwards.
			Settings = Measurement.CreateAttributes().ToList();
			Results = Measurement.CreateResults().ToList();
		}

		public List<IDriverAttribute> ModeAttributes { get; }

		public IMeasurement Measurement { get; }

		public List<IDriverAttribute> Settings { get; }

		public List<IDriverAttribute> Results { get; }

		/// <summary>
		/// This is rebuilt on each read, and ToDictionary throws if a tag appears twice among the
		/// mode attributes, settings and results.
		/// </summary>
		public Dictionary<string, IDriverAttribute> AttributesByTag => ModeAttributes.Concat(Settings).Concat(Results).ToDictionary(attribute => attribute.Tag);

		public IDriverAttribute Setting(AttributeTag tag) => AttributeUtility.GetAttributeFromTag(Settings, tag.ToString());

		/// <summary>
		/// Single fails unless the measurement creates exactly one trace.
		/// </summary>
		public ITrace CreateTrace() => Measurement.CreateTraces(ModeAttributes.Concat(Settings), Measurement.CreateResultCollections(), null).Single();
	}
}
