/*
 * Draws a Transition as a connector with an empty arrowhead at its target end and one text
 * decorator above the line, which its mapping binds to a domain attribute. A change rule, run at
 * top-level commit, reacts when a transition's trigger, guard or activity changes. It resolves the
 * matching event, condition or statement through the code-generation element of the state machine
 * that owns the source state. It then rebuilds the notation text in the form
 * trigger[guard]/activity. The connector and the rule share no fields, and the rule works only on
 * the domain element.
 */
namespace EvtaTro.StateMachineDesigner.Designer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
	using Microsoft.VisualStudio.Modeling.Utilities;

	/// <summary>
	/// TransitionConnector is a BinaryLinkShape. This means that this shape can make a visual connection between two shapes.
	/// </summary>
	[Serializable]
	[MetaClass("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3")]
	[ShapeFor(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition))]
	[MetaObject("dcb195f5-f8f8-48fb-9589-f3a26e9ea22b", "TransitionConnector")]
	[ToolboxItemFilter("StateMachineLanguageDiagram", ToolboxItemFilterType.Require)]
	[CLSCompliant(true)]

	public class TransitionConnector : Connector
	{
		/// <summary>
		/// Hides the inherited constant; MetaClassGuid at the end of the class is parsed from this
		/// same string.
		/// </summary>
		public new const string MetaClassGuidString = "dcb195f5-f8f8-48fb-9589-f3a26e9ea22b";

		#region Static Properties
		/// <summary>
		/// The decorator's default text is empty; the text it shows comes through the Notation
		/// mapping below.
		/// </summary>
		private static readonly DecoratorDescription[] decoratorDescriptions = new DecoratorDescription[] { 
				new TextConnectorDecoratorDescription("Notation", ConnectorDecoratorPosition.Top, ""),
		};
		/// <summary>
		/// The name "Notation" must match the decorator description above for the framework to pair
		/// them.
		/// </summary>
		private static readonly DecoratorMapping[] decoratorMappings = new DecoratorMapping[] { 
				new SimpleDecoratorMapping(
					"Notation", 
					"89148bc1-a744-4eb8-8ae4-c8565ceb4739"),
		};

		/// <summary>
		/// Info on the decorators for this shape type.
		/// </summary> 
		public override DecoratorDescription[] GetDecoratorDescriptions()
		{
			return decoratorDescriptions;
		}
		/// <summary>
		/// Info on relationship between the decorators and the domain model.
		/// </summary>
		public override DecoratorMapping[] GetDecoratorMappings()
		{
			return decoratorMappings;
		}

		/// <summary>
		/// Calls the base setup first, then gives each connector an empty arrowhead at its target
		/// end.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			DecoratorTo = LinkDecorator.DecoratorEmptyArrow;
		}
		#endregion

		#region Variability

		/// <summary>
		/// Per-instance dash style, stored in the field below and starting solid.
		/// </summary>
		[Variability(Variability.Instance)]
		protected override DashStyle DashStyleStorage
		{
			get
			{
				return dashStyleStorage;
			}
			set
			{
				dashStyleStorage = value;
			}
		}
		/// <summary>
		/// Per-instance line color, starting black.
		/// </summary>
		[Variability(Variability.Instance)]
		protected override Color ColorStorage
		{
			get
			{
				return colorStorage;
			}
			set
			{
				colorStorage = value;
			}
		}

		private DashStyle dashStyleStorage = DashStyle.Solid;
		private Color colorStorage = Color.Black;
		#endregion // Variability

		#region Constructor, ClassStyleSet override, shape fields
		/// <summary>
		/// TransitionConnector Constructor
		/// </summary>
		public TransitionConnector(Store store, ModelDataBag modelDataBag)
			: base(store.DefaultPartition, modelDataBag)
		{
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector CreateTransitionConnector(Store store)
		{
			// Forwards to the partition overload using the store's default partition.
			return CreateTransitionConnector(store.DefaultPartition);
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector CreateAndInitializeTransitionConnector(Store store, AttributeAssignment[] assignments)
		{
			return CreateAndInitializeTransitionConnector(store.DefaultPartition, assignments);
		}
		private static StyleSet classStyleSet = null;
		/// <summary>
		/// Returns predefined Class style set for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Built on first use and kept in a static field, so every connector shares one
				// style set.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Gets a collection of some the properties defined on this shape, used to customize how they are displayed.
		/// </summary>
		public override ShapeFieldCollection ShapeFields
		{
			get
			{
				// Same lazy, shared pattern as the style set.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		private static ShapeFieldCollection shapeFields = null;

		#endregion
		#region Custom code
		/// <summary>
		/// TransitionConnector Constructor
		/// </summary>
		public TransitionConnector(Partition partition, ModelDataBag modelDataBag)
			: base(partition, modelDataBag)
		{
		}
		/// <summary>
		/// The element factory builds the connector from its type; the cast expects it to return
		/// this class.
		/// </summary>
		public static global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector CreateTransitionConnector(Partition partition)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector)partition.ElementFactory.CreateElement(
		  typeof(global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector));
		}
		/// <summary>
		/// Also applies the given attribute assignments to the new connector.
		/// </summary>
		public static global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector CreateAndInitializeTransitionConnector(Partition partition, AttributeAssignment[] assignments)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector)partition.ElementFactory.CreateElement(
			typeof(global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector),
			assignments);
		}
		#endregion
		/// <summary>
		/// A static field initializer, so the constant is parsed once when the class is first used.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	}
}

namespace EvtaTro.StateMachineDesigner.Designer
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Utilities;

	/// <summary>
	/// Keeps a transition's code references and notation in step with its trigger, guard and activity.
	/// </summary>
	[RuleOn(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition), FireTime= TimeToFire.TopLevelCommit)]
	public sealed class DomainModelTransitionChangeRule : ChangeRule
	{
		#region ElementAttributeChanged
		    /// <summary>
		    /// Runs for any attribute change on a Transition once the outermost transaction
		    /// commits; only trigger, guard and activity changes are acted on.
		    /// </summary>
		    public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e)
			{
				global::EvtaTro.StateMachineDesigner.DomainModel.Transition transition = (global::EvtaTro.StateMachineDesigner.DomainModel.Transition)e.ModelElement;
				// Each lookup goes from the source state to its state machine and that machine's
				// code-generation element, so the transition must have a source state whose state
				// machine has one.
				if(e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TriggerMetaAttributeGuid)
					transition.Event = transition.TransitionFrom.StateMachine.CodeGeneration.GetEvent(transition.Trigger);
				if(e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.GuardMetaAttributeGuid)
					transition.Condition = transition.TransitionFrom.StateMachine.CodeGeneration.GetCondition(transition.Guard);
				if(e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.ActivityMetaAttributeGuid)
					transition.Statement = transition.TransitionFrom.StateMachine.CodeGeneration.GetStatement(transition.Activity);

				// Notation is rebuilt only for these three attributes; a change to Notation
				// itself, such as the assignment below, does not rebuild it.
				if(e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TriggerMetaAttributeGuid ||
					e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.GuardMetaAttributeGuid ||
					e.MetaAttribute.Id == global::EvtaTro.StateMachineDesigner.DomainModel.Transition.ActivityMetaAttributeGuid)
				{
					// For example, trigger "tick", guard "ready" and empty activity give
					// "tick[ready]", while trigger "go", empty guard and activity "run()" give
					// "go/run()".
					string notation = transition.Trigger;
					if("" != transition.Guard) 
						notation += "[" + transition.Guard + "]";
					if("" != transition.Activity) 
						notation += "/" + transition.Activity;

					// Writing Notation inside the rule makes that write part of the same commit.
					transition.Notation = notation;
				}
		
			}
		#endregion
    }
}
