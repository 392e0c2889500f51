// Stand-in for the host framework's settings panels and the host's two panel builders: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFSigAn
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>Lays out a measurement's settings on the tier-one panel.</summary>
	public interface IMeasurementSettingsPanel
	{
		IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
			ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
			Dictionary<string, IDriverAttribute> attributeDictionary,
			Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
	}

	/// <summary>Lists a measurement on the tier-two panel, which shows several measurements.</summary>
	public interface IMeasurementSettingsPanelMultipleMeasurements
	{
		IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
			ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
			Dictionary<string, IDriverAttribute> attributeDictionary,
			Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
	}

	/// <summary>One attribute as a panel shows it: in a tier-one row, or under a tier-two group heading.</summary>
	public interface IViewModelAttribute
	{
		IDriverAttribute Attribute { get; }

		int Row { get; }

		string Group { get; }
	}

	public interface ITierOneSettingsPanelBuilder
	{
		IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(
			IEnumerable<IEnumerable<string>> rowsOfTags,
			Dictionary<string, IDriverAttribute> attributeDictionary);
	}

	public interface ITierTwoSettingsPanelBuilder
	{
		IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(
			Dictionary<string, IDriverAttribute> attributeDictionary,
			IDictionary<string, IList<string>> tagsByGroup);
	}

	public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

	public interface IInstrumentPanelsTierTwoListItem
	{
		string ShortName { get; }

		string Name { get; }

		/// <summary>Built by the item's creator delegate each time they are asked for.</summary>
		IEnumerable<IViewModelAttribute> ViewModelAttributes { get; }
	}

	public static class InstrumentPanelsTierTwoListItemFactory
	{
		public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(
			string shortName,
			string name,
			ViewModelAttributeListCreatorDelegate createViewModelAttributes)
			=> new InstrumentPanelsTierTwoListItem(shortName, name, createViewModelAttributes);

		private sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
		{
			private readonly ViewModelAttributeListCreatorDelegate createViewModelAttributes;

			public InstrumentPanelsTierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate createViewModelAttributes)
			{
				ShortName = shortName;
				Name = name;
				this.createViewModelAttributes = createViewModelAttributes;
			}

			public string ShortName { get; }

			public string Name { get; }

			public IEnumerable<IViewModelAttribute> ViewModelAttributes => createViewModelAttributes();
		}
	}

	/// <summary>The host's tier-one builder: one view-model attribute per tag, in the tag's row.</summary>
	public sealed class TierOneSettingsPanelBuilder : ITierOneSettingsPanelBuilder
	{
		public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(
			IEnumerable<IEnumerable<string>> rowsOfTags,
			Dictionary<string, IDriverAttribute> attributeDictionary)
			=> rowsOfTags.SelectMany((row, index) => row.Select(tag => new ViewModelAttribute(attributeDictionary[tag], index, string.Empty))).ToList();
	}

	/// <summary>The host's tier-two builder: one view-model attribute per tag, under its group heading.</summary>
	public sealed class TierTwoSettingsPanelBuilder : ITierTwoSettingsPanelBuilder
	{
		public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(
			Dictionary<string, IDriverAttribute> attributeDictionary,
			IDictionary<string, IList<string>> tagsByGroup)
			=> tagsByGroup.SelectMany((group, index) => group.Value.Select(tag => new ViewModelAttribute(attributeDictionary[tag], index, group.Key))).ToList();
	}

	internal sealed class ViewModelAttribute : IViewModelAttribute
	{
		public ViewModelAttribute(IDriverAttribute attribute, int row, string group)
		{
			Attribute = attribute;
			Row = row;
			Group = group;
		}

		public IDriverAttribute Attribute { get; }

		public int Row { get; }

		public string Group { get; }
	}
}
