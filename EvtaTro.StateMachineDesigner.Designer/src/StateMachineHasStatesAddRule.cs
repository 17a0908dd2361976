using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams; using EvtaTro.StateMachineDesigner.DomainModel;
namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// ElementAdded rule for diagram fixup.  Creates diagram elements for any
	/// domain elements that do not already have them.
	/// </summary>
	[RuleOn(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasStates), FireTime=TimeToFire.TopLevelCommit, Priority=300010)]
	public sealed class StateMachineHasStatesAddRule : AddRule
	{
		/// <summary>
		/// RuleMethod
		/// </summary>
		/// <param name="e"><see cref="Microsoft.VisualStudio.Modeling.ElementAddedEventArgs"/> instance.</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The rule is registered only for StateMachineHasStates links, so this cast is
			// expected to succeed.
			global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasStates link = e.ModelElement as global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasStates;

			// Shapes are created only when both the state and its owning state machine are set.
			if ( !(link.States == null) && !(link.StateMachine == null))
			{
				Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(link.StateMachine, link.States);
			}
		}
	}
}
