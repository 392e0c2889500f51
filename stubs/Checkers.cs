// Stand-in for the host framework's state, units and range checkers: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Tells whether an attribute is shown, given the host's attributes by tag.</summary>
	public interface IStateChecker
	{
		bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag);
	}

	public sealed class DefaultStateChecker : IStateChecker
	{
		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag) => true;
	}

	/// <summary>Shows results while the attribute with the tag, the measurement's enabled setting, is true.</summary>
	public sealed class MeasurementResultStateChecker : IStateChecker
	{
		private readonly string measurementEnabledTag;

		public MeasurementResultStateChecker(string measurementEnabledTag) => this.measurementEnabledTag = measurementEnabledTag;

		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> attributesByTag.TryGetValue(measurementEnabledTag, out var enabled) && enabled.Value is true;
	}

	/// <summary>Visible when all its checkers pass.</summary>
	public sealed class VisibilityStateChecker : IStateChecker
	{
		private readonly IEnumerable<IStateChecker> stateCheckers;

		public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers) => this.stateCheckers = stateCheckers;

		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> stateCheckers.All(stateChecker => stateChecker.IsVisible(attributesByTag));
	}

	/// <summary>Shows a trace while both the measurement and its traces are enabled.</summary>
	public sealed class MeasurementTraceStateChecker : IStateChecker
	{
		private readonly MeasurementResultStateChecker measurementEnabled;
		private readonly MeasurementResultStateChecker traceEnabled;

		public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
		{
			measurementEnabled = new MeasurementResultStateChecker(measurementEnabledTag);
			traceEnabled = new MeasurementResultStateChecker(traceEnabledTag);
		}

		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> measurementEnabled.IsVisible(attributesByTag) && traceEnabled.IsVisible(attributesByTag);
	}

	public interface IUnitsChecker
	{
		Units Units { get; }
	}

	public sealed class DefaultMetricUnitsChecker : IUnitsChecker
	{
		public DefaultMetricUnitsChecker(Units units) => Units = units;

		public Units Units { get; }
	}

	public interface IRangeChecker<T>
	{
		bool IsInRange(T value);
	}

	public sealed class DefaultIntegerRangeChecker : IRangeChecker<long>
	{
		private readonly long minimum;
		private readonly long maximum;

		public DefaultIntegerRangeChecker(long minimum, long maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public bool IsInRange(long value) => value >= minimum && value <= maximum;
	}

	public sealed class DefaultDoubleRangeChecker : IRangeChecker<double>
	{
		private readonly double minimum;
		private readonly double maximum;

		public DefaultDoubleRangeChecker(double minimum, double maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public bool IsInRange(double value) => value >= minimum && value <= maximum;
	}

	/// <summary>The bounds of a coercible attribute: a value outside them is clamped, not refused.</summary>
	public sealed class Range
	{
		private readonly long minimum;
		private readonly long maximum;

		public Range(long minimum, long maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public long Coerce(long value) => Math.Clamp(value, minimum, maximum);
	}
}
