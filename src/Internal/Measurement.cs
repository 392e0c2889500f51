/*
 * Describes the Bluetooth Transmit Power measurement to the base measurement framework. It
 * delegates building to the static MeasurementAttributes, MeasurementResults,
 * MeasurementResultsCollections and MeasurementTraces factories. Three of those create calls also
 * cache what the overridden properties return: CreateAttributes sets the enabled attribute,
 * CreateResults sets the primary results and CreateTraces sets the default visible traces. Each of
 * these properties stays null until its create call has run, and each later call replaces the
 * cached value with one from the newly built set. Only the settings panel exists from construction
 * on.
 */
#pragma warning disable CA1308
#pragma warning disable CA1805
#pragma warning disable CA1812
#pragma warning disable CA1813
#pragma warning disable CA5350
#pragma warning disable CS1591

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
	using System.Collections.Generic;
	using System.Linq;
	using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

	internal class Measurement : RFSigAn.BaseMeasurement
	{
		/// <summary>
		/// These five tags are the settings that GetDataCaptureConfigurationAttributesTag reports,
		/// each turned into a string with ToString. The measurement-enabled and all-traces tags are
		/// not in this list.
		/// </summary>
		private static readonly AttributeTag[] AttributesForDataCaptureConfiguration =
		{
			AttributeTag.AveragingEnabledForTxP,
			AttributeTag.AveragingCountForTxP,
			AttributeTag.EdrEnabledForTxP,
			AttributeTag.SyncFromPacketTypeEnabledForTxP,
			AttributeTag.NumberOfPacketsToAnalyzeForTxP,
		};

		/// <summary>
		/// This is the same tag string that MeasurementAttributes gives the measurement-enabled
		/// attribute, so the lookup in CreateAttributes finds that entry.
		/// </summary>
		private readonly string measurementEnabledTag = AttributeTag.MeasurementEnabledForTxP.ToString();
		/// <summary>
		/// Set only by CreateAttributes, so MeasurementEnabledAttribute is null until that call has
		/// run.
		/// </summary>
		private RFSigAn.IDriverAttribute measurementEnabledAttribute;
		private readonly RFSigAn.IMeasurementSettingsPanel settingsPanel;
		private IEnumerable<RFSigAn.ITrace> defaultVisibleTraces;
		/// <summary>
		/// There is a single primary result tag. It matches the first attribute built in
		/// MeasurementResults, which is displayed as "Average Power Mean".
		/// </summary>
		private readonly IEnumerable<string> primaryResultsTags =
			new List<string>() { AttributeTag.AveragePowerMeanMaximumForTxP.ToString() };

		/// <summary>
		/// Holds the result attributes found for primaryResultsTags, in the same order. It is
		/// filled by CreateResults.
		/// </summary>
		private IEnumerable<RFSigAn.IDriverAttribute> primaryResultsAttributes;

		public Measurement(
			IEnumerable<RFSigAn.IDriverAttribute> modeAttributes,
			RFSigAn.IMarkerCollection modeMarkerCollection)
			: base(modeAttributes, modeMarkerCollection)
			=> settingsPanel = new SettingsPanel();

		public static string MeasurementName => RFSigAn.Resources.Strings.TransmitPower;

		/// <summary>
		/// MeasurementAttributes uses this identifier for the measurement-enabled attribute, and
		/// MeasurementFactory exposes it too, so both refer to the same value.
		/// </summary>
		public static int MeasurementEnabledAttributeIdentifier => 11538432;

		public override string Name => MeasurementName;

		public override string ShortName => RFSigAn.Resources.Strings.TXP;

		public override bool SupportsCompositeMeasurement => true;

		// attributes
		public override RFSigAn.IDriverAttribute MeasurementEnabledAttribute => measurementEnabledAttribute;

		public override RFSigAn.IMeasurementSettingsPanel SettingsPanel => settingsPanel;

		public override IEnumerable<RFSigAn.ITrace> DefaultVisibleTraces => defaultVisibleTraces;

		public override IEnumerable<RFSigAn.IDriverAttribute> PrimaryResultsAttributes => primaryResultsAttributes;

		public override IEnumerable<RFSigAn.IDriverAttribute> CreateAttributes()
		{
			var attributes = MeasurementAttributes.CreateMeasurementAttributes();
			measurementEnabledAttribute = RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(
				attributes,
				measurementEnabledTag);

			return attributes;
		}

		public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
			=> AttributesForDataCaptureConfiguration.Select(x => x.ToString());

		public override IEnumerable<RFSigAn.IDriverAttribute> CreateResults()
		{
			var results = MeasurementResults.CreateMeasurementResults();
			// ToArray makes the tag lookup run once, during this call, instead of again each time
			// PrimaryResultsAttributes is enumerated.
			primaryResultsAttributes = primaryResultsTags.Select(
				resultsTag => RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

			return results;
		}

		public override RFSigAn.IMeasurementResultsFormatter CreateResultsFormatter()
			=> new MeasurementResultsFormatter();

		public override IEnumerable<RFSigAn.IRepeatedAttributesCollection> CreateAttributeCollections()
			=> Enumerable.Empty<RFSigAn.IRepeatedAttributesCollection>();

		public override IEnumerable<RFSigAn.IRepeatedAttributesCollection> CreateResultCollections()
		{
			return MeasurementResultsCollections.CreateResultsCollections();
		}

		// traces
		public override IEnumerable<RFSigAn.ITrace> CreateTraces(
			IEnumerable<RFSigAn.IDriverAttribute> modeAttributes,
			IEnumerable<RFSigAn.IRepeatedAttributesCollection> measurementResultCollections,
			RFSigAn.IMarkerCollection markerCollection)
		{
			var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
			// Every trace that is created is also marked as visible by default. No subset is
			// chosen.
			defaultVisibleTraces = traces;
			return traces;
		}
	}
}
