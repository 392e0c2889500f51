// Stand-in for the host framework's traces: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	public static class TraceFactory
	{
		/// <summary>Uses the waveform, the attributes determining availability, the label and the name; the rest is taken and not used.</summary>
		public static ITrace CreateTxPTrace(
			IDriverAttribute waveformAttribute,
			IDriverAttribute modeAttribute,
			IEnumerable<IDriverAttribute> attributesDeterminingAvailability,
			bool option,
			IMarkerCollection markerCollection,
			long position,
			string label,
			string name)
			=> new Trace((RFmxAttribute)waveformAttribute, attributesDeterminingAvailability, label, name);

		private sealed class Trace : ITrace
		{
			private readonly RFmxAttribute waveformAttribute;
			private readonly IEnumerable<IDriverAttribute> attributesDeterminingAvailability;

			public Trace(RFmxAttribute waveformAttribute, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, string label, string name)
			{
				this.waveformAttribute = waveformAttribute;
				this.attributesDeterminingAvailability = attributesDeterminingAvailability;
				Label = label;
				Name = name;
			}

			public string Label { get; }

			public string Name { get; }

			/// <summary>True while every attribute determining the availability is there and true.</summary>
			public bool IsAvailable => attributesDeterminingAvailability.All(attribute => attribute?.Value is true);

			public float[] FetchSamples(InstrumentSession session) => waveformAttribute.Fetch(session, waveformAttribute.SelectorString);
		}
	}
}
