/*
 * Describes per-slot transmit power results as one repeated attribute collection. A read-only slot
 * count sizes the collection, an index attribute keys it, and a factory builds each slot's group
 * of read-only result attributes. CreateResultsCollections wires the count, the index and
 * CreateSlotResultsInstance together, and CreateSlotResultsInstance hands the index to
 * CreateSlotResults. Every attribute sits in the same folder and is gated by a visibility checker
 * that combines measurement, direction-finding mode and packet type conditions.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Shared folder name, so the count, the index and every slot result appear together under
        /// one heading.
        /// </summary>
        private const string SlotFolder = "LE CTE Transmit Slot";

        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            List<IRepeatedAttributesCollection> resultCollections = new List<IRepeatedAttributesCollection>();

            // The slot count is read-only and timed, bounded from 0 through int.MaxValue, with a
            // default of 0. Its selector names only BTSignal, while the index and result
            // attributes also carry BTResult.
            IRFmxAttribute slotCount = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Timed,
                11534383,
                new Dictionary<string, int>() { { "BTSignal", 0 } },
                true,
                true,
                "CTE Number of Transmit Slots",
                ((AttributeTag)97).ToString(),
                SlotFolder,
                CreateMeasurementResultsForLEAndDirectionFindingModeBasedVisibilityStateChecker(),
                0L,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(0L, int.MaxValue),
                true);
            // Builds one collection: slotCount supplies how many entries exist, the single-value
            // index enum labels them, and CreateSlotResultsInstance is passed as the builder of
            // each entry's group. Each helper call creates a fresh visibility checker, so the
            // count and the index do not share an instance.
            resultCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(slotCount, AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.InitializeOnly, 0, new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } }, false, true, "Index", ((AttributeTag)98).ToString(), SlotFolder, CreateMeasurementResultsForLEAndDirectionFindingModeBasedVisibilityStateChecker(), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false), CreateSlotResultsInstance));
            return resultCollections;
        }

        public static IRepeatedAttributeGroup CreateSlotResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> attributesInGroup = CreateSlotResults(index);
            // Slot groups nest no further collections, so an empty list with zero capacity is
            // passed.
            List<IRepeatedAttributesCollection> subCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributesInGroup, subCollections);
        }

        private static List<IDriverAttribute> CreateSlotResults(int index)
        {
            // One checker is built per slot and shared by both of that slot's attributes.
            IStateChecker measurementModeResultsVisibilityStateChecker = CreateMeasurementResultsForLEAndDirectionFindingModeBasedVisibilityStateChecker();
            List<IDriverAttribute> slotResults = new List<IDriverAttribute>();
            // The TXPSlotResult selector carries the slot index, so slot 2 reads its results with
            // TXPSlotResult set to 2 while BTSignal and BTResult stay 0. The default is NaN, the
            // range is unbounded, and values display in decibels through a log formatter.
            slotResults.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Timed, 11538454, new Dictionary<string, int>()
            {
                {
                    "BTSignal",
                    0
                },
                {
                    "BTResult",
                    0
                },
                {
                    "TXPSlotResult",
                    index
                }
            }, true, true, "Average Power Mean", ((AttributeTag)132).ToString(), SlotFolder, measurementModeResultsVisibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Decibel), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Uses the same selector and bounds as the mean, but expresses the value as a
            // percentage with a matching formatter.
            slotResults.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Timed, 11538455, new Dictionary<string, int>()
            {
                {
                    "BTSignal",
                    0
                },
                {
                    "BTResult",
                    0
                },
                {
                    "TXPSlotResult",
                    index
                }
            }, true, true, "Peak Absolute Power Deviation Maximum", ((AttributeTag)133).ToString(), SlotFolder, measurementModeResultsVisibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new PercentageFormatter(), true));
            return slotResults;
        }

        /// <summary>
        /// Slot results are visible only when the measurement is enabled, the direction-finding
        /// mode is Advertising and the packet type is LE; all three checkers are combined in one
        /// visibility checker.
        /// </summary>
        private static IStateChecker CreateMeasurementResultsForLEAndDirectionFindingModeBasedVisibilityStateChecker()
        {
            return new VisibilityStateChecker(new List<IStateChecker>()
            {
                new MeasurementResultStateChecker(MeasurementEnabledTag),
                new DirectionFindingModeBasedVisibilityStateChecker(new[] { DirectionFindingModeEnum.Advertising }),
                new PacketBasedVisibilityStateChecker(new[] { PacketTypeEnum.Le })
            });
        }

        /// <summary>
        /// Evaluated once during type initialization, and every visibility checker built here
        /// reuses this string.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.MeasurementEnabledForTxP.ToString();
    }
}
