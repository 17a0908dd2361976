// Stand-in for the DSL Tools utilities (Microsoft.VisualStudio.Modeling.Utilities) of Visual Studio 2005:
// the utilities model's copy and removal filters, which add nothing to the core ones.
using Microsoft.VisualStudio.Modeling;

namespace Microsoft.VisualStudio.Modeling.Utilities
{
	/// <summary>The utilities model's copy filter.</summary>
	public class UtilitiesCopyClosure : IElementVisitorFilter
	{
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			return VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>The utilities model's removal filter.</summary>
	public class UtilitiesRemoveClosure : UtilitiesCopyClosure
	{
	}
}
