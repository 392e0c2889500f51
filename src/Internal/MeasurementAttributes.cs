/*
 * Builds the five configuration attributes of the Transmit Power measurement: measurement enabled,
 * burst synchronization type, averaging enabled, averaging count and all traces enabled. All five
 * share the "Transmit Power" folder and one default state checker. Each has DigitalSignal access,
 * is acquisition-dependent and is keyed by a "BTSignal" selector of 0. Every call returns a new
 * list, and Measurement.CreateAttributes searches that list by tag for its enabled attribute.
 */
#pragma warning disable CA1308
#pragma warning disable CA1812
#pragma warning disable CA1813
#pragma warning disable CA5350
#pragma warning disable CS1591

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
	using System.Collections.Generic;
	using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

	internal static class MeasurementAttributes
	{
		private const string MeasurementFolder = "Transmit Power";

		public static IEnumerable<RFSigAn.IDriverAttribute> CreateMeasurementAttributes()
		{
			// A single checker instance is shared by all five attributes.
			var defaultStateChecker = new RFmx.RFSigAn.DefaultStateChecker();
			var attributes = new List<RFSigAn.IDriverAttribute>();
			// Takes its identifier and display name from Measurement, which keeps them consistent
			// with what MeasurementFactory reports.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateMeasurementEnabledAttribute(
				AttributeAccess.DigitalSignal,
				UpdateBehavior.AcquisitionDependent,
				Measurement.MeasurementEnabledAttributeIdentifier,
				11538436,
				new Dictionary<string, int> { { "BTSignal", 0 } },
				true,
				false,
				Measurement.MeasurementName,
				AttributeTag.MeasurementEnabledForTxP.ToString(),
				MeasurementFolder,
				defaultStateChecker,
				true));
			// Offers three choices and defaults to 1L, shown as "Preamble". Its tag is in the
			// data-capture configuration list in Measurement.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute(
				AttributeAccess.DigitalSignal,
				UpdateBehavior.AcquisitionDependent,
				11538448,
				new Dictionary<string, int> { { "BTSignal", 0 } },
				true,
				false,
				"Burst Synchronization Type",
				AttributeTag.SyncFromPacketTypeEnabledForTxP.ToString(),
				MeasurementFolder,
				defaultStateChecker,
				new Dictionary<long, string>
				{
					{ 0L, "None" },
					{ 1L, "Preamble" },
					{ 2L, "Sync Word" },
				},
				1L,
				true,
				false));
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
				AttributeAccess.DigitalSignal,
				UpdateBehavior.AcquisitionDependent,
				11538434,
				new Dictionary<string, int> { { "BTSignal", 0 } },
				true,
				false,
				"Averaging Enabled",
				AttributeTag.AveragingEnabledForTxP.ToString(),
				MeasurementFolder,
				defaultStateChecker,
				false,
				true));
			// Defaults to 10. The range checker bounds the value from 1 to int.MaxValue, so a
			// count of 0 or a negative count falls outside the range. The value has no units.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(
				AttributeAccess.DigitalSignal,
				UpdateBehavior.AcquisitionDependent,
				11538435,
				new Dictionary<string, int> { { "BTSignal", 0 } },
				true,
				false,
				"Averaging Count",
				AttributeTag.AveragingCountForTxP.ToString(),
				MeasurementFolder,
				defaultStateChecker,
				10L,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.None),
				new RFmx.RFSigAn.DefaultIntegerRangeChecker(1L, int.MaxValue),
				true));
			// This tag is not in Measurement's data-capture configuration list, unlike the
			// averaging and synchronization settings.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanAttribute(
				AttributeAccess.DigitalSignal,
				UpdateBehavior.AcquisitionDependent,
				11538436,
				new Dictionary<string, int> { { "BTSignal", 0 } },
				true,
				false,
				"All Traces Enabled",
				AttributeTag.AllTracesEnabledForTxP.ToString(),
				MeasurementFolder,
				defaultStateChecker,
				true,
				true));
			return attributes;
		}
	}
}
