using System;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.Designer
{

	/// <summary>
	/// The domain rule class for the Event.
	/// Rule: change Event Notation change effects Event's components.
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.Event), FireTime = TimeToFire.TopLevelCommit)]
	public sealed class DomainModelEventChangeRule : ChangeRule
	{
		public override void ElementAttributeChanged(
			ElementAttributeChangedEventArgs e
		)
		{
			EvtaTro.StateMachineDesigner.DomainModel.Event eventLoc = e.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.Event;
			// Editing Return, Access or Parameters rebuilds Notation as "Return
			// Access(Parameters)", e.g. "void Open(int x)".
			if(e.MetaAttribute.Id == EvtaTro.StateMachineDesigner.DomainModel.Event.ReturnMetaAttributeGuid ||
				e.MetaAttribute.Id == EvtaTro.StateMachineDesigner.DomainModel.Event.AccessMetaAttributeGuid ||
				e.MetaAttribute.Id == EvtaTro.StateMachineDesigner.DomainModel.Event.ParametersMetaAttributeGuid)
			{
				string notationLoc = eventLoc.Return + " " + eventLoc.Access + "(" + eventLoc.Parameters + ")";
				// Values are set only when they differ, so the rules for Notation and Access do
				// not keep firing on unchanged values.
				if(notationLoc != eventLoc.Notation)
					eventLoc.Notation = notationLoc;

				if(e.MetaAttribute.Id == EvtaTro.StateMachineDesigner.DomainModel.Event.AccessMetaAttributeGuid)
				{
					// Transitions take the event's Access as their Trigger.
					foreach(EvtaTro.StateMachineDesigner.DomainModel.Transition transitionLoc in eventLoc.Transitions)
					{
						if(transitionLoc.Trigger != eventLoc.Access)
							transitionLoc.Trigger = eventLoc.Access;
					}
				}
			}
			else if(e.MetaAttribute.Id == EvtaTro.StateMachineDesigner.DomainModel.Event.NotationMetaAttributeGuid) 
			{
				// Parses Notation back: "void Open(int x)" gives Return "void", Access "Open",
				// Parameters "int x". Without a trailing ")" the whole text is Access.
				string notationLoc = eventLoc.Notation.Trim();
				string returnLoc = "", accessLoc = notationLoc, parametersLoc = "";
				int leftParenIndex = notationLoc.LastIndexOf("(");
				if(-1 != leftParenIndex && notationLoc.EndsWith(")"))
				{
					accessLoc = notationLoc.Substring(0, leftParenIndex); // ignoring ")" last character
					// The length leaves out both parentheses: for "Open()" it is 6 - 4 - 2 = 0.
					parametersLoc = notationLoc.Substring(leftParenIndex + 1, notationLoc.Length - leftParenIndex - 2); // ignoring "(" and ")" brackets
				}

				int spaceCharIndex = accessLoc.IndexOf(" ");
				// Everything before the first space is Return. The pattern can match an empty
				// string, so this test passes whenever a space is found.
				if(-1 != spaceCharIndex && System.Text.RegularExpressions.Regex.Match(accessLoc.Substring(0, spaceCharIndex), "[A-Za-z_0-9\\.]*").Success)
				{
					returnLoc = accessLoc.Substring(0, spaceCharIndex);
					accessLoc = accessLoc.Substring(spaceCharIndex + 1);
				}

				if(returnLoc != eventLoc.Return)
					eventLoc.Return = returnLoc;
				if(accessLoc != eventLoc.Access)
					eventLoc.Access = accessLoc;
				if(parametersLoc != eventLoc.Parameters)
					eventLoc.Parameters = parametersLoc;
			}
		}
	}

	/// <summary>
	/// The domain rule class for the Event.
	/// Rule: cannot remove Event if its a part of code generation until all referenced transitions are removed (referenced event is used to generate a set statement in a Statement entficly referenced in transition).
	/// </summary>
	[RuleOn(typeof(EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelEventHasTransitionsRemovingRule : RemovingRule
	{
		public override void ElementRemoving(
			ElementRemovingEventArgs e
		)
		{
			EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions eventHasTransitionsLoc = e.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions;
			// Applies when the Event itself is being removed while its CodeGeneration stays. Any
			// transition not also being removed aborts the transaction.
			if(eventHasTransitionsLoc.Event.IsRemoving && !eventHasTransitionsLoc.Event.CodeGeneration.IsRemoving)
			{
				foreach(EvtaTro.StateMachineDesigner.DomainModel.Transition transitionLoc in eventHasTransitionsLoc.Event.Transitions)
				{
					if(!transitionLoc.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Event!");
				}
			}
		}
	}
}
