// Stand-in for the host's measurement-factory contract: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
	using System;
	using System.Collections.Generic;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Marks the class the host loads as the factory of a measurement of a mode; the host finds it by the mode.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExportMeasurementFactoryAttribute : Attribute
	{
		public ExportMeasurementFactoryAttribute(string measurementName, string mode) => Mode = mode;

		public string Mode { get; }
	}

	public interface IMeasurementFactory
	{
		string MeasurementName { get; }

		int MeasurementEnabledAttributeIdentifier { get; }

		IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection);
	}
}
