using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// The domain rule class for the StartState.
	/// Rule: There can be only one StartState per StateMachine.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.StartState), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStartStateAddRule : AddRule
	{
		public override void ElementAdded(
			ElementAddedEventArgs e
		)
		{
			EvtaTro.StateMachineDesigner.DomainModel.StartState startStateLoc = e.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.StartState;
			// The first StartState added becomes the machine's StartState; any other StartState
			// added aborts the transaction.
			if(null == startStateLoc.StateMachine.StartState)
				startStateLoc.StateMachine.StartState = startStateLoc;
			else if(startStateLoc != startStateLoc.StateMachine.StartState)
				throw new InvalidOperationException("Only one Start State in State Machine is permitted!");
		}
	}

	/// <summary>
	/// The domain rule class for the StartState.
	/// Rule: remove reference to StartState from parent StateMachine if the first one has been removed.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.StartState), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStartStateRemovingRule : RemovingRule
	{
		public override void ElementRemoving(
			ElementRemovingEventArgs e
		)
		{
			EvtaTro.StateMachineDesigner.DomainModel.StartState startStateLoc = e.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.StartState;
			// Clears the reference only when the removed state is the current StartState, so a
			// later add is accepted again.
			if(startStateLoc == startStateLoc.StateMachine.StartState)
				startStateLoc.StateMachine.StartState = null;
		}
	}
}
