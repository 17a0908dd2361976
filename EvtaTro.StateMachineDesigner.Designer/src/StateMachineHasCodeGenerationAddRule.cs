using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams; using EvtaTro.StateMachineDesigner.DomainModel;
namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// ElementAdded rule for diagram fixup.  Creates diagram elements for any
	/// domain elements that do not already have them.
	/// </summary>
	[RuleOn(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasCodeGeneration), FireTime=TimeToFire.TopLevelCommit, Priority=300010)]
	public sealed class StateMachineHasCodeGenerationAddRule : AddRule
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

			// The rule only fires for this link type, so the cast is expected to succeed; a failed
			// cast would leave link null and throw on the next line.
			global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasCodeGeneration link = e.ModelElement as global::EvtaTro.StateMachineDesigner.DomainModel.StateMachineHasCodeGeneration;

			// Runs at top-level commit, so both ends of the link are present before shapes are
			// created for the code generation element.
			if ( !(link.CodeGeneration == null) && !(link.StateMachine == null))
			{
				Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(link.StateMachine, link.CodeGeneration);
			}
		}
	}
}
