// Stand-in for the DSL Tools diagrams runtime (Microsoft.VisualStudio.Modeling.Diagrams) of Visual Studio 2005:
// shapes, connectors and diagrams as model elements, with bounds, decorators and compartments.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>A shape, connector or diagram.</summary>
	public abstract class ShapeElement : PresentationElement
	{
		private RectangleD bounds;
		private readonly Dictionary<string, string> decoratorTexts = new Dictionary<string, string>();
		private readonly Dictionary<string, List<string>> compartmentItems = new Dictionary<string, List<string>>();
		private readonly Dictionary<string, Utilities.ConnectorDecoratorPosition> decoratorPositions = new Dictionary<string, Utilities.ConnectorDecoratorPosition>();

		/// <summary>Makes the shape.</summary>
		protected ShapeElement(Partition partition, ModelDataBag bag) : base(partition, bag) { }

		/// <summary>The parent shape, or null.</summary>
		public ShapeElement ParentShape
		{
			get { return (ShapeElement)GetCounterpartRolePlayer(ParentShapeContainsNestedChildShapes.NestedChildShapesMetaRoleGuid, ParentShapeContainsNestedChildShapes.ParentShapeMetaRoleGuid, false); }
		}
		/// <summary>The nested shapes, in order.</summary>
		public IList<ShapeElement> NestedChildShapes
		{
			get
			{
				return GetElementLinks(ParentShapeContainsNestedChildShapes.ParentShapeMetaRoleGuid).Cast<ParentShapeContainsNestedChildShapes>()
					.Select(l => l.NestedChildShapes).ToList();
			}
		}
		/// <summary>The diagram the shape is on.</summary>
		public Diagram Diagram
		{
			get
			{
				ShapeElement shape = this;
				while (shape != null && !(shape is Diagram)) shape = shape.ParentShape;
				return (Diagram)shape;
			}
		}
		/// <summary>The bounds on the diagram.</summary>
		public virtual RectangleD AbsoluteBoundingBox
		{
			get { return bounds; }
			set
			{
				RectangleD old = bounds;
				Store.CheckInTransaction();
				bounds = value;
				Store.Record(() => bounds = old);
			}
		}
		/// <summary>The bounds.</summary>
		public RectangleD Bounds { get { return AbsoluteBoundingBox; } set { AbsoluteBoundingBox = value; } }

		/// <summary>The decorators of the class.</summary>
		public virtual DecoratorDescription[] GetDecoratorDescriptions() { return new DecoratorDescription[0]; }
		/// <summary>How decorators map to domain attributes.</summary>
		public virtual DecoratorMapping[] GetDecoratorMappings() { return new DecoratorMapping[0]; }
		/// <summary>The text a decorator shows.</summary>
		public string GetDecoratorText(string decoratorName)
		{
			string text;
			if (decoratorTexts.TryGetValue(decoratorName, out text)) return text;
			DecoratorDescription description = GetDecoratorDescriptions().FirstOrDefault(d => d.Name == decoratorName);
			return description == null ? null : description.DefaultText;
		}
		/// <summary>Sets the text a decorator shows.</summary>
		public void SetDecoratorText(string decoratorName, string text)
		{
			string old;
			bool had = decoratorTexts.TryGetValue(decoratorName, out old);
			decoratorTexts[decoratorName] = text;
			Store.Record(() => { if (had) decoratorTexts[decoratorName] = old; else decoratorTexts.Remove(decoratorName); });
		}
		internal Utilities.ConnectorDecoratorPosition GetDecoratorPosition(string decoratorName)
		{
			Utilities.ConnectorDecoratorPosition position;
			if (decoratorPositions.TryGetValue(decoratorName, out position)) return position;
			return GetDecoratorDescriptions().OfType<TextConnectorDecoratorDescription>().First(d => d.Name == decoratorName).Position;
		}
		internal void SetDecoratorPosition(string decoratorName, Utilities.ConnectorDecoratorPosition position)
		{
			Store.CheckInTransaction();
			Utilities.ConnectorDecoratorPosition old = GetDecoratorPosition(decoratorName);
			decoratorPositions[decoratorName] = position;
			Store.Record(() => decoratorPositions[decoratorName] = old);
		}
		/// <summary>The items a compartment lists.</summary>
		public IList<string> GetCompartmentItems(string compartmentName)
		{
			List<string> items;
			return compartmentItems.TryGetValue(compartmentName, out items) ? items.AsReadOnly() : new List<string>().AsReadOnly();
		}
		internal void SetCompartmentItems(string compartmentName, List<string> items)
		{
			List<string> old;
			bool had = compartmentItems.TryGetValue(compartmentName, out old);
			compartmentItems[compartmentName] = items;
			Store.Record(() => { if (had) compartmentItems[compartmentName] = old; else compartmentItems.Remove(compartmentName); });
		}

		/// <summary>The class's styles.</summary>
		protected virtual StyleSet ClassStyleSet { get { return null; } }
		/// <summary>Makes the class's styles.</summary>
		protected StyleSet CreateClassStyleSet() { return new StyleSet(); }
		/// <summary>The class's fields.</summary>
		public virtual ShapeFieldCollection ShapeFields { get { return null; } }
		/// <summary>Makes the class's fields.</summary>
		protected ShapeFieldCollection CreateShapeFields() { return new ShapeFieldCollection(); }
		/// <summary>Sets up a new shape's instance resources.</summary>
		protected virtual void InitializeInstanceResources() { }
		/// <summary>Called when a child shape is made for this shape.</summary>
		protected virtual void OnChildConfiguring(ShapeElement child) { }
		/// <summary>Whether a child shape is made for the element.</summary>
		protected virtual bool ShouldAddShapeForElement(ModelElement element) { return false; }
		/// <summary>The prototype a toolbox item of this class merges into a model.</summary>
		public virtual ElementGroupPrototype InitializeToolboxItem(ModelingToolboxItem toolboxItem) { return null; }

		internal void Configure(ShapeElement child)
		{
			child.InitializeInstanceResources();
			OnChildConfiguring(child);
		}
		internal bool ShouldAdd(ModelElement element) { return ShouldAddShapeForElement(element); }

		/// <summary>Writes the bounds, the decorator texts and the compartment items.</summary>
		protected internal override void WriteState(XElement item)
		{
			item.Add(new XElement("bounds", new XAttribute("x", bounds.X), new XAttribute("y", bounds.Y), new XAttribute("width", bounds.Width), new XAttribute("height", bounds.Height)));
			foreach (KeyValuePair<string, string> text in decoratorTexts) item.Add(new XElement("decorator", new XAttribute("name", text.Key), new XAttribute("text", text.Value ?? "")));
			foreach (KeyValuePair<string, List<string>> list in compartmentItems)
			{
				item.Add(new XElement("compartment", new XAttribute("name", list.Key), list.Value.Select(i => new XElement("item", i))));
			}
			foreach (KeyValuePair<string, Utilities.ConnectorDecoratorPosition> label in decoratorPositions) item.Add(new XElement("label", new XAttribute("name", label.Key), new XAttribute("position", label.Value)));
		}
		/// <summary>Reads what <see cref="WriteState"/> wrote.</summary>
		protected internal override void ReadState(XElement item)
		{
			InitializeInstanceResources();
			XElement box = item.Element("bounds");
			if (box != null) AbsoluteBoundingBox = new RectangleD((double)box.Attribute("x"), (double)box.Attribute("y"), (double)box.Attribute("width"), (double)box.Attribute("height"));
			foreach (XElement text in item.Elements("decorator")) SetDecoratorText((string)text.Attribute("name"), (string)text.Attribute("text"));
			foreach (XElement list in item.Elements("compartment")) SetCompartmentItems((string)list.Attribute("name"), list.Elements("item").Select(i => i.Value).ToList());
			foreach (XElement label in item.Elements("label")) SetDecoratorPosition((string)label.Attribute("name"), (Utilities.ConnectorDecoratorPosition)Enum.Parse(typeof(Utilities.ConnectorDecoratorPosition), (string)label.Attribute("position")));
		}

		/// <summary>Fills the decorators and compartments from the element shown.</summary>
		public virtual void UpdateFromModel()
		{
			foreach (DecoratorMapping mapping in GetDecoratorMappings()) mapping.Update(this);
		}
	}

	/// <summary>A shape with an outline.</summary>
	public abstract class NodeShape : ShapeElement
	{
		private readonly List<PointD> connectionPoints = new List<PointD>();

		/// <summary>Makes the shape.</summary>
		protected NodeShape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The size of a new shape.</summary>
		public virtual SizeD DefaultSize { get { return new SizeD(1, 1); } }
		/// <summary>The outline.</summary>
		public virtual ShapeGeometry ShapeGeometry { get { return ShapeGeometries.Rectangle; } }
		/// <summary>Whether the shape can be expanded and collapsed.</summary>
		public virtual bool CanExpandAndCollapse { get { return false; } }
		/// <summary>Whether connectors attach at fixed points.</summary>
		public virtual bool HasConnectionPoints { get { return false; } }
		/// <summary>The fixed points where connectors attach.</summary>
		public IList<PointD> ConnectionPoints { get { return connectionPoints; } }
		/// <summary>Makes the fixed points for a connector.</summary>
		public virtual void CreateConnectionPoint(LinkShape link) { }
		/// <summary>Adds a fixed point.</summary>
		public void CreateConnectionPoint(PointD point, LinkShape link) { connectionPoints.Add(point); }
		/// <summary>The fill color.</summary>
		protected virtual Color FillColorStorage { get; set; }
		/// <summary>The outline color.</summary>
		protected virtual Color OutlineColorStorage { get; set; }
		/// <summary>The fill color.</summary>
		public Color FillColor { get { return FillColorStorage; } }
		/// <summary>The outline color.</summary>
		public Color OutlineColor { get { return OutlineColorStorage; } }
	}

	/// <summary>A shape that connects others.</summary>
	public abstract class LinkShape : ShapeElement
	{
		/// <summary>Makes the shape.</summary>
		protected LinkShape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
	}

	/// <summary>A link decorator at a connector's end.</summary>
	public class LinkDecorator
	{
		private LinkDecorator(string name) { Name = name; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>A hollow arrow.</summary>
		public static readonly LinkDecorator DecoratorEmptyArrow = new LinkDecorator("EmptyArrow");
	}

	/// <summary>A connector between two node shapes.</summary>
	public abstract class BinaryLinkShape : LinkShape
	{
		private NodeShape fromShape;
		private NodeShape toShape;
		private LinkDecorator decoratorTo;

		/// <summary>Makes the connector.</summary>
		protected BinaryLinkShape(Partition partition, ModelDataBag bag) : base(partition, bag) { }
		/// <summary>The source shape.</summary>
		public NodeShape FromShape { get { return fromShape; } set { NodeShape old = fromShape; Store.CheckInTransaction(); fromShape = value; Store.Record(() => fromShape = old); } }
		/// <summary>The target shape.</summary>
		public NodeShape ToShape { get { return toShape; } set { NodeShape old = toShape; Store.CheckInTransaction(); toShape = value; Store.Record(() => toShape = old); } }
		/// <summary>The decorator at the target end.</summary>
		public LinkDecorator DecoratorTo { get { return decoratorTo; } set { decoratorTo = value; } }
		/// <summary>The line style.</summary>
		protected virtual DashStyle DashStyleStorage { get; set; }
		/// <summary>The line color.</summary>
		protected virtual Color ColorStorage { get; set; }
		/// <summary>The line color.</summary>
		public Color Color { get { return ColorStorage; } }
		/// <summary>Connects the two shapes and routes the line.</summary>
		public void Connect(NodeShape from, NodeShape to)
		{
			FromShape = from;
			ToShape = to;
			if (from.HasConnectionPoints) from.CreateConnectionPoint(this);
			if (to.HasConnectionPoints) to.CreateConnectionPoint(this);
			RipUp();
		}
		/// <summary>Writes the shape state and the shapes connected.</summary>
		protected internal override void WriteState(XElement item)
		{
			base.WriteState(item);
			if (FromShape != null) item.Add(new XAttribute("from", FromShape.Id));
			if (ToShape != null) item.Add(new XAttribute("to", ToShape.Id));
		}
		/// <summary>Reads what <see cref="WriteState"/> wrote.</summary>
		protected internal override void ReadState(XElement item)
		{
			base.ReadState(item);
			if (item.Attribute("from") != null) FromShape = (NodeShape)Store.ElementDirectory.GetElement(new Guid((string)item.Attribute("from")));
			if (item.Attribute("to") != null) ToShape = (NodeShape)Store.ElementDirectory.GetElement(new Guid((string)item.Attribute("to")));
		}
		/// <summary>Routes the line again between its shapes' centers.</summary>
		public void RipUp()
		{
			if (FromShape == null || ToShape == null) return;
			PointD a = FromShape.AbsoluteBoundingBox.Center, b = ToShape.AbsoluteBoundingBox.Center;
			AbsoluteBoundingBox = new RectangleD(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
		}
	}
}
