/*
 * Builds the ten read-only double result attributes of the Transmit Power measurement, all in the
 * "Transmit Power" folder. Each defaults to NaN, is acquisition-dependent and is keyed by
 * "BTSignal" and "BTResult" selectors of 0. Their visibility is governed by three checkers. Five
 * general results use the plain measurement-enabled checker. Three EDR results use a checker that
 * combines it with an EDR packet-standard check. Two LE results add an LE standard check and an
 * advertising direction-finding mode check. Absolute powers are in dBm and ratios in dB, both
 * shown with a log formatter. The one deviation result is in percent and uses a percentage
 * formatter.
 */
#pragma warning disable CA1308
#pragma warning disable CA1502
#pragma warning disable CA1506
#pragma warning disable CA1811
#pragma warning disable CA1814
#pragma warning disable CA2227
#pragma warning disable CS1591

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
	using System.Collections.Generic;
	using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

	internal sealed class MeasurementResults
	{
		private static readonly string MeasurementFolder = "Transmit Power";
		/// <summary>
		/// Uses the same tag string as the measurement-enabled configuration attribute, so result
		/// visibility is tied to that setting.
		/// </summary>
		private static readonly string MeasurementEnabledTag = AttributeTag.MeasurementEnabledForTxP.ToString();

		public static IEnumerable<RFSigAn.IDriverAttribute> CreateMeasurementResults()
		{
			// This one instance is used directly by the general results and is also nested inside
			// both the EDR and LE checkers.
			var measurementEnabledStateChecker = new RFmx.RFSigAn.MeasurementResultStateChecker(MeasurementEnabledTag);
			// Pairs the enabled checker with an EDR packet-standard check. It is shared by the
			// three EDR results.
			var edrStateChecker = new RFmx.RFSigAn.VisibilityStateChecker(
				new List<RFmx.RFSigAn.IStateChecker>
				{
					measurementEnabledStateChecker,
					new StandardBasedPacketStateChecker(Standard.Edr),
				});
			// Adds a requirement for advertising direction-finding mode on top of the LE standard
			// check. It is used only by the two LE results.
			var leStateChecker = new RFmx.RFSigAn.VisibilityStateChecker(
				new List<RFmx.RFSigAn.IStateChecker>
				{
					measurementEnabledStateChecker,
					new StandardBasedPacketStateChecker(Standard.Le),
					new DirectionFindingModeBasedVisibilityStateChecker(DirectionFindingModeEnum.Advertising),
				});
			var attributes = new List<RFSigAn.IDriverAttribute>();
			// This tag is the one Measurement lists as its primary result, so this attribute is
			// what PrimaryResultsAttributes resolves to.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538439,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"Average Power Mean",
				AttributeTag.AveragePowerMeanMaximumForTxP.ToString(),
				MeasurementFolder,
				measurementEnabledStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538440,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"Average Power Maximum",
				AttributeTag.AveragePowerMaximumMaximumForTxP.ToString(),
				MeasurementFolder,
				measurementEnabledStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538441,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"Average Power Minimum",
				AttributeTag.AveragePowerMinimumMaximumForTxP.ToString(),
				MeasurementFolder,
				measurementEnabledStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538442,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"Peak Power Maximum",
				AttributeTag.PeakPowerMaximumMaximumForTxP.ToString(),
				MeasurementFolder,
				measurementEnabledStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			// Being a ratio of two powers, this result uses dB rather than dBm.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538443,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"Peak to Average Power Ratio Maximum",
				AttributeTag.PeakToAveragePowerRatioMaximumMaximumForTxP.ToString(),
				MeasurementFolder,
				measurementEnabledStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Db),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			// Uses the EDR checker, so its visibility depends on both the EDR packet-standard
			// check and the enabled setting.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538444,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"EDR GFSK Average Power Mean",
				AttributeTag.EdrGfskAveragePowerMeanMaximumForTxP.ToString(),
				MeasurementFolder,
				edrStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538445,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"EDR DPSK Average Power Mean",
				AttributeTag.EdrDpskAveragePowerMeanMaximumForTxP.ToString(),
				MeasurementFolder,
				edrStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			// This is an EDR ratio of the DPSK to GFSK average powers, so it is in dB and not dBm.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538451,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"EDR DPSK GFSK Average Power Ratio Mean",
				AttributeTag.EdrDpskGfskAveragePowerRatioMeanMaximumForTxP.ToString(),
				MeasurementFolder,
				edrStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Db),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			// The first of the two results that use the LE checker.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538452,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"LE CTE Reference Period Average Power Mean",
				AttributeTag.LeCteReferencePeriodAveragePowerMeanMaximumForTxP.ToString(),
				MeasurementFolder,
				leStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.DbRelativeToMilliWatt),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.LogUnitsFormatter(),
				true));
			// Reported in percent with PercentageFormatter. It is the only result that does not
			// use LogUnitsFormatter.
			attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(
				AttributeAccess.MeasurementRead,
				UpdateBehavior.AcquisitionDependent,
				11538453,
				new Dictionary<string, int> { { "BTSignal", 0 }, { "BTResult", 0 } },
				true,
				true,
				"LE CTE Reference Peak Absolute Power Deviation Maximum",
				AttributeTag.LeCteReferencePeakAbsolutePowerDeviationMaximumForTxP.ToString(),
				MeasurementFolder,
				leStateChecker,
				double.NaN,
				new RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Percent),
				new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
				new RFmx.RFSigAn.PercentageFormatter(),
				true));
			// The list order sets the order in which the results are created and listed. The
			// primary result stays first.
			return attributes;
		}
	}
}
