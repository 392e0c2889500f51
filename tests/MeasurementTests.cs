/*
 * Drives the transmit-power plug-in through Host and an InstrumentSession, and each test builds
 * its own, so no state is shared between tests. The tests cover how the host discovers the
 * factory, the settings' defaults and checks, the data-capture tags, and how results are read,
 * formatted and shown. They also cover the per-slot result groups, the power trace and its
 * availability, and both settings panels. Sequence assertions compare in order, so they also fix
 * the order in which the measurement lists things.
 */
namespace TransmitPower.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using NationalInstruments.InstrumentFramework.RFmx.BT;
	using NationalInstruments.InstrumentFramework.RFmx.BT.TxP;
	using NationalInstruments.InstrumentFramework.RFmx.Mode;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;
	using Xunit;

	public class MeasurementTests
	{
		/// <summary>
		/// The session holds the results and the trace under this selector, while slot results sit
		/// one level deeper, under TXPSlotResult and the slot index.
		/// </summary>
		private const string ResultSelector = "BTSignal0/BTResult0";

		[Fact]
		public void The_host_finds_the_BT_factory_which_creates_a_new_measurement_each_call()
		{
			// Single fails if no type, or more than one, is exported for the BT mode, and the
			// Activator call below needs a public parameterless constructor.
			var factoryType = typeof(MeasurementFactory).Assembly.GetTypes()
				.Single(type => type.GetCustomAttribute<ExportMeasurementFactoryAttribute>()?.Mode == "BT");
			var factory = Assert.IsAssignableFrom<IMeasurementFactory>(Activator.CreateInstance(factoryType));
			var first = factory.CreateMeasurement(new List<IDriverAttribute>(), null);
			var second = factory.CreateMeasurement(new List<IDriverAttribute>(), null);

			Assert.Equal(("Transmit Power", 11538432), (factory.MeasurementName, factory.MeasurementEnabledAttributeIdentifier));
			// Each call yields a new measurement with its own settings panel, even from the same
			// empty mode attributes.
			Assert.NotSame(first, second);
			Assert.NotSame(first.SettingsPanel, second.SettingsPanel);
			Assert.Equal(("Transmit Power", "TXP", true), (first.Name, first.ShortName, first.SupportsCompositeMeasurement));
		}

		[Fact]
		public void The_five_settings_start_at_their_defaults_and_take_a_new_averaging_count()
		{
			var host = new Host();

			// The enabled setting comes first, and the synchronization type shows its label rather
			// than its number.
			Assert.Equal(
				new[] { "Transmit Power = True", "Burst Synchronization Type = Preamble", "Averaging Enabled = False", "Averaging Count = 10", "All Traces Enabled = True" },
				host.Settings.Select(setting => $"{setting.DisplayName} = {setting.FormattedValue}"));
			Assert.All(host.Settings, setting => Assert.Equal("Transmit Power", setting.Folder));
			Assert.Same(host.Setting(AttributeTag.MeasurementEnabledForTxP), host.Measurement.MeasurementEnabledAttribute);
			Assert.Empty(host.Measurement.CreateAttributeCollections());

			// An int is taken and read back as a long, and value 2 of the synchronization type
			// formats as Sync Word, where the default 1 is Preamble.
			host.Setting(AttributeTag.AveragingCountForTxP).SetValue(5);
			host.Setting(AttributeTag.SyncFromPacketTypeEnabledForTxP).SetValue(2);

			Assert.Equal(5L, host.Setting(AttributeTag.AveragingCountForTxP).Value);
			Assert.Equal("Sync Word", host.Setting(AttributeTag.SyncFromPacketTypeEnabledForTxP).FormattedValue);
		}

		[Fact]
		public void Settings_refuse_a_zero_averaging_count_and_an_unlisted_synchronization_type()
		{
			var host = new Host();

			// Both refused values throw without replacing the stored values, so the defaults 10
			// and 1 remain.
			Assert.Throws<ArgumentException>(() => host.Setting(AttributeTag.AveragingCountForTxP).SetValue(0));
			Assert.Throws<ArgumentException>(() => host.Setting(AttributeTag.SyncFromPacketTypeEnabledForTxP).SetValue(3));
			Assert.Equal(10L, host.Setting(AttributeTag.AveragingCountForTxP).Value);
			Assert.Equal(1L, host.Setting(AttributeTag.SyncFromPacketTypeEnabledForTxP).Value);
		}

		[Fact]
		public void The_data_capture_tags_are_the_five_acquisition_settings()
		{
			Assert.Equal(
				new[] { "AveragingEnabledForTxP", "AveragingCountForTxP", "EdrEnabledForTxP", "SyncFromPacketTypeEnabledForTxP", "NumberOfPacketsToAnalyzeForTxP" },
				new Host().Measurement.GetDataCaptureConfigurationAttributesTag());
		}

		[Fact]
		public void Results_are_read_from_the_instrument_by_identifier_and_shown_with_their_units()
		{
			var host = new Host();
			var session = new InstrumentSession();
			Assert.Equal(10, host.Results.Count);
			Assert.All(host.Results, result => Assert.Equal(double.NaN, result.Value));

			foreach (var result in host.Results)
			{
				// Each result gets a value derived from its own identifier, so a result read under
				// another's identifier would show a wrong number. For example, 9.75 for the first
				// result means its identifier is 39 above the base, since 39 / 4 = 9.75.
				session.SetValue(ResultSelector, result.Identifier, (result.Identifier - 11538400) / 4.0);
				result.Read(session);
			}

			// The formatter prints two decimals and each result's own units, which are dBm, dB or
			// %.
			var formatter = host.Measurement.CreateResultsFormatter();
			Assert.Equal("Average Power Mean: 9.75 dBm", formatter.Format(host.Results[0]));
			Assert.Equal("Peak to Average Power Ratio Maximum: 10.75 dB", formatter.Format(host.Results[4]));
			Assert.Equal("LE CTE Reference Peak Absolute Power Deviation Maximum: 13.25 %", formatter.Format(host.Results[9]));
			Assert.Same(host.Results[0], Assert.Single(host.Measurement.PrimaryResultsAttributes));
		}

		[Theory]
		[InlineData(false, PacketTypeEnum.Le, 2L, "")]
		[InlineData(true, PacketTypeEnum.Edr3DH1, 0L, "Average Power Mean, Average Power Maximum, Average Power Minimum, Peak Power Maximum, Peak to Average Power Ratio Maximum, EDR GFSK Average Power Mean, EDR DPSK Average Power Mean, EDR DPSK GFSK Average Power Ratio Mean")]
		[InlineData(true, PacketTypeEnum.Le, 2L, "Average Power Mean, Average Power Maximum, Average Power Minimum, Peak Power Maximum, Peak to Average Power Ratio Maximum, LE CTE Reference Period Average Power Mean, LE CTE Reference Peak Absolute Power Deviation Maximum")]
		[InlineData(true, PacketTypeEnum.Le, 0L, "Average Power Mean, Average Power Maximum, Average Power Minimum, Peak Power Maximum, Peak to Average Power Ratio Maximum")]
		public void Results_show_by_enabled_state_packet_standard_and_direction_finding_mode(bool enabled, PacketTypeEnum packetType, long directionFindingMode, string visible)
		{
			var host = new Host(packetType, directionFindingMode);
			host.Setting(AttributeTag.MeasurementEnabledForTxP).SetValue(enabled);
			var attributesByTag = host.AttributesByTag;

			// A result is shown when its state checker passes against every attribute by tag.
			// Disabling the measurement hides all ten results, while each enabled case shows the
			// five common ones. The EDR packet adds three EDR results, and LE with direction
			// finding mode 2 adds the two CTE results.
			Assert.Equal(visible, string.Join(", ", host.Results.Where(result => result.StateChecker.IsVisible(attributesByTag)).Select(result => result.DisplayName)));
		}

		[Fact]
		public void Slot_results_hold_one_group_per_slot_read_under_its_own_index()
		{
			var host = new Host(PacketTypeEnum.Le, 2);
			var slots = Assert.Single(host.Measurement.CreateResultCollections());
			var session = new InstrumentSession();
			// The slot count is set at the signal selector, not the result selector.
			session.SetValue("BTSignal0", 11534383, 2);
			for (var slot = 0; slot < 2; slot++)
			{
				// The values differ per slot so that each group shows it reads under its own
				// index: slot 0 gives -10 and 1, and slot 1 gives -11 and 2.
				session.SetValue($"{ResultSelector}/TXPSlotResult{slot}", 11538454, -10 - slot);
				session.SetValue($"{ResultSelector}/TXPSlotResult{slot}", 11538455, 1 + slot);
			}

			// The count is read before Groups is enumerated, and the groups follow it: two groups
			// here, each with two results, in the order formatted below.
			slots.CountAttribute.Read(session);
			var slotResults = slots.Groups.SelectMany(group => group.Attributes).ToList();
			slotResults.ForEach(result => result.Read(session));

			Assert.Equal("LE CTE Transmit Slot", slots.CountAttribute.Folder);
			Assert.Equal(
				new[] { "Average Power Mean: -10.00 dB", "Peak Absolute Power Deviation Maximum: 1.00 %", "Average Power Mean: -11.00 dB", "Peak Absolute Power Deviation Maximum: 2.00 %" },
				slotResults.Select(host.Measurement.CreateResultsFormatter().Format));
			Assert.True(slots.CountAttribute.StateChecker.IsVisible(host.AttributesByTag));
			// The other hosts show that an EDR packet, or direction finding mode 0, hides the slot
			// count.
			Assert.False(slots.CountAttribute.StateChecker.IsVisible(new Host(PacketTypeEnum.Edr2DH1, 2).AttributesByTag));
			Assert.False(slots.CountAttribute.StateChecker.IsVisible(new Host(PacketTypeEnum.Le, 0).AttributesByTag));
		}

		[Theory]
		[InlineData(0)]
		[InlineData(-3)]
		public void A_slot_count_below_one_gives_no_slot_groups(double count)
		{
			var slots = new Host(PacketTypeEnum.Le, 2).Measurement.CreateResultCollections().Single();
			var session = new InstrumentSession();
			session.SetValue("BTSignal0", 11534383, count);

			slots.CountAttribute.Read(session);

			Assert.Equal(0L, slots.CountAttribute.Value);
			Assert.Empty(slots.Groups);
		}

		[Fact]
		public void The_trace_fetches_the_TxP_power_trace_from_the_instrument()
		{
			var host = new Host();
			var trace = host.CreateTrace();
			var session = new InstrumentSession();
			session.SetTxPPowerTrace(ResultSelector, new[] { -60f, -10.5f, -60f });

			// The trace starts available because All Traces Enabled defaults to True.
			Assert.Equal(("Power", "TXPTrace", true), (trace.Label, trace.Name, trace.IsAvailable));
			Assert.Equal(new[] { -60f, -10.5f, -60f }, trace.FetchSamples(session));
			// The measurement keeps the trace it created, since that same instance is its only
			// default visible trace.
			Assert.Same(trace, Assert.Single(host.Measurement.DefaultVisibleTraces));
		}

		[Fact]
		public void The_trace_is_unavailable_while_all_traces_enabled_is_off()
		{
			var host = new Host();
			var trace = host.CreateTrace();

			// Availability is checked on each read, so turning the setting off after the trace
			// exists takes effect at once.
			host.Setting(AttributeTag.AllTracesEnabledForTxP).SetValue(false);

			Assert.False(trace.IsAvailable);
		}

		[Fact]
		public void The_settings_panel_gives_the_tier_one_rows_and_one_tier_two_item_built_when_asked()
		{
			var host = new Host();
			var panel = host.Measurement.SettingsPanel;
			var settingsByTag = host.Settings.ToDictionary(setting => setting.Tag);
			var noCollections = new Dictionary<string, IRepeatedAttributesCollection>();
			var laterSettingsByTag = new Dictionary<string, IDriverAttribute>();

			// Tier one puts the synchronization type in row 0 and both averaging settings in row
			// 1, leaving out the enabled setting and All Traces Enabled.
			var tierOne = panel.CreateTier1ViewModelAttributes(new TierOneSettingsPanelBuilder(), settingsByTag, noCollections);
			var item = Assert.Single(Assert.IsAssignableFrom<IMeasurementSettingsPanelMultipleMeasurements>(panel)
				.CreateTierTwoListItems(new TierTwoSettingsPanelBuilder(), laterSettingsByTag, noCollections));
			// Filled only after the item is made: attributes built then would not have found their tags.
			host.Settings.ForEach(setting => laterSettingsByTag.Add(setting.Tag, setting));

			Assert.Equal(
				new[] { "0: Burst Synchronization Type", "1: Averaging Enabled", "1: Averaging Count" },
				tierOne.Select(viewModel => $"{viewModel.Row}: {viewModel.Attribute.DisplayName}"));
			Assert.Equal(("TXP", "Transmit Power"), (item.ShortName, item.Name));
			// The tier-two item groups the averaging settings, adds All Traces Enabled under
			// Advanced, and leaves the synchronization type with an empty group name.
			Assert.Equal(
				new[] { ": Burst Synchronization Type", "Averaging: Averaging Enabled", "Averaging: Averaging Count", "Advanced: All Traces Enabled" },
				item.ViewModelAttributes.Select(viewModel => $"{viewModel.Group}: {viewModel.Attribute.DisplayName}"));
		}
	}
}
