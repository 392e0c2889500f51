/*
 * Lays out the transmit power settings on two panel tiers. Tier one turns a jagged array of tags
 * into rows of tag strings and passes them, with the attribute dictionary, to the tier-one
 * builder. Tier two returns a single list item whose delegate, when invoked, asks the tier-two
 * builder for grouped view-model attributes built from a heading-to-tags dictionary. Both tiers
 * show the sync and averaging settings, and only tier two adds the trace option.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
    internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements, IMeasurementSettingsPanel
    {
        /// <summary>
        /// Each inner array is one row on the tier-one panel: Burst Synchronization Type alone,
        /// then Averaging Enabled and Averaging Count side by side.
        /// </summary>
        private static readonly AttributeTag[][] Tier1Tags = new AttributeTag[][]
        {
            new AttributeTag[]
            {
                AttributeTag.SyncFromPacketTypeEnabledForTxP
            },
            new AttributeTag[]
            {
                AttributeTag.AveragingEnabledForTxP,
                AttributeTag.AveragingCountForTxP
            }
        };

        /// <summary>
        /// Tier two repeats the tier-one tags but splits them by heading instead of by row. These
        /// arrays must stay above the group dictionary, because static fields initialize in textual
        /// order and a Select over a still-null array would throw during type initialization.
        /// </summary>
        private static readonly AttributeTag[] Tier2Tags = new AttributeTag[]
        {
            AttributeTag.SyncFromPacketTypeEnabledForTxP
        };

        private static readonly AttributeTag[] Tier2AveragingTags = new AttributeTag[]
        {
            AttributeTag.AveragingEnabledForTxP,
            AttributeTag.AveragingCountForTxP
        };

        /// <summary>
        /// All Traces Enabled shows only on tier two, under Advanced.
        /// </summary>
        private static readonly AttributeTag[] Tier2AdvancedTags = new AttributeTag[]
        {
            AttributeTag.AllTracesEnabledForTxP
        };

        /// <summary>
        /// Maps each group heading to the attribute tag strings shown under it.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> Tier2GroupAttributesDictionary = new Dictionary<string, IList<string>>()
        {
            {
                string.Empty,
                Tier2Tags.Select(tag => tag.ToString()).ToList()
            },
            {
                AveragingGroup,
                Tier2AveragingTags.Select(tag => tag.ToString()).ToList()
            },
            {
                AdvancedGroup,
                Tier2AdvancedTags.Select(tag => tag.ToString()).ToList()
            }
        };

        /// <summary>
        /// Declared const, so the static dictionary above can use them regardless of field order.
        /// </summary>
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Each row maps to its own inner sequence of tag strings, so the first row keeps one
            // column and the second keeps two.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(Tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The list is built only when the delegate runs, using the builder and attribute
            // dictionary captured here.
            ViewModelAttributeListCreatorDelegate creatorDelegate = () =>
            {
                List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2GroupAttributesDictionary));
                return viewModelAttributes;
            };
            // A single list item, titled from the TXP resource string and the measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.TXP, Measurement.MeasurementName, creatorDelegate)
            };
        }
    }
}
