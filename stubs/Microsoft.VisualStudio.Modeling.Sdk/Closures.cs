// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// filters that decide how far a copy or a removal reaches.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>The kinds of closure.</summary>
	public enum ClosureType
	{
		/// <summary>What a copy takes along.</summary>
		CopyClosure,
		/// <summary>What a removal takes along.</summary>
		RemoveClosure,
		/// <summary>What a removal takes along.</summary>
		CascadingDeleteClosure = RemoveClosure,
	}

	/// <summary>A filter's answer.</summary>
	public enum VisitorFilterResult
	{
		/// <summary>Leave the decision to the other filters.</summary>
		DoNotCare,
		/// <summary>Visit.</summary>
		Yes,
		/// <summary>Do not visit.</summary>
		Never,
	}

	/// <summary>Walks the elements reached from some roots.</summary>
	public class ElementWalker
	{
		/// <summary>Creates a walker using the filter.</summary>
		public ElementWalker(IElementVisitorFilter filter) { Filter = filter; }
		/// <summary>The filter.</summary>
		public IElementVisitorFilter Filter { get; private set; }
	}

	/// <summary>Prunes a walk.</summary>
	public interface IElementVisitorFilter
	{
		/// <summary>Whether to walk a link met from an element.</summary>
		VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship);
		/// <summary>Whether to walk on to the element at the other end of a link.</summary>
		VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer);
	}

	/// <summary>Asks several filters: Never wins, then Yes.</summary>
	public class ChainingElementVisitorFilter : IElementVisitorFilter
	{
		private readonly List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();

		/// <summary>Adds a filter.</summary>
		public void AddFilter(IElementVisitorFilter filter) { filters.Add(filter); }

		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			VisitorFilterResult result = VisitorFilterResult.DoNotCare;
			foreach (IElementVisitorFilter filter in filters)
			{
				result = Combine(result, filter.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, metaRelationshipInfo, targetRelationship));
			}
			return result;
		}

		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			VisitorFilterResult result = VisitorFilterResult.DoNotCare;
			foreach (IElementVisitorFilter filter in filters)
			{
				result = Combine(result, filter.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetRoleInfo, targetRolePlayer));
			}
			return result;
		}

		private static VisitorFilterResult Combine(VisitorFilterResult a, VisitorFilterResult b)
		{
			if (a == VisitorFilterResult.Never || b == VisitorFilterResult.Never) return VisitorFilterResult.Never;
			if (a == VisitorFilterResult.Yes || b == VisitorFilterResult.Yes) return VisitorFilterResult.Yes;
			return VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>The core model's removal filter: a player whose role propagates removal goes too.</summary>
	public class CoreMetaModelRemoveFilter : IElementVisitorFilter
	{
		/// <summary>Creates the filter.</summary>
		public CoreMetaModelRemoveFilter(bool includeDiagrams) { }
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			return targetRoleInfo.PropagateRemove ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>The core model's copy filter: a player whose role propagates copy is copied too.</summary>
	public class CoreMetaModelCopyFilter : IElementVisitorFilter
	{
		/// <summary>Creates the filter.</summary>
		public CoreMetaModelCopyFilter(bool includeDiagrams) { }
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			return targetRoleInfo.PropagateCopy ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
}

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Visits the elements of a walk.</summary>
	public interface IElementVisitor
	{
		/// <summary>Visits an element; returns whether to walk on from it.</summary>
		bool Visit(ElementWalker walker, ModelElement element);
	}
}
