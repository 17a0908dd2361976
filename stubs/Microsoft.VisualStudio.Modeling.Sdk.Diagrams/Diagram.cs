// Stand-in for the DSL Tools diagrams runtime (Microsoft.VisualStudio.Modeling.Diagrams) of Visual Studio 2005:
// the diagram, its fix-up of shapes for new elements, the grid flag, and the mouse actions a view hands it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The diagram: the top shape, holding the shapes and connectors of its element's model.</summary>
	public abstract class Diagram : NodeShape
	{
		private bool showGrid = true;

		/// <summary>Makes the diagram.</summary>
		protected Diagram(Partition partition, ModelDataBag bag) : base(partition, bag) { }

		/// <summary>Whether the grid shows; a view setting, not a model change.</summary>
		public bool ShowGrid { get { return showGrid; } set { showGrid = value; } }
		/// <summary>The view showing the diagram, or null.</summary>
		public DiagramView ActiveDiagramView { get; set; }

		/// <summary>Writes the given shapes (the diagram: all its shapes) as an EMF file.</summary>
		public void CreateMetafile(object[] shapes, string fileName)
		{
			EmfWriter.Write(shapes, fileName);
		}
		/// <summary>The mouse entered the view.</summary>
		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs) { }
		/// <summary>A connect action ended.</summary>
		protected void OnConnectActionDeactivated(object sender, EventArgs e)
		{
			if (ActiveDiagramView != null) ActiveDiagramView.DiagramClientView.ActiveMouseAction = null;
		}

		/// <summary>The shape of this diagram that shows the element, or null.</summary>
		public ShapeElement FindShapeFor(ModelElement element)
		{
			if (element == null) return null;
			return element.PresentationRolePlayers.OfType<ShapeElement>().FirstOrDefault(s => s.Diagram == this && s != this);
		}

		/// <summary>Gives a new element a shape on each diagram of its parent that wants one, once.</summary>
		public static void FixUpDiagram(ModelElement parentElement, ModelElement childElement)
		{
			if (parentElement == null || childElement == null || childElement.IsRemoved) return;
			foreach (Diagram diagram in parentElement.PresentationRolePlayers.OfType<Diagram>().ToList())
			{
				if (diagram.FindShapeFor(childElement) != null || !diagram.ShouldAdd(childElement)) continue;
				Type shapeType = diagram.ShapeTypeFor(childElement);
				if (shapeType == null) continue;
				ShapeElement shape = (ShapeElement)diagram.Partition.ElementFactory.CreateElement(shapeType);
				shape.ModelElement = childElement;
				NodeShape node = shape as NodeShape;
				if (node != null) node.AbsoluteBoundingBox = diagram.FreePlace(node.DefaultSize);
				shape.UpdateFromModel();
				diagram.Configure(shape);
				diagram.Partition.ElementFactory.CreateElementLink(typeof(ParentShapeContainsNestedChildShapes),
					new RoleAssignment(ParentShapeContainsNestedChildShapes.ParentShapeMetaRoleGuid, diagram),
					new RoleAssignment(ParentShapeContainsNestedChildShapes.NestedChildShapesMetaRoleGuid, shape));
			}
		}

		private Type ShapeTypeFor(ModelElement element)
		{
			Type best = null;
			foreach (MetaClassInfo metaClass in Store.MetaDataDirectory.MetaClasses)
			{
				Type type = metaClass.ImplementationClass;
				ShapeForAttribute shapeFor = (ShapeForAttribute)Attribute.GetCustomAttribute(type, typeof(ShapeForAttribute), false);
				if (shapeFor == null || typeof(Diagram).IsAssignableFrom(type) || !shapeFor.ElementType.IsInstanceOfType(element)) continue;
				if (shapeFor.ElementType == element.GetType()) return type;
				best = best ?? type;
			}
			return best;
		}

		/// <summary>A place for a new shape: right of the shapes on the diagram, in rows.</summary>
		public RectangleD FreePlace(SizeD size)
		{
			List<NodeShape> nodes = NestedChildShapes.OfType<NodeShape>().ToList();
			double x = 0.5, y = 0.5;
			foreach (NodeShape node in nodes)
			{
				RectangleD box = node.AbsoluteBoundingBox;
				if (box.Y < 0.5 + 1.5) x = Math.Max(x, box.X + box.Width + 0.5);
			}
			if (x > 10)
			{
				x = 0.5;
				y = nodes.Max(n => n.AbsoluteBoundingBox.Y + n.AbsoluteBoundingBox.Height) + 0.5;
			}
			return new RectangleD(x, y, size.Width, size.Height);
		}
	}

	/// <summary>A view of a diagram.</summary>
	public class DiagramView
	{
		/// <summary>Creates a view with its client area.</summary>
		public DiagramView() { DiagramClientView = new DiagramClientView(this); }
		/// <summary>The diagram shown.</summary>
		public Diagram Diagram { get; set; }
		/// <summary>The client area.</summary>
		public DiagramClientView DiagramClientView { get; private set; }
		/// <summary>The filter strings of the toolbox item the user picked, if any.</summary>
		public ICollection<ToolboxItemFilterAttribute> SelectedToolboxItemFilters { get; set; }
		/// <summary>Whether the picked toolbox item carries the filter string.</summary>
		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			return SelectedToolboxItemFilters != null && SelectedToolboxItemFilters.Any(f => f.FilterString == filterString);
		}
	}

	/// <summary>The client area of a diagram view, where mouse actions run.</summary>
	public class DiagramClientView
	{
		internal DiagramClientView(DiagramView view) { DiagramView = view; }
		/// <summary>The view.</summary>
		public DiagramView DiagramView { get; private set; }
		/// <summary>The mouse action in force, or null.</summary>
		public MouseAction ActiveMouseAction { get; set; }
	}

	/// <summary>A mouse event on a diagram.</summary>
	public class DiagramPointEventArgs : EventArgs
	{
		/// <summary>Creates the event.</summary>
		public DiagramPointEventArgs(DiagramClientView view, PointD point) { DiagramClientView = view; MousePosition = point; }
		/// <summary>The client area.</summary>
		public DiagramClientView DiagramClientView { get; private set; }
		/// <summary>Where.</summary>
		public PointD MousePosition { get; private set; }
	}

	/// <summary>What the mouse does on a diagram.</summary>
	public abstract class MouseAction
	{
		/// <summary>Creates the action on a diagram.</summary>
		protected MouseAction(Diagram diagram) { Diagram = diagram; }
		/// <summary>The diagram.</summary>
		public Diagram Diagram { get; private set; }
		/// <summary>Raised when the action ends.</summary>
		public event EventHandler MouseActionDeactivated;
		/// <summary>Ends the action.</summary>
		protected void Deactivate()
		{
			if (MouseActionDeactivated != null) MouseActionDeactivated(this, EventArgs.Empty);
		}
	}
}

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>A toolbox item of a modeling designer: its place, caption, icon, tab and the prototype it merges.</summary>
	public class ModelingToolboxItem
	{
		/// <summary>Creates the item.</summary>
		public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabId, string tabName, string helpKeyword, string description, ElementGroupPrototype prototype, ICollection<ToolboxItemFilterAttribute> filters)
		{
			Id = id;
			Position = position;
			DisplayName = displayName;
			Bitmap = bitmap;
			TabId = tabId;
			TabName = tabName;
			HelpKeyword = helpKeyword;
			Description = description;
			Prototype = prototype;
			Filters = filters == null ? new List<ToolboxItemFilterAttribute>() : filters.ToList();
		}
		/// <summary>The id.</summary>
		public string Id { get; private set; }
		/// <summary>The position on its tab.</summary>
		public int Position { get; private set; }
		/// <summary>The caption.</summary>
		public string DisplayName { get; private set; }
		/// <summary>The icon.</summary>
		public Bitmap Bitmap { get; private set; }
		/// <summary>The tab's id.</summary>
		public string TabId { get; private set; }
		/// <summary>The tab's caption.</summary>
		public string TabName { get; private set; }
		/// <summary>The help keyword.</summary>
		public string HelpKeyword { get; private set; }
		/// <summary>The description.</summary>
		public string Description { get; private set; }
		/// <summary>What a drop merges into the model, or null for a tool.</summary>
		public ElementGroupPrototype Prototype { get; private set; }
		/// <summary>The filter strings.</summary>
		public IList<ToolboxItemFilterAttribute> Filters { get; private set; }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	/// <summary>How connectors are routed; this stand-in draws them straight.</summary>
	public enum VGRoutingStyle
	{
		/// <summary>Straight lines.</summary>
		VGRouteStraight,
	}
}
