/*
 * Store rules that keep the state machine diagram in step with its domain model. Attribute changes
 * on State or Transition refresh the shape decorators mapped to those attributes. Links that add,
 * remove or move items in a CodeGeneration or State list go to CompartmentRuleHelper, which
 * updates the owning element's compartment. New Transition links and new TransitionConnector
 * shapes on the language diagram are passed to Diagram.FixUpDiagram. Retargeted transitions
 * repoint the ends of their existing connectors instead of replacing them.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using EvtaTro.StateMachineDesigner.DomainModel;

namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// Passes the changed element and the id of the changed attribute, so SimpleDecoratorMapping
	/// can match the attribute to the decorators that show it.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.State), FireTime=TimeToFire.LocalCommit)]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.Transition), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelSimpleDecoratorMappingChangesRule : ChangeRule
	{

		/// <summary>
		/// Called when the value of a custom attribute on a ModelElement is changed.
		/// </summary>
		/// <param name="e">ElementAttributeChangedEventArgs</param>
		public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			SimpleDecoratorMapping.UpdateDecoratorsFromObjectModel(e.ModelElement, e.MetaAttribute.Id );
		}
	}

	/// <summary>
	/// The three CodeGeneration list links share this handler, so adding a fourth list link type
	/// also needs its own RuleOn attribute here and on the added and changed rules below.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasStatements))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasConditions))]
	public sealed class CodeGenerationHasListItemRemovedRule : RemoveRule
	{
		/// <summary>
		/// Called when the ModelElement is removed from the store
		/// </summary>
		/// <param name="e">ElementRemovedEventArgs</param>
		public override void ElementRemoved(ElementRemovedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			// If the removed element is not an ElementLink, the cast yields null and that null is
			// passed on as is.
			CompartmentRuleHelper.HandleCompartmentUpdate(e.ModelElement as ElementLink, typeof(CodeGeneration));
		}
	}

	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasConditions))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasStatements))]
	public sealed class CodeGenerationHasListItemAddedRule : AddRule
	{
		/// <summary>
		/// Called when the ModelElement is added to the store.
		/// </summary>
		/// <param name="e">ElementAddedEventArgs</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			CompartmentRuleHelper.HandleCompartmentUpdate(e.ModelElement as ElementLink, typeof(CodeGeneration));
		}
	}

	/// <summary>
	/// The changed end may be either side of the link, so only a CodeGeneration role player
	/// survives the casts below.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasConditions))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasStatements))]
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents))]
	public sealed class CodeGenerationHasListItemChangedRule : RolePlayerChangeRule
	{
		/// <summary>
		/// RolePlayer change rule
		/// </summary>
		/// <param name="e"></param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			// For example, moving an event link from one CodeGeneration to another gives two
			// non-null values; changing the event end instead makes both casts null.
			CodeGeneration oldRolePlayer = e.OldRolePlayer as CodeGeneration;
			CodeGeneration newRolePlayer = e.NewRolePlayer as CodeGeneration;
			CompartmentRuleHelper.HandleRolePlayerChangedRule(e.ElementLink, oldRolePlayer, newRolePlayer);
		}
	}

	/// <summary>
	/// Same add, remove and change pattern as the CodeGeneration rules, applied to a State's
	/// activities list.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities))]
	public sealed class StateHasListItemRemovedRule : RemoveRule
	{
		/// <summary>
		/// Called when the ModelElement is removed from the store
		/// </summary>
		/// <param name="e">ElementRemovedEventArgs</param>
		public override void ElementRemoved(ElementRemovedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			CompartmentRuleHelper.HandleCompartmentUpdate(e.ModelElement as ElementLink, typeof(State));
		}
	}

	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities))]
	public sealed class StateHasListItemAddedRule : AddRule
	{
		/// <summary>
		/// Called when the ModelElement is added to the store.
		/// </summary>
		/// <param name="e">ElementAddedEventArgs</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			CompartmentRuleHelper.HandleCompartmentUpdate(e.ModelElement as ElementLink, typeof(State));
		}
	}

	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities))]
	public sealed class StateHasListItemChangedRule : RolePlayerChangeRule
	{
		/// <summary>
		/// RolePlayer change rule
		/// </summary>
		/// <param name="e"></param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null) throw new System.ArgumentNullException("e");

			// Non-State role players, such as the activity end, become null here.
			State oldRolePlayer = e.OldRolePlayer as State;
			State newRolePlayer = e.NewRolePlayer as State;
			CompartmentRuleHelper.HandleRolePlayerChangedRule(e.ElementLink, oldRolePlayer, newRolePlayer);
		}
	}

	/// <summary>
	/// Runs at local commit with priority 300010, below the 300100 of
	/// ParentShapeContainsNestedChildShapesAddRule.
	/// </summary>
	[RuleOn(typeof(Transition), FireTime = TimeToFire.LocalCommit, Priority = 300010)]
	internal sealed class TransitionAddRule : AddRule
	{
		/// <summary>
		/// Called when the elements added.
		/// </summary>
		/// <param name="e"></param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			
			Transition link = e.ModelElement as Transition;
			if (link != null)
			{
				// Only call fixup if the diagram is present
				IList stateMachines = link.Store.ElementDirectory.GetElements(StateMachine.MetaClassGuid);
				// Fixup needs exactly one root: with zero state machines, or with two or more, the
				// rule does nothing and no connector is requested here.
				if (stateMachines.Count == 1)
				{
					StateMachine rootModelInst = stateMachines[0] as StateMachine;
					if (rootModelInst != null)
					{
						// The single root is passed as the parent, so the new transition is fixed
						// up under that state machine's diagram.
						Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(rootModelInst, link);
					}
				}
			}
		}
	}

	[RuleOn(typeof(Transition), FireTime = TimeToFire.LocalCommit)]
	public sealed class DomainModelRolePlayerConnectorChangeRule : RolePlayerChangeRule
	{
		/// <summary>
		/// RolePlayer change rule
		/// </summary>
		/// <param name="e"></param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			
			// A null new role player leaves nothing to attach to, so the connectors are left
			// unchanged.
			if (e.NewRolePlayer != null)
			{
				// Every presentation of the link is updated, so a transition shown on several
				// diagrams has all of its connectors repointed.
				foreach (PresentationElement pel in e.ElementLink.PresentationRolePlayers)
				{
					BinaryLinkShape roleShape = pel as BinaryLinkShape;
					if (roleShape != null)
					{
						// Update in place rather than delete and create new links; the changed role
						// picks the end, as both ends of a self-transition sit on the old state.
						if (e.MetaRole.Id == Transition.TransitionToMetaRoleGuid && roleShape.ToShape != null && roleShape.ToShape.ModelElement == e.OldRolePlayer)
						{
							// The first shape of the new state is used; if the new state has no
							// shape, the count is 0 and the end becomes null.
							PresentationElementMoveableCollection collection = e.NewRolePlayer.PresentationRolePlayers;
							roleShape.ToShape = collection.Count > 0 ? collection[0] as NodeShape : null;
						}
						else if (roleShape.FromShape != null && roleShape.FromShape.ModelElement == e.OldRolePlayer)
						{
							PresentationElementMoveableCollection collection = e.NewRolePlayer.PresentationRolePlayers;
							roleShape.FromShape = collection.Count > 0 ? collection[0] as NodeShape : null;
						}
					}
				}
			}
		}
	}

}
	
namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// Handles shapes nested in a parent shape, and acts only when the parent is the language
	/// diagram and the child is a transition connector.
	/// </summary>
	[RuleOn(typeof(ParentShapeContainsNestedChildShapes), FireTime=TimeToFire.LocalCommit, Priority=300100)]
	internal sealed class ParentShapeContainsNestedChildShapesAddRule : AddRule
	{
		/// <summary>
		/// Called when the elements added.
		/// </summary>
		/// <param name="e"></param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			ParentShapeContainsNestedChildShapes link = e.ModelElement as ParentShapeContainsNestedChildShapes;
			bool correctLink = false;
			if (link.ParentShape is StateMachineLanguageDiagram)
			{
				if (link.NestedChildShapes is TransitionConnector)
				{
					correctLink = true;
				}
			}
			// Both shapes must be bound to model elements; an unbound diagram or connector skips
			// the fixup.
			if (correctLink && ((ShapeElement)link.ParentShape).ModelElement != null && ((ShapeElement)link.NestedChildShapes).ModelElement != null)
			{
				// The fixup is driven by the model elements behind the diagram and the connector,
				// not by the shapes themselves.
				Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(((ShapeElement)link.ParentShape).ModelElement, ((ShapeElement)link.NestedChildShapes).ModelElement);
			}
		}
	}
}
