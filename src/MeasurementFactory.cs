#pragma warning disable CA1034
#pragma warning disable CA1303
#pragma warning disable CA1400
#pragma warning disable CS1591

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP
{
	using System.Collections.Generic;
	using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Represents the factory class for the Transmit Power measurement.</summary>
	[NationalInstruments.InstrumentFramework.RFmx.Mode.ExportMeasurementFactory("Transmit Power", "BT")]
	public sealed class MeasurementFactory : NationalInstruments.InstrumentFramework.RFmx.Mode.IMeasurementFactory
	{
		/// <summary>Gets the instrument framework measurement name corresponding to a Transmit Power measurement.</summary>
		/// <returns>Returns the measurement name corresponding to a Transmit Power measurement.</returns>
		public string MeasurementName => Internal.Measurement.MeasurementName;

		/// <summary>
		/// Gets an integer identifier associated with the "Measurement Enabled" attribute of the measurement, otherwise 0.
		/// </summary>
		public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

		/// <summary>Creates a RFSigAn measurement instance.</summary>
		/// <param name="modeAttributes">The attributes of the mode.</param>
		/// <param name="modeMarkerCollection">
		/// The marker collection representing all markers configured for the measurement.
		/// </param>
		/// <returns>A RFSigAn.Measurement instance.</returns>
		public RFSigAn.IMeasurement CreateMeasurement(
			IEnumerable<RFSigAn.IDriverAttribute> modeAttributes,
			RFSigAn.IMarkerCollection modeMarkerCollection)
		{
			// Each call builds a separate Measurement with its own settings panel, so the host
			// gets no shared state between instances; the cached attributes, results and traces
			// are filled later by the Create* calls on that instance.
			return new Internal.Measurement(modeAttributes, modeMarkerCollection);
		}
	}
}
