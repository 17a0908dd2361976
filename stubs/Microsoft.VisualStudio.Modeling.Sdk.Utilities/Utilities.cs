// Stand-in for the DSL Tools utilities (Microsoft.VisualStudio.Modeling.Utilities) of Visual Studio 2005:
// the utilities model, its diagram, shape and connector bases, the connect action, and the toolbox attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Utilities
{
	/// <summary>The utilities model.</summary>
	[MetaObject(UtilitiesModel.MetaModelGuidString, "UtilitiesModel")]
	public class UtilitiesModel : SubStore
	{
		/// <summary>The id.</summary>
		public const string MetaModelGuidString = "8dccb20a-ba4c-4f0e-97af-3d5101eb3e71";
		/// <summary>Loads the model into a store.</summary>
		public UtilitiesModel(Store store) : base(store.DefaultPartition, new Guid(MetaModelGuidString)) { }
	}

	/// <summary>Whether a style attribute is set per class or per instance.</summary>
	public enum Variability
	{
		/// <summary>Per class.</summary>
		Class,
		/// <summary>Per instance.</summary>
		Instance,
	}

	/// <summary>Marks the variability of a style attribute.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class VariabilityAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public VariabilityAttribute(Variability variability) { Variability = variability; }
		/// <summary>The variability.</summary>
		public Variability Variability { get; private set; }
	}

	/// <summary>Puts a shape class on the toolbox: id, position, and the resource names of icon, caption, tooltip and tab.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MetaToolboxItemAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public MetaToolboxItemAttribute(string id, int position, string bitmapResource, string captionResource, string tooltipResource, string tabResource)
		{
			Id = id;
			Position = position;
			BitmapResource = bitmapResource;
			CaptionResource = captionResource;
			TooltipResource = tooltipResource;
			TabResource = tabResource;
		}
		/// <summary>The id.</summary>
		public string Id { get; private set; }
		/// <summary>The position.</summary>
		public int Position { get; private set; }
		/// <summary>The icon's resource name.</summary>
		public string BitmapResource { get; private set; }
		/// <summary>The caption's resource name.</summary>
		public string CaptionResource { get; private set; }
		/// <summary>The tooltip's resource name.</summary>
		public string TooltipResource { get; private set; }
		/// <summary>The tab's resource name.</summary>
		public string TabResource { get; private set; }
	}

	/// <summary>A diagram of a designer.</summary>
	public abstract class Diagram : Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		/// <summary>Makes the diagram.</summary>
		protected Diagram(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The node shape of this diagram that shows the element, or null.</summary>
		public Shape FindShape(ModelElement element) { return FindShapeFor(element) as Shape; }
	}

	/// <summary>A node shape of a designer.</summary>
	public abstract class Shape : NodeShape
	{
		/// <summary>Makes the shape.</summary>
		protected Shape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
	}

	/// <summary>A shape with list compartments.</summary>
	public abstract class CompartmentShape : Shape, ICompartmentShape
	{
		/// <summary>Makes the shape.</summary>
		protected CompartmentShape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>Makes the shape.</summary>
		protected CompartmentShape(Store store, ModelDataBag bag) : base(store.DefaultPartition, bag) { }
		/// <inheritdoc/>
		public virtual CompartmentDescription[] GetCompartmentDescriptions() { return new CompartmentDescription[0]; }
		/// <inheritdoc/>
		public virtual CompartmentMapping[] GetCompartmentMappings() { return new CompartmentMapping[0]; }
		/// <summary>Whether a lone compartment shows its header.</summary>
		public virtual bool IsSingleCompartmentHeaderVisible { get { return true; } }
		/// <inheritdoc/>
		public override void UpdateFromModel()
		{
			base.UpdateFromModel();
			foreach (CompartmentMapping mapping in GetCompartmentMappings()) mapping.Update(this);
		}
	}

	/// <summary>A shape drawn as an image.</summary>
	public abstract class ImageShape : Shape
	{
		/// <summary>Makes the shape.</summary>
		protected ImageShape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The image.</summary>
		protected virtual Image Image { get { return null; } }
	}

	/// <summary>Turns resources into images.</summary>
	public static class ImageHelper
	{
		/// <summary>The image in a resource: an image, or the bytes of one.</summary>
		public static Image GetImage(object resource)
		{
			byte[] bytes = resource as byte[];
			if (bytes != null) return Image.FromStream(new MemoryStream(bytes));
			return resource as Image;
		}
	}

	/// <summary>A connector of a designer, with its text decorators.</summary>
	public abstract class Connector : BinaryLinkShape
	{
		private List<ConnectorDecorator> decorators;

		/// <summary>Makes the connector.</summary>
		protected Connector(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The text decorators.</summary>
		public IList<ConnectorDecorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = GetDecoratorDescriptions().OfType<TextConnectorDecoratorDescription>().Select(d => new ConnectorDecorator(this, d)).ToList();
				}
				return decorators;
			}
		}
	}

	/// <summary>A kind of connection between shapes, and how to make it.</summary>
	public abstract class ShapeToShapeConnectionType
	{
		/// <summary>The shape classes a connection may start at.</summary>
		public abstract IList<Type> SourceShapeTypes { get; }
		/// <summary>The shape classes a connection may end at.</summary>
		public abstract IList<Type> TargetShapeTypes { get; }
		/// <summary>Whether a connection may start at the shape.</summary>
		public virtual bool IsValidSourceInstance(ShapeElement shape)
		{
			return shape != null && IsValidSourceInstance(shape.ModelElement);
		}
		/// <summary>Whether a connection may start at the element.</summary>
		public virtual bool IsValidSourceInstance(ModelElement element) { return true; }
		/// <summary>Whether a connection may end at the shape.</summary>
		public virtual bool IsValidTargetInstance(ShapeElement shape)
		{
			ShapeElement topLevelShape = ConnectorConnectAction.TopLevelShape(shape);
			return topLevelShape != null && TargetShapeTypes.Contains(topLevelShape.GetType()) && IsValidTargetInstance(shape.ModelElement);
		}
		/// <summary>Whether a connection may end at the element.</summary>
		public virtual bool IsValidTargetInstance(ModelElement element) { return true; }
		/// <summary>Makes the connection in the model.</summary>
		public abstract void CreateConnection(Shape sourceShape, Shape targetShape);
	}

	/// <summary>The mouse action that draws a connector from one shape to another.</summary>
	public abstract class ConnectorConnectAction : MouseAction
	{
		/// <summary>Creates the action.</summary>
		protected ConnectorConnectAction(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram, bool permitClick) : base(diagram) { }
		/// <summary>The connection type for two shapes.</summary>
		protected abstract ShapeToShapeConnectionType GetConnectionType(ShapeElement sourceShapeElement, ShapeElement targetShapeElement);

		/// <summary>The shape on the diagram that holds the shape.</summary>
		public static ShapeElement TopLevelShape(ShapeElement shape)
		{
			while (shape != null && shape.ParentShape != null && !(shape.ParentShape is Microsoft.VisualStudio.Modeling.Diagrams.Diagram)) shape = shape.ParentShape;
			return shape;
		}

		/// <summary>Drags from one shape to another: checks both ends, then makes the connection in one transaction.</summary>
		public void Connect(ShapeElement source, ShapeElement target)
		{
			try
			{
				ShapeToShapeConnectionType type = GetConnectionType(source, target);
				if (type == null || !type.IsValidSourceInstance(source)) throw new InvalidOperationException("A connection cannot start at " + source.ModelElement + ".");
				if (!type.IsValidTargetInstance(target)) throw new InvalidOperationException("A connection cannot end at " + target.ModelElement + ".");
				using (Transaction transaction = Diagram.Store.TransactionManager.BeginTransaction("Connect"))
				{
					type.CreateConnection((Shape)TopLevelShape(source), (Shape)TopLevelShape(target));
					transaction.Commit();
				}
			}
			finally
			{
				Deactivate();
			}
		}
	}
}
