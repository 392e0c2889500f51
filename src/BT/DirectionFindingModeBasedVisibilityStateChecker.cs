/*
 * Decides visibility by looking up the DirectionFindingMode attribute by its tag name and testing
 * its value against a set of modes. The attribute is hidden when the tag is missing or its value
 * is not a boxed long. For example, 2L casts to Advertising and is shown only if Advertising was
 * given.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.BT
{
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	/// <summary>Visible while the mode's direction-finding mode is one of the given modes.</summary>
	internal sealed class DirectionFindingModeBasedVisibilityStateChecker : IStateChecker
	{
		/// <summary>
		/// Enumerated on each check; the single-mode constructor passes a one-element array.
		/// </summary>
		private readonly IEnumerable<DirectionFindingModeEnum> directionFindingModes;

		public DirectionFindingModeBasedVisibilityStateChecker(DirectionFindingModeEnum directionFindingMode)
			: this(new[] { directionFindingMode })
		{
		}

		public DirectionFindingModeBasedVisibilityStateChecker(IEnumerable<DirectionFindingModeEnum> directionFindingModes)
			=> this.directionFindingModes = directionFindingModes;

		/// <summary>
		/// A value boxed as int instead of long fails the pattern, so the attribute is hidden.
		/// </summary>
		public bool IsVisible(IDictionary<string, IDriverAttribute> attributesByTag)
			=> attributesByTag.TryGetValue(AttributeTag.DirectionFindingMode.ToString(), out var directionFindingMode)
				&& directionFindingMode.Value is long mode
				&& directionFindingModes.Contains((DirectionFindingModeEnum)mode);
	}
}
