// Stand-in for the host framework's measurement contract: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFSigAn
{
	using System.Collections.Generic;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

	/// <summary>The markers the host configured; handed through, never read here.</summary>
	public interface IMarkerCollection
	{
	}

	public interface IMeasurement
	{
		string Name { get; }

		string ShortName { get; }

		bool SupportsCompositeMeasurement { get; }

		IDriverAttribute MeasurementEnabledAttribute { get; }

		IMeasurementSettingsPanel SettingsPanel { get; }

		IEnumerable<ITrace> DefaultVisibleTraces { get; }

		IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

		IEnumerable<IDriverAttribute> CreateAttributes();

		IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

		IEnumerable<IDriverAttribute> CreateResults();

		IMeasurementResultsFormatter CreateResultsFormatter();

		IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

		IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

		IEnumerable<ITrace> CreateTraces(
			IEnumerable<IDriverAttribute> modeAttributes,
			IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
			IMarkerCollection markerCollection);
	}

	/// <summary>The base of a plug-in's measurement; the mode's attributes and markers are taken and not used.</summary>
	public abstract class BaseMeasurement : IMeasurement
	{
		protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
		{
		}

		public abstract string Name { get; }

		public abstract string ShortName { get; }

		public abstract bool SupportsCompositeMeasurement { get; }

		public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

		public abstract IMeasurementSettingsPanel SettingsPanel { get; }

		public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

		public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

		public abstract IEnumerable<IDriverAttribute> CreateAttributes();

		public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

		public abstract IEnumerable<IDriverAttribute> CreateResults();

		public abstract IMeasurementResultsFormatter CreateResultsFormatter();

		public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

		public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

		public abstract IEnumerable<ITrace> CreateTraces(
			IEnumerable<IDriverAttribute> modeAttributes,
			IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
			IMarkerCollection markerCollection);
	}

	/// <summary>A setting or result as the host holds it.</summary>
	public interface IDriverAttribute
	{
		int Identifier { get; }

		/// <summary>The selector dictionary as one string, for example "BTSignal0/BTResult0/TXPSlotResult1".</summary>
		string SelectorString { get; }

		string DisplayName { get; }

		string Tag { get; }

		string Folder { get; }

		IStateChecker StateChecker { get; }

		object Value { get; }

		string FormattedValue { get; }

		/// <summary>Sets the value through the attribute's check, which may refuse it or coerce it.</summary>
		void SetValue(object value);

		/// <summary>Sets the value, through the same check, to what the instrument holds for this attribute.</summary>
		void Read(InstrumentSession session);
	}

	public interface IMeasurementResultsFormatter
	{
		string Format(IDriverAttribute result);
	}

	/// <summary>A folder of groups that repeat, one for each index below the count attribute's value.</summary>
	public interface IRepeatedAttributesCollection
	{
		IDriverAttribute CountAttribute { get; }

		IEnumerable<IRepeatedAttributeGroup> Groups { get; }
	}

	public interface ITrace
	{
		string Label { get; }

		string Name { get; }

		bool IsAvailable { get; }

		float[] FetchSamples(InstrumentSession session);
	}
}
