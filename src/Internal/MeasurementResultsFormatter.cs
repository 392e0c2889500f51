/*
 * Adds no behavior; all formatting comes from BaseMeasurementResultsFormatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.TxP.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
    }
}
