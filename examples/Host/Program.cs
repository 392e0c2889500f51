// The start: a console program that does the host application's part, and no more, to run the
// Transmit Power plug-in against the stand-ins in stubs/.
namespace Host
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using NationalInstruments.InstrumentFramework.RFmx;
	using NationalInstruments.InstrumentFramework.RFmx.BT;
	using NationalInstruments.InstrumentFramework.RFmx.Mode;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>
	/// Loads the Transmit Power plug-in's factory by reflection and builds the two mode attributes
	/// the plug-in's checkers look up. It creates the measurement and its settings, results, slot
	/// collection and trace, then applies the command-line settings. It fills the session with one
	/// canned capture, reads it back through each attribute, and prints the settings, the visible
	/// results and slots, the trace and the settings-panel rows.
	/// </summary>
	internal static class Program
	{
		/// <summary>One capture: the results' values by identifier.</summary>
		private static readonly Dictionary<int, double> CapturedResults = new Dictionary<int, double>
		{
			{ 11538439, -10.21 },
			{ 11538440, -9.87 },
			{ 11538441, -10.64 },
			{ 11538442, -7.12 },
			{ 11538443, 3.09 },
			{ 11538444, -10.35 },
			{ 11538445, -10.08 },
			{ 11538451, 0.27 },
			{ 11538452, -10.49 },
			{ 11538453, 2.41 },
		};

		/// <summary>Usage: Host [Tag=value ...], for example PacketType=16 DirectionFindingMode=2.</summary>
		private static void Main(string[] arguments)
		{
			// Single throws unless exactly one type in the loaded assembly carries the factory
			// attribute with Mode "BT". The ?. lets types without the attribute through as
			// non-matches.
			var factoryType = Assembly.Load("TransmitPower").GetTypes()
				.Single(type => type.GetCustomAttribute<ExportMeasurementFactoryAttribute>()?.Mode == "BT");
			// CreateInstance needs a public parameterless constructor on the factory type.
			var factory = (IMeasurementFactory)Activator.CreateInstance(factoryType);

			// With the stub's join of key and value, every attribute built with this dictionary
			// gets the selector string "BTSignal0".
			var selectors = new Dictionary<string, int> { { "BTSignal", 0 } };
			// The tags come from AttributeTag names, because the plug-in's visibility checkers
			// find these attributes by those strings. Both defaults and the enum's choice keys are
			// long, so Value stays a boxed long, which the checkers' "is long" tests need. Packet
			// type starts at 0 (DH1), direction-finding mode at 0.
			var modeAttributes = new List<IDriverAttribute>
			{
				AttributeFactory.CreateEnumAttribute(AttributeAccess.DigitalSignal, UpdateBehavior.AcquisitionDependent, 0, selectors, true, false,
					"Packet Type", AttributeTag.PacketType.ToString(), "Mode", new DefaultStateChecker(),
					Enum.GetValues<PacketTypeEnum>().ToDictionary(packetType => (long)packetType, packetType => packetType.ToString()), 0L, true, false),
				AttributeFactory.CreateIntegerAttribute(AttributeAccess.DigitalSignal, UpdateBehavior.AcquisitionDependent, 0, selectors, true, false,
					"Direction Finding Mode", AttributeTag.DirectionFindingMode.ToString(), "Mode", new DefaultStateChecker(),
					0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0L, int.MaxValue), true),
			};
			var measurement = factory.CreateMeasurement(modeAttributes, null);
			// Mode attributes come first, then the measurement's own, so tag lookups see both.
			var settings = modeAttributes.Concat(measurement.CreateAttributes()).ToList();
			var results = measurement.CreateResults().ToList();
			// Single expects the measurement to declare exactly one result collection, which is
			// treated as the per-slot results.
			var slotCollection = measurement.CreateResultCollections().Single();
			var trace = measurement.CreateTraces(settings, new[] { slotCollection }, null).Single();
			// Arguments are applied only after every setting exists, so any mode or measurement
			// tag can be set.
			foreach (var argument in arguments)
			{
				Apply(argument, settings);
			}

			var session = new InstrumentSession();
			// Each result's identifier must be a key of CapturedResults, or the indexer throws
			// KeyNotFoundException. Read pulls the value back through the attribute's own check.
			foreach (var result in results)
			{
				session.SetValue(result.SelectorString, result.Identifier, CapturedResults[result.Identifier]);
				result.Read(session);
			}

			// The count is stored as a double 2.0. Read converts it, and Groups then makes two
			// groups.
			session.SetValue(slotCollection.CountAttribute.SelectorString, slotCollection.CountAttribute.Identifier, 2);
			for (var slot = 0; slot < 2; slot++)
			{
				// These selector strings are written out literally, so they must equal the ones
				// the plug-in's slot attributes build for slots 0 and 1.
				session.SetValue($"BTSignal0/BTResult0/TXPSlotResult{slot}", 11538454, -10.3 - slot);
				session.SetValue($"BTSignal0/BTResult0/TXPSlotResult{slot}", 11538455, 1.5 + slot);
			}

			session.SetTxPPowerTrace("BTSignal0/BTResult0", new[] { -60f, -10.2f, -10.1f, -10.3f, -60f });
			// The count must be read before Groups is taken, because Groups sizes itself from
			// CountAttribute.Value.
			slotCollection.CountAttribute.Read(session);
			// Groups builds new groups on every get, so the list is kept: the groups read below
			// are the same ones printed later.
			var slotGroups = slotCollection.Groups.ToList();
			foreach (var attribute in slotGroups.SelectMany(group => group.Attributes))
			{
				attribute.Read(session);
			}

			// ToDictionary throws if a setting and a result share a tag.
			var attributesByTag = settings.Concat(results).ToDictionary(attribute => attribute.Tag);
			Console.WriteLine($"Factory: {factory.MeasurementName}, enabled attribute {factory.MeasurementEnabledAttributeIdentifier}");
			Console.WriteLine($"Measurement: {measurement.Name} ({measurement.ShortName})");
			Console.WriteLine("Settings:");
			foreach (var setting in settings)
			{
				Console.WriteLine($"  {setting.DisplayName} = {setting.FormattedValue}");
			}

			Console.WriteLine($"Data-capture tags: {string.Join(", ", measurement.GetDataCaptureConfigurationAttributesTag())}");
			Console.WriteLine("Results:");
			var formatter = measurement.CreateResultsFormatter();
			// Each result is shown only if its checker passes against the current settings and
			// results.
			foreach (var result in results.Where(result => result.StateChecker.IsVisible(attributesByTag)))
			{
				Console.WriteLine($"  {formatter.Format(result)}");
			}

			// Slot rows are printed only while the count attribute itself is visible.
			var slotsVisible = slotCollection.CountAttribute.StateChecker.IsVisible(attributesByTag);
			Console.WriteLine($"{slotCollection.CountAttribute.Folder}: {(slotsVisible ? slotGroups.Count + " slots" : "hidden")}");
			for (var slot = 0; slotsVisible && slot < slotGroups.Count; slot++)
			{
				Console.WriteLine($"  Slot {slot}: {string.Join(", ", slotGroups[slot].Attributes.Select(formatter.Format))}");
			}

			Console.WriteLine(trace.IsAvailable
				? $"Trace {trace.Name} ({trace.Label}): {string.Join(", ", trace.FetchSamples(session))}"
				: $"Trace {trace.Name} ({trace.Label}): not available");
			Console.WriteLine("Tier one:");
			var settingsByTag = settings.ToDictionary(setting => setting.Tag);
			var noCollections = new Dictionary<string, IRepeatedAttributesCollection>();
			// Only settings are passed, with no collections. Rows are numbered from 1 for display.
			foreach (var row in measurement.SettingsPanel.CreateTier1ViewModelAttributes(new TierOneSettingsPanelBuilder(), settingsByTag, noCollections).GroupBy(viewModel => viewModel.Row))
			{
				Console.WriteLine($"  Row {row.Key + 1}: {string.Join(", ", row.Select(viewModel => viewModel.Attribute.DisplayName))}");
			}

			// Tier two is printed only when the panel also implements the multiple-measurements
			// interface.
			if (measurement.SettingsPanel is IMeasurementSettingsPanelMultipleMeasurements tierTwo)
			{
				foreach (var item in tierTwo.CreateTierTwoListItems(new TierTwoSettingsPanelBuilder(), settingsByTag, noCollections))
				{
					Console.WriteLine($"Tier two: {item.ShortName} ({item.Name})");
					foreach (var group in item.ViewModelAttributes.GroupBy(viewModel => viewModel.Group))
					{
						// An empty group name is shown as "(no heading)".
						Console.WriteLine($"  {(group.Key.Length == 0 ? "(no heading)" : group.Key)}: {string.Join(", ", group.Select(viewModel => viewModel.Attribute.DisplayName))}");
					}
				}
			}
		}

		/// <summary>Applies one Tag=value argument; a refused value or an unknown tag is reported and the run goes on.</summary>
		private static void Apply(string argument, IEnumerable<IDriverAttribute> settings)
		{
			// The split stops at the first '=', so "A=b=c" gives tag "A" and value "b=c". An
			// argument without '=' is refused with the unknown-tag message.
			var parts = argument.Split('=', 2);
			var setting = AttributeUtility.GetAttributeFromTag(settings, parts[0]);
			if (setting == null || parts.Length < 2)
			{
				Console.WriteLine($"Refused {argument}: no setting has the tag {parts[0]}.");
				return;
			}

			try
			{
				// The value goes in as a string, and the attribute's check converts it.
				// "PacketType=16" becomes 16L (Le). "PacketType=17" is not listed and is refused.
				// "DirectionFindingMode=-1" fails the 0 to int.MaxValue range. "PacketType=x"
				// throws FormatException. Exceptions of other types are not caught.
				setting.SetValue(parts[1]);
			}
			catch (Exception exception) when (exception is ArgumentException or FormatException or OverflowException or InvalidCastException)
			{
				Console.WriteLine($"Refused {argument}: {exception.Message}");
			}
		}
	}
}
