// Stand-in for the DSL Tools diagrams runtime (Microsoft.VisualStudio.Modeling.Diagrams) of Visual Studio 2005:
// decorators and compartments, and the mappings that fill them from the model.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Utilities;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Where a decorator sits on a shape.</summary>
	public enum ShapeDecoratorPosition
	{
		/// <summary>Top.</summary>
		Top,
		/// <summary>Bottom.</summary>
		Bottom,
		/// <summary>Inside, top center.</summary>
		InnerTopCenter,
		/// <summary>Center.</summary>
		Center,
		/// <summary>Below the shape.</summary>
		OuterBottomCenter,
	}

	/// <summary>A decorator of a shape class.</summary>
	public abstract class DecoratorDescription
	{
		/// <summary>Creates the description.</summary>
		protected DecoratorDescription(string name, string defaultText) { Name = name; DefaultText = defaultText; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>The text shown before the model sets one.</summary>
		public string DefaultText { get; private set; }
	}

	/// <summary>A text on a shape.</summary>
	public class TextShapeDecoratorDescription : DecoratorDescription
	{
		/// <summary>Creates the description.</summary>
		public TextShapeDecoratorDescription(string name, ShapeDecoratorPosition position, string defaultText) : base(name, defaultText) { Position = position; }
		/// <summary>The position.</summary>
		public ShapeDecoratorPosition Position { get; private set; }
	}

	/// <summary>The expand/collapse button of a shape.</summary>
	public class ExpandCollapseDecoratorDescription : DecoratorDescription
	{
		/// <summary>Creates the description.</summary>
		public ExpandCollapseDecoratorDescription(string name, ShapeDecoratorPosition position) : base(name, null) { Position = position; }
		/// <summary>The position.</summary>
		public ShapeDecoratorPosition Position { get; private set; }
	}

	/// <summary>A text on a connector.</summary>
	public class TextConnectorDecoratorDescription : DecoratorDescription
	{
		/// <summary>Creates the description.</summary>
		public TextConnectorDecoratorDescription(string name, ConnectorDecoratorPosition position, string defaultText) : base(name, defaultText) { Position = position; }
		/// <summary>The position.</summary>
		public ConnectorDecoratorPosition Position { get; private set; }
	}

	/// <summary>Maps a decorator to the element shown.</summary>
	public abstract class DecoratorMapping
	{
		/// <summary>Creates the mapping.</summary>
		protected DecoratorMapping(string decoratorName) { DecoratorName = decoratorName; }
		/// <summary>The decorator.</summary>
		public string DecoratorName { get; private set; }
		/// <summary>Sets the decorator's text on the shape from its element.</summary>
		public abstract void Update(ShapeElement shape);
	}

	/// <summary>A decorator that shows a domain attribute of the element.</summary>
	public class SimpleDecoratorMapping : DecoratorMapping
	{
		/// <summary>Creates the mapping.</summary>
		public SimpleDecoratorMapping(string decoratorName, string metaAttributeId) : base(decoratorName) { MetaAttributeId = new Guid(metaAttributeId); }
		/// <summary>The attribute.</summary>
		public Guid MetaAttributeId { get; private set; }

		/// <inheritdoc/>
		public override void Update(ShapeElement shape)
		{
			ModelElement element = shape.ModelElement;
			MetaAttributeInfo attribute = shape.Store.MetaDataDirectory.FindMetaAttribute(MetaAttributeId);
			if (element == null || attribute == null || !attribute.MetaClass.ImplementationClass.IsInstanceOfType(element)) return;
			object value = attribute.GetValue(element);
			shape.SetDecoratorText(DecoratorName, value == null ? "" : value.ToString());
		}

		/// <summary>Updates the decorators of the element's shapes that show the changed attribute.</summary>
		public static void UpdateDecoratorsFromObjectModel(ModelElement element, Guid metaAttributeId)
		{
			foreach (ShapeElement shape in element.PresentationRolePlayers.OfType<ShapeElement>())
			{
				foreach (SimpleDecoratorMapping mapping in shape.GetDecoratorMappings().OfType<SimpleDecoratorMapping>().Where(m => m.MetaAttributeId == metaAttributeId))
				{
					mapping.Update(shape);
				}
			}
		}
	}

	/// <summary>A compartment of a shape class.</summary>
	public abstract class CompartmentDescription
	{
		/// <summary>Creates the description.</summary>
		protected CompartmentDescription(string name, string title) { Name = name; Title = title; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>The title.</summary>
		public string Title { get; private set; }
	}

	/// <summary>A compartment that lists items.</summary>
	public class ListCompartmentDescription : CompartmentDescription
	{
		/// <summary>Creates the description.</summary>
		public ListCompartmentDescription(string name, string title, Color titleFillColor, object titleFillVariability, Color fillColor, object fillVariability) : base(name, title) { }
	}

	/// <summary>Maps a compartment to the elements it lists.</summary>
	public abstract class CompartmentMapping
	{
		/// <summary>Creates the mapping.</summary>
		protected CompartmentMapping(string compartmentName) { CompartmentName = compartmentName; }
		/// <summary>The compartment.</summary>
		public string CompartmentName { get; private set; }
		/// <summary>Sets the compartment's items on the shape from its element.</summary>
		public abstract void Update(ShapeElement shape);
		/// <summary>The relationship whose links the compartment lists.</summary>
		public abstract Type RelationshipType { get; }
	}

	/// <summary>A compartment that lists, by one of their attributes, the elements linked to the element shown.</summary>
	public class ListCompartmentMapping : CompartmentMapping
	{
		private readonly Type relationshipType;

		/// <summary>Creates the mapping: the items' display attribute, the relationship, the items' role, the owner's role and the items' class.</summary>
		public ListCompartmentMapping(string compartmentName, string displayMetaAttributeId, Type relationshipType, string itemsMetaRoleId, string ownerMetaRoleId, string itemMetaClassId)
			: base(compartmentName)
		{
			DisplayMetaAttributeId = new Guid(displayMetaAttributeId);
			this.relationshipType = relationshipType;
			ItemsMetaRoleId = new Guid(itemsMetaRoleId);
			OwnerMetaRoleId = new Guid(ownerMetaRoleId);
		}
		/// <summary>The items' display attribute.</summary>
		public Guid DisplayMetaAttributeId { get; private set; }
		/// <summary>The role the items play.</summary>
		public Guid ItemsMetaRoleId { get; private set; }
		/// <summary>The role the owner plays.</summary>
		public Guid OwnerMetaRoleId { get; private set; }
		/// <inheritdoc/>
		public override Type RelationshipType { get { return relationshipType; } }

		/// <summary>The elements the compartment lists on the shape, in order.</summary>
		public IList<ModelElement> GetItemElements(ShapeElement shape)
		{
			if (shape.ModelElement == null) return new ModelElement[0];
			return shape.ModelElement.GetElementLinks(OwnerMetaRoleId).Cast<ElementLink>().Where(l => !l.IsRemoving)
				.Select(l => l.GetRolePlayer(ItemsMetaRoleId)).Where(i => i != null && !i.IsRemoving).ToList();
		}

		/// <summary>The text an item shows: its display attribute.</summary>
		public string GetItemText(ModelElement item)
		{
			MetaAttributeInfo display = item.Store.MetaDataDirectory.FindMetaAttribute(DisplayMetaAttributeId);
			return display == null ? item.ToString() : Convert.ToString(display.GetValue(item));
		}

		/// <inheritdoc/>
		public override void Update(ShapeElement shape)
		{
			if (shape.ModelElement == null) return;
			shape.SetCompartmentItems(CompartmentName, GetItemElements(shape).Select(GetItemText).ToList());
		}
	}

	/// <summary>Keeps compartments in step with the links they list.</summary>
	public static class CompartmentRuleHelper
	{
		/// <summary>Updates the compartments of the owner's shapes that list links of the link's relationship.</summary>
		public static void HandleCompartmentUpdate(ElementLink link, Type ownerType)
		{
			if (link == null) return;
			foreach (ModelElement owner in link.MetaRelationship.MetaRoles.Select(r => link.GetRolePlayer(r)).Where(p => p != null && ownerType.IsInstanceOfType(p) && !p.IsRemoved))
			{
				UpdateCompartments(owner, link.GetType());
			}
		}

		/// <summary>Updates the compartments of the old and new owner of a link.</summary>
		public static void HandleRolePlayerChangedRule(ElementLink link, ModelElement oldRolePlayer, ModelElement newRolePlayer)
		{
			if (oldRolePlayer != null && !oldRolePlayer.IsRemoved) UpdateCompartments(oldRolePlayer, link.GetType());
			if (newRolePlayer != null) UpdateCompartments(newRolePlayer, link.GetType());
		}

		/// <summary>Updates the compartments of the element's shapes that list links of the relationship.</summary>
		public static void UpdateCompartments(ModelElement owner, Type relationshipType)
		{
			foreach (ICompartmentShape shape in owner.PresentationRolePlayers.OfType<ICompartmentShape>())
			{
				foreach (CompartmentMapping mapping in shape.GetCompartmentMappings().Where(m => m.RelationshipType.IsAssignableFrom(relationshipType)))
				{
					mapping.Update((ShapeElement)shape);
				}
			}
		}
	}

	/// <summary>A shape with compartments.</summary>
	public interface ICompartmentShape
	{
		/// <summary>The compartments of the class.</summary>
		CompartmentDescription[] GetCompartmentDescriptions();
		/// <summary>How compartments map to the model.</summary>
		CompartmentMapping[] GetCompartmentMappings();
	}
}

namespace Microsoft.VisualStudio.Modeling.Utilities
{
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>Where a decorator sits on a connector.</summary>
	public enum ConnectorDecoratorPosition
	{
		/// <summary>Above, at the source.</summary>
		TopFrom,
		/// <summary>Below, at the source.</summary>
		BottomFrom,
		/// <summary>Above, at the target.</summary>
		TopTo,
		/// <summary>Below, at the target.</summary>
		BottomTo,
		/// <summary>Above, in the middle.</summary>
		TopMiddle,
		/// <summary>Below, in the middle.</summary>
		BottomMiddle,
		/// <summary>Above the line: in the middle.</summary>
		Top = TopMiddle,
	}

	/// <summary>A decorator instance on a connector.</summary>
	public class ConnectorDecorator
	{
		private readonly ShapeElement shape;
		/// <summary>Creates the decorator of a shape.</summary>
		public ConnectorDecorator(ShapeElement shape, TextConnectorDecoratorDescription description)
		{
			this.shape = shape;
			Name = description.Name;
		}
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>Where it sits.</summary>
		public ConnectorDecoratorPosition Position
		{
			get { return shape.GetDecoratorPosition(Name); }
			set { shape.SetDecoratorPosition(Name, value); }
		}
		/// <summary>Its text.</summary>
		public string Text { get { return shape.GetDecoratorText(Name); } }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Keeps the compartments that list an element in step with a change of its attributes.</summary>
	[RuleOn(typeof(ModelElement), FireTime = TimeToFire.TopLevelCommit, Priority = int.MaxValue)]
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
		public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e)
		{
			foreach (ElementLink link in e.ModelElement.GetAllElementLinks())
			{
				foreach (ModelElement owner in link.LinkedElements.Where(p => p != null && p != e.ModelElement && !p.IsRemoved))
				{
					CompartmentRuleHelper.UpdateCompartments(owner, link.GetType());
				}
			}
		}
	}
}
