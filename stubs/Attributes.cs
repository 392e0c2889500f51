// Stand-in for the host framework's attributes: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	public interface IRFmxAttribute : IDriverAttribute
	{
	}

	/// <summary>The one attribute class behind every AttributeFactory method.</summary>
	internal sealed class RFmxAttribute : IRFmxAttribute
	{
		private readonly Func<object, object> check;
		private readonly Func<object, string> show;

		public RFmxAttribute(
			int identifier,
			IDictionary<string, int> selectors,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			object defaultValue,
			Func<object, object> check,
			Func<object, string> show,
			AttributeFactory.FetchAnalogWaveformDelegate fetch = null)
		{
			Identifier = identifier;
			SelectorString = string.Join("/", selectors.Select(selector => selector.Key + selector.Value));
			DisplayName = displayName;
			Tag = tag;
			Folder = folder;
			StateChecker = stateChecker;
			Value = defaultValue;
			this.check = check;
			this.show = show;
			Fetch = fetch;
		}

		public int Identifier { get; }

		public string SelectorString { get; }

		public string DisplayName { get; }

		public string Tag { get; }

		public string Folder { get; }

		public IStateChecker StateChecker { get; }

		public object Value { get; private set; }

		public string FormattedValue => show(Value);

		public AttributeFactory.FetchAnalogWaveformDelegate Fetch { get; }

		public void SetValue(object value) => Value = check(value);

		public void Read(InstrumentSession session) => SetValue(session.GetValue(SelectorString, Identifier));
	}

	/// <summary>Creates attributes; the flags that only the host's panels read are taken and not used.</summary>
	public static class AttributeFactory
	{
		public delegate float[] FetchAnalogWaveformDelegate(InstrumentSession session, string selectorString);

		public static IRFmxAttribute CreateMeasurementEnabledAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			int relatedIdentifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			bool defaultValue)
			=> CreateBooleanAttribute(access, updateBehavior, identifier, selectors, isPublic, isReadOnly, displayName, tag, folder, stateChecker, defaultValue, true);

		public static IRFmxAttribute CreateEnumAttribute<T>(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			IDictionary<T, string> choices,
			T defaultValue,
			bool isEnabled,
			bool isAdvanced)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue, value =>
			{
				var key = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
				return choices.ContainsKey(key) ? key : throw new ArgumentException($"{displayName} does not list {value}.");
			}, value => choices[(T)value]);

		public static IRFmxAttribute CreateBooleanEnumAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			bool defaultValue,
			bool isEnabled)
			=> CreateBooleanAttribute(access, updateBehavior, identifier, selectors, isPublic, isReadOnly, displayName, tag, folder, stateChecker, defaultValue, isEnabled);

		public static IRFmxAttribute CreateBooleanAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			bool defaultValue,
			bool isEnabled)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue,
				value => Convert.ToBoolean(value, CultureInfo.InvariantCulture), value => value.ToString());

		public static IRFmxAttribute CreateIntegerAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			long defaultValue,
			IUnitsChecker unitsChecker,
			IRangeChecker<long> rangeChecker,
			bool isEnabled)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue,
				value => InRange(rangeChecker, Convert.ToInt64(value, CultureInfo.InvariantCulture), displayName), value => value.ToString());

		public static IRFmxAttribute CreateIntegerCoercibleAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			long defaultValue,
			IUnitsChecker unitsChecker,
			Range range,
			bool isEnabled)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue,
				value => range.Coerce(Convert.ToInt64(value, CultureInfo.InvariantCulture)), value => value.ToString());

		public static IRFmxAttribute CreateDoubleAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			bool isReadOnly,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			double defaultValue,
			IUnitsChecker unitsChecker,
			IRangeChecker<double> rangeChecker,
			IDoubleFormatter formatter,
			bool isEnabled)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue,
				value => InRange(rangeChecker, Convert.ToDouble(value, CultureInfo.InvariantCulture), displayName),
				value => formatter.Format((double)value, unitsChecker.Units));

		/// <summary>A waveform attribute holds no value of its own: its samples come from the fetch delegate.</summary>
		public static IRFmxAttribute CreateFloatWaveformAttribute(
			AttributeAccess access,
			UpdateBehavior updateBehavior,
			int identifier,
			IDictionary<string, int> selectors,
			bool isPublic,
			string displayName,
			string tag,
			string folder,
			IStateChecker stateChecker,
			FetchAnalogWaveformDelegate fetch,
			IUnitsChecker unitsChecker,
			Units xUnits,
			double defaultValue)
			=> new RFmxAttribute(identifier, selectors, displayName, tag, folder, stateChecker, defaultValue,
				value => value, value => value.ToString(), fetch);

		private static T InRange<T>(IRangeChecker<T> rangeChecker, T value, string displayName)
			=> rangeChecker.IsInRange(value) ? value : throw new ArgumentException($"{displayName} does not take {value}.");
	}

	public static class AttributeUtility
	{
		/// <summary>Returns the attribute with the tag, or null.</summary>
		public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
			=> attributes.FirstOrDefault(attribute => attribute.Tag == tag);
	}
}
