// Stand-in for the host framework's enumerations: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx
{
	/// <summary>How the host reaches an attribute.</summary>
	public enum AttributeAccess
	{
		DigitalSignal,
		MeasurementRead,
		ReadOnly,
	}

	/// <summary>When the host refreshes an attribute.</summary>
	public enum UpdateBehavior
	{
		AcquisitionDependent,
		Timed,
		InitializeOnly,
	}

	/// <summary>The unit of an attribute's value; the files call two units by two names each.</summary>
	public enum Units
	{
		None,
		DbRelativeToMilliWatt,
		Db,
		Decibel = Db,
		Percent,
		Percentage = Percent,
		Second,
	}
}
