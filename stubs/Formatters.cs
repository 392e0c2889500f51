// Stand-in for the host framework's value and result formatters: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System.Globalization;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	public interface IDoubleFormatter
	{
		string Format(double value, Units units);
	}

	/// <summary>Two decimals and the logarithmic unit: dBm, else dB.</summary>
	public sealed class LogUnitsFormatter : IDoubleFormatter
	{
		public string Format(double value, Units units)
			=> value.ToString("F2", CultureInfo.InvariantCulture) + (units == Units.DbRelativeToMilliWatt ? " dBm" : " dB");
	}

	public sealed class PercentageFormatter : IDoubleFormatter
	{
		public string Format(double value, Units units) => value.ToString("F2", CultureInfo.InvariantCulture) + " %";
	}

	/// <summary>Shows a result as its display name and its formatted value.</summary>
	public abstract class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
	{
		public string Format(IDriverAttribute result) => $"{result.DisplayName}: {result.FormattedValue}";
	}
}
