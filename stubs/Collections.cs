// Stand-in for the host framework's repeated attribute collections: not part of the plug-in.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.InstrumentFramework.RFSigAn;

	public interface IRepeatedAttributeGroup
	{
		IEnumerable<IDriverAttribute> Attributes { get; }
	}

	public static class RepeatedAttributeGroupFactory
	{
		/// <summary>The sub-collections are taken and not used.</summary>
		public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(
			IEnumerable<IDriverAttribute> attributes,
			IEnumerable<IRepeatedAttributesCollection> subCollections)
			=> new RepeatedAttributeGroup(attributes);

		private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
		{
			public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes) => Attributes = attributes;

			public IEnumerable<IDriverAttribute> Attributes { get; }
		}
	}

	public static class RepeatedAttributesCollectionFactory
	{
		/// <summary>The index attribute is taken and not used.</summary>
		public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(
			IDriverAttribute countAttribute,
			IDriverAttribute indexAttribute,
			Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> createGroup)
			=> new RepeatedAttributesCollection(countAttribute, createGroup);

		private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
		{
			private readonly Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> createGroup;

			public RepeatedAttributesCollection(IDriverAttribute countAttribute, Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> createGroup)
			{
				CountAttribute = countAttribute;
				this.createGroup = createGroup;
			}

			public IDriverAttribute CountAttribute { get; }

			/// <summary>New groups, one for each index below the count attribute's value.</summary>
			public IEnumerable<IRepeatedAttributeGroup> Groups
				=> Enumerable.Range(0, Convert.ToInt32(CountAttribute.Value)).Select(index => createGroup(this, index)).ToList();
		}
	}
}
