namespace EvtaTro.StateMachineDesigner.Designer {
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using EvtaTro.StateMachineDesigner.DomainModel;
	
	/// <summary>
	/// Rule set for the EvtaTro.StateMachineDesigner domain model.
	/// </summary>
	[RuleOn(typeof(Condition), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelConditionChangeRule : ChangeRule {
		/// <summary>
		/// ChangeRule: typeof(Condition)
		/// </summary>
		public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e) {
			// Fires at local commit, so the transitions see only the final Notation value of the
			// transaction, not each intermediate edit.
			Condition c = (Condition)e.ModelElement;
			if (e.MetaAttribute.Id == Condition.NotationMetaAttributeGuid) {
				foreach (Transition t in c.Transitions) {
					// Assigning only on a real difference avoids raising further change events,
					// and further rule firings, for transitions that already match.
					if (t.Guard != c.Notation) {
						t.Guard = c.Notation;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rule set for the EvtaTro.StateMachineDesigner domain model.
	/// </summary>
	[RuleOn(typeof(ConditionHasTransitions), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelConditionHasTransitionsRemovingRule : RemovingRule {
		/// <summary>
		/// RemovingRule: typeof(ConditionHasTransitions)
		/// </summary>
		public override void ElementRemoving(ElementRemovingEventArgs e) {
			// The link is what is being removed, but the check is on the Condition at its end: it
			// is refused only while that Condition is itself being removed.
			ConditionHasTransitions link = (ConditionHasTransitions)e.ModelElement;
			// Added additional condition and nested if-statement to allow cascade deletion rules to fire.
			//Checking if the containing element is being deleted, also.
			if (link.Condition.IsRemoving && !link.Condition.CodeGeneration.IsRemoving)
			{
				// When the whole CodeGeneration container is being deleted the outer test is
				// false, so a cascade removes everything without this check throwing.
				foreach (Transition t in link.Condition.Transitions)
				{
					// A deletion caused a rollback (will cause all changes to roll back),
					// if any element in a list (in this case all Transitions referenced the deleted ModelElement for ConditionHasTransitions)
					// still references the deleting element AND is not itself deleting.
					if (!t.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Condition!");
				}
			}
		}
	}
	
	/// <summary>
	/// Rule set for the EvtaTro.StateMachineDesigner domain model.
	/// </summary>
	[RuleOn(typeof(Statement), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelStatementChangeRule : ChangeRule {
		/// <summary>
		/// ChangeRule: typeof(Statement)
		/// </summary>
		public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e) {
			// Same sync as for Condition, but a Statement feeds two kinds of reference: transition
			// activities and state activities.
			Statement c = (Statement)e.ModelElement;
			if (e.MetaAttribute.Id == Statement.NotationMetaAttributeGuid) {
				foreach (Transition t in c.Transitions) {
					if (t.Activity != c.Notation) {
						t.Activity = c.Notation;
					}
				}
				// State activities get the same text as transitions, so both lists stay in step
				// with one Notation.
				foreach (StateActivity a in c.StateActivities) {
					if (a.Activity != c.Notation) {
						a.Activity = c.Notation;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rule set for the EvtaTro.StateMachineDesigner domain model.
	/// </summary>
	[RuleOn(typeof(StatementHasTransitions), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelStatementHasTransitionsRemovingRule : RemovingRule {
		/// <summary>
		/// RemovingRule: typeof(StatementHasTransitions)
		/// </summary>
		public override void ElementRemoving(ElementRemovingEventArgs e) {
			// Guarding on the Statement's own removal means unlinking a single transition from a
			// Statement is never blocked.
			StatementHasTransitions link = (StatementHasTransitions)e.ModelElement;
			// Added additional condition and nested if-statement to allow cascade deletion rules to fire.
			//Checking if the containing element is being deleted, also.
			if (link.Statement.IsRemoving && !link.Statement.CodeGeneration.IsRemoving)
			{
				// Throwing inside the removing rule rolls back the whole transaction, so the
				// delete leaves no partial changes.
				foreach (Transition t in link.Statement.Transitions)
				{
					// A deletion caused a rollback (will cause all changes to roll back),
					// if any element in a list (in this case all Transitions referenced the deleted ModelElement for StatementHasTransitions)
					// still references the deleting element AND is not itself deleting.
					if (!t.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Statement!");
				}
				// Both reference lists are checked even though this rule fires for the transition
				// link, so a Statement still used by a state activity is also kept.
				foreach (StateActivity a in link.Statement.StateActivities)
				{
					// A deletion caused a rollback (will cause all changes to roll back),
					// if any element in a list (in this case all StateActivities referenced the deleted ModelElement for StatementHasTransitions)
					// still references the deleting element AND is not itself deleting.
					if (!a.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Statement!");
				}
			}
		}
	}
	
	/// <summary>
	/// Rule set for the EvtaTro.StateMachineDesigner domain model.
	/// </summary>
	[RuleOn(typeof(StatementHasStateActivities), FireTime=TimeToFire.LocalCommit)]
	public sealed class DomainModelStatementHasStateActivitiesRemovingRule : RemovingRule {
		/// <summary>
		/// RemovingRule: typeof(StatementHasStateActivities)
		/// </summary>
		public override void ElementRemoving(ElementRemovingEventArgs e) {
			// Mirrors the transition-link rule; whichever link is removed first, both lists of
			// users are checked.
			StatementHasStateActivities link = (StatementHasStateActivities)e.ModelElement;
			// Added additional condition and nested if-statement to allow cascade deletion rules to fire.
			//Checking if the containing element is being deleted, also.
			if (link.Statement.IsRemoving && !link.Statement.CodeGeneration.IsRemoving)
			{
				// A Statement with no transitions and no state activities passes both loops, so an
				// unused Statement can always be deleted.
				foreach (Transition t in link.Statement.Transitions)
				{
					// A deletion caused a rollback (will cause all changes to roll back),
					// if any element in a list (in this case all Transitions referenced the deleted ModelElement for StatementHasStateActivities)
					// still references the deleting element AND is not itself deleting.
					if (!t.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Statement!");
				}
				foreach (StateActivity a in link.Statement.StateActivities)
				{
					// A deletion caused a rollback (will cause all changes to roll back),
					// if any element in a list (in this case all StateActivities referenced the deleted ModelElement for StatementHasStateActivities)
					// still references the deleting element AND is not itself deleting.
					if (!a.IsRemoving)
						throw new InvalidOperationException("Cannot Remove referenced Statement!");
				}
			}
		}
	}
}
