/*
 * Adds a validation rule, run when a model is opened, saved or validated from the menu, that logs
 * a "TransitionWrong" error against this transition when its Trigger does not suit its source
 * state.
 */
#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region TransitionMustBeTriggered

	public partial class Transition
	{
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategory.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategory.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategory.Menu)]
		private void ValidateTransition(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			if (TransitionFrom is global::EvtaTro.StateMachineDesigner.DomainModel.StartState)
			{
				// A transition leaving a StartState must have an empty Trigger, and any other
				// transition must not have an empty one.
				if ("" != Trigger)
				{
					context.LogError("Transition from Start State cannot be triggered", "TransitionWrong", new global::Microsoft.VisualStudio.Modeling.ModelElement[] { this });
				}
			}
			else if ("" == Trigger)
			{
				context.LogError("Transition must be triggered", "TransitionWrong", new global::Microsoft.VisualStudio.Modeling.ModelElement[] { this });
			}
		}
	}

	#endregion
}
#pragma warning restore 1591
