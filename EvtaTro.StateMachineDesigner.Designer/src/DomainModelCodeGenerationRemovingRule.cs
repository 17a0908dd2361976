using System;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// The domain rule class for the CodeGeneration.
	/// Rule: CodeGeneration can only be removed together with its State Machine.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration), FireTime = TimeToFire.TopLevelCommit)]
	public sealed class DomainModelCodeGenerationRemovingRule : RemovingRule
	{
		public override void ElementRemoving(
			ElementRemovingEventArgs e
		)
		{
			EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration codeGenerationLoc = e.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration;
			// The rule fires at top-level commit, so a CodeGeneration removed on its own, while
			// its StateMachine stays, aborts the whole transaction.
			if(!codeGenerationLoc.StateMachine.IsRemoving)
				throw new InvalidOperationException("Remove CodeGeneration operation is disabled!");
		}
	}
}
