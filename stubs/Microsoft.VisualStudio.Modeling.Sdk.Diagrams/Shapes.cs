// Stand-in for the DSL Tools diagrams runtime (Microsoft.VisualStudio.Modeling.Diagrams) of Visual Studio 2005.
// Not a renderer: shapes and connectors are model elements linked to the elements they show, with their
// bounds, decorator texts and compartment lists kept in step with the model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>A point in inches.</summary>
	public struct PointD
	{
		/// <summary>Creates the point.</summary>
		public PointD(double x, double y) : this() { X = x; Y = y; }
		/// <summary>X.</summary>
		public double X { get; set; }
		/// <summary>Y.</summary>
		public double Y { get; set; }
	}

	/// <summary>A size in inches.</summary>
	public struct SizeD
	{
		/// <summary>Creates the size.</summary>
		public SizeD(double width, double height) : this() { Width = width; Height = height; }
		/// <summary>Width.</summary>
		public double Width { get; set; }
		/// <summary>Height.</summary>
		public double Height { get; set; }
	}

	/// <summary>A rectangle in inches.</summary>
	public struct RectangleD
	{
		/// <summary>Creates the rectangle.</summary>
		public RectangleD(double x, double y, double width, double height) : this() { X = x; Y = y; Width = width; Height = height; }
		/// <summary>Left.</summary>
		public double X { get; set; }
		/// <summary>Top.</summary>
		public double Y { get; set; }
		/// <summary>Width.</summary>
		public double Width { get; set; }
		/// <summary>Height.</summary>
		public double Height { get; set; }
		/// <summary>The center.</summary>
		public PointD Center { get { return new PointD(X + Width / 2, Y + Height / 2); } }
	}

	/// <summary>The outline of a shape.</summary>
	public class ShapeGeometry
	{
		internal ShapeGeometry(string name) { Name = name; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
	}

	/// <summary>The standard outlines.</summary>
	public static class ShapeGeometries
	{
		/// <summary>A rectangle.</summary>
		public static readonly ShapeGeometry Rectangle = new ShapeGeometry("Rectangle");
		/// <summary>A rectangle with round corners.</summary>
		public static readonly ShapeGeometry RoundedRectangle = new ShapeGeometry("RoundedRectangle");
	}

	/// <summary>The pens, brushes and fonts of a shape class.</summary>
	public class StyleSet
	{
	}

	/// <summary>The fields of a shape class.</summary>
	public class ShapeFieldCollection : List<object>
	{
	}

	/// <summary>Names the domain class a shape, connector or diagram shows.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ShapeForAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public ShapeForAttribute(Type elementType) { ElementType = elementType; }
		/// <summary>The domain class.</summary>
		public Type ElementType { get; private set; }
	}

	/// <summary>The core design surface model: presentation links.</summary>
	[MetaObject(CoreDesignSurface.MetaModelGuidString, "CoreDesignSurface")]
	public class CoreDesignSurface : SubStore
	{
		/// <summary>The id.</summary>
		public const string MetaModelGuidString = "91d59b16-e488-4a28-8d51-59273ad5bf2e";
		/// <summary>Loads the model into a store.</summary>
		public CoreDesignSurface(Store store) : base(store.DefaultPartition, new Guid(MetaModelGuidString)) { }
		/// <inheritdoc/>
		protected override Type[] AllGeneratedMetaModelTypes()
		{
			return new Type[] { typeof(PresentationViewsSubject), typeof(PresentationViewsSubjectElementFactoryCreator), typeof(ParentShapeContainsNestedChildShapes), typeof(ParentShapeContainsNestedChildShapesElementFactoryCreator) };
		}
		/// <inheritdoc/>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection rootElements)
		{
			return type == ClosureType.RemoveClosure ? new CoreDesignSurfaceMetaModelRemoveFilter() : (IElementVisitorFilter)new CoreDesignSurfaceMetaModelCopyFilter();
		}
	}

	/// <summary>Removal filter: the shapes of a removed element, and the children of a removed shape, go too.</summary>
	public class CoreDesignSurfaceMetaModelRemoveFilter : IElementVisitorFilter
	{
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}
		/// <inheritdoc/>
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			return targetRoleInfo.Id == PresentationViewsSubject.PresentationMetaRoleGuid || targetRoleInfo.Id == ParentShapeContainsNestedChildShapes.NestedChildShapesMetaRoleGuid
				? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>Copy filter of the design surface: adds nothing.</summary>
	public class CoreDesignSurfaceMetaModelCopyFilter : IElementVisitorFilter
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

	/// <summary>Links a presentation element to the element it shows.</summary>
	[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a001", "PresentationViewsSubject")]
	[MetaRelationship(CoreDesignSurface.MetaModelGuidString)]
	public class PresentationViewsSubject : ElementLink
	{
		/// <summary>The presentation role.</summary>
		public static readonly Guid PresentationMetaRoleGuid = new Guid("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a002");
		/// <summary>The subject role.</summary>
		public static readonly Guid SubjectMetaRoleGuid = new Guid("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a003");
		/// <summary>Makes the link.</summary>
		public PresentationViewsSubject(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The presentation element.</summary>
		[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a002", "PresentationViewsSubject.Presentation")]
		[MetaRole(PropagateRemove = true, Cardinality = Cardinality.ZeroMany)]
		public PresentationElement Presentation { get { return (PresentationElement)GetRolePlayer(PresentationMetaRoleGuid); } }
		/// <summary>The element shown.</summary>
		[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a003", "PresentationViewsSubject.Subject")]
		[MetaRole(Cardinality = Cardinality.ZeroOne)]
		public ModelElement Subject { get { return GetRolePlayer(SubjectMetaRoleGuid); } }
	}

	[ElementFactoryCreatorFor(typeof(PresentationViewsSubject))]
	internal sealed class PresentationViewsSubjectElementFactoryCreator : ElementFactoryCreator
	{
		public override ModelElement Create(Partition partition, ModelDataBag bag) { return new PresentationViewsSubject(partition, bag); }
	}

	/// <summary>Nests a shape in its parent shape (a diagram holds its shapes and connectors this way).</summary>
	[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a011", "ParentShapeContainsNestedChildShapes")]
	[MetaRelationship(CoreDesignSurface.MetaModelGuidString)]
	public class ParentShapeContainsNestedChildShapes : ElementLink
	{
		/// <summary>The parent role.</summary>
		public static readonly Guid ParentShapeMetaRoleGuid = new Guid("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a012");
		/// <summary>The child role.</summary>
		public static readonly Guid NestedChildShapesMetaRoleGuid = new Guid("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a013");
		/// <summary>Makes the link.</summary>
		public ParentShapeContainsNestedChildShapes(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The parent.</summary>
		[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a012", "ParentShapeContainsNestedChildShapes.ParentShape")]
		[MetaRole(IsAggregate = true, Cardinality = Cardinality.One)]
		public ShapeElement ParentShape { get { return (ShapeElement)GetRolePlayer(ParentShapeMetaRoleGuid); } }
		/// <summary>The child.</summary>
		[MetaObject("1a0f5e2b-0a37-4a3e-9b54-6b9c2f40a013", "ParentShapeContainsNestedChildShapes.NestedChildShapes")]
		[MetaRole(PropagateRemove = true, IsOrdered = true, Cardinality = Cardinality.ZeroMany)]
		public ShapeElement NestedChildShapes { get { return (ShapeElement)GetRolePlayer(NestedChildShapesMetaRoleGuid); } }
	}

	[ElementFactoryCreatorFor(typeof(ParentShapeContainsNestedChildShapes))]
	internal sealed class ParentShapeContainsNestedChildShapesElementFactoryCreator : ElementFactoryCreator
	{
		public override ModelElement Create(Partition partition, ModelDataBag bag) { return new ParentShapeContainsNestedChildShapes(partition, bag); }
	}

	/// <summary>The presentation elements of a model element.</summary>
	public class PresentationElementMoveableCollection : ReadOnlyCollectionBase
	{
		internal PresentationElementMoveableCollection(IEnumerable<PresentationElement> items) { InnerList.AddRange(items.ToList()); }
		/// <summary>The element at an index.</summary>
		public PresentationElement this[int index] { get { return (PresentationElement)InnerList[index]; } }
	}

	/// <summary>The presentation of model elements.</summary>
	public static class PresentationExtensions
	{
		extension(ModelElement element)
		{
			/// <summary>The shapes and connectors that show the element.</summary>
			public PresentationElementMoveableCollection PresentationRolePlayers
			{
				get
				{
					return new PresentationElementMoveableCollection(element.GetElementLinks(PresentationViewsSubject.SubjectMetaRoleGuid)
						.Cast<PresentationViewsSubject>().Select(l => l.Presentation));
				}
			}
		}
	}

	/// <summary>An element that shows another.</summary>
	public abstract class PresentationElement : ModelElement
	{
		/// <summary>Makes the element.</summary>
		protected PresentationElement(Partition partition, ModelDataBag bag) : base(partition, bag) { }

		/// <summary>The element shown, or null.</summary>
		public ModelElement ModelElement
		{
			get { return GetCounterpartRolePlayer(PresentationViewsSubject.PresentationMetaRoleGuid, PresentationViewsSubject.SubjectMetaRoleGuid, false); }
			set
			{
				foreach (ElementLink link in GetElementLinks(PresentationViewsSubject.PresentationMetaRoleGuid)) link.Remove();
				if (value != null)
				{
					Partition.ElementFactory.CreateElementLink(typeof(PresentationViewsSubject),
						new RoleAssignment(PresentationViewsSubject.PresentationMetaRoleGuid, this), new RoleAssignment(PresentationViewsSubject.SubjectMetaRoleGuid, value));
				}
			}
		}
	}
}
