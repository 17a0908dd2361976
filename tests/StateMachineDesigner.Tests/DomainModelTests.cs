/*
 * Exercises the state machine domain model directly in a store loaded with StateMachineLanguage,
 * with no designer involved. BuildDoor makes a small machine in one committed transaction: a start
 * state, Closed and Opened, a transition from the start state to Closed, and a Closed to Opened
 * transition carrying a trigger, event, condition and statement taken from the CodeGeneration
 * element. The tests then check navigation across these links, and that the single-valued setters
 * replace or clear their one link. They also check that disposing an uncommitted transaction
 * undoes everything, and that removal cascades along embedding roles but leaves events standing.
 */
using System;
using System.Linq;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class DomainModelTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so every test starts with its
		/// own empty store.
		/// </summary>
		private readonly Store store = new Store(typeof(StateMachineLanguage));

		/// <summary>
		/// Model changes have to happen inside a transaction, and setting Name outside one throws,
		/// as the rollback test shows. This helper commits the change and passes back whatever it
		/// created.
		/// </summary>
		private T InTransaction<T>(Func<T> change)
		{
			using (Transaction transaction = store.TransactionManager.BeginTransaction("test"))
			{
				T result = change();
				transaction.Commit();
				return result;
			}
		}

		private StateMachine BuildDoor()
		{
			return InTransaction(() =>
			{
				StateMachine machine = StateMachine.CreateStateMachine(store);
				CodeGeneration codeGeneration = CodeGeneration.CreateCodeGeneration(store);
				machine.CodeGeneration = codeGeneration;
				StartState start = StartState.CreateStartState(store);
				State closed = State.CreateState(store);
				closed.Name = "Closed";
				State opened = State.CreateState(store);
				opened.Name = "Opened";
				machine.States.Add(start);
				machine.States.Add(closed);
				machine.States.Add(opened);
				machine.StartState = start;
				// The start state to Closed transition is not kept in a variable; the tests reach
				// it through StartState.TransitionTo.
				Transition.CreateTransition(store, new[] { new RoleAssignment(Transition.TransitionFromMetaRoleGuid, start), new RoleAssignment(Transition.TransitionToMetaRoleGuid, closed) });
				Transition open = Transition.CreateTransition(store, new[] { new RoleAssignment(Transition.TransitionFromMetaRoleGuid, closed), new RoleAssignment(Transition.TransitionToMetaRoleGuid, opened) });
				open.Trigger = "Open";
				// The event, condition and statement are looked up by text on the code generation
				// element, which is what links them to it, as the CodeGeneration check below
				// shows.
				open.Event = codeGeneration.GetEvent("Open");
				open.Condition = codeGeneration.GetCondition("unlocked");
				open.Statement = codeGeneration.GetStatement("Log()");
				return machine;
			});
		}

		[Fact]
		public void BuildsAMachineThroughTheDomainModel()
		{
			StateMachine machine = BuildDoor();
			State closed = machine.States.OfType<State>().Single(s => s.Name == "Closed");
			// Closed has only one outgoing link, the transition to Opened, so index 0 picks it.
			Transition open = (Transition)closed.GetElementLinks(Transition.TransitionFromMetaRoleGuid)[0];

			Assert.Equal(3, machine.States.Count);
			Assert.IsType<StartState>(machine.StartState);
			Assert.Equal("Opened", ((State)closed.TransitionTo[0]).Name);
			Assert.Same(closed, machine.StartState.TransitionTo[0]);
			Assert.Equal("Open", open.Event.Access);
			Assert.Same(open, open.Event.Transitions[0]);
			Assert.Equal("unlocked", open.Condition.Notation);
			Assert.Equal("Log()", open.Statement.Notation);
			Assert.Same(machine.CodeGeneration, open.Event.CodeGeneration);
			// GetEvent, GetCondition and GetStatement find what they made before.
			Assert.Same(open.Event, InTransaction(() => machine.CodeGeneration.GetEvent("Open")));
			Assert.Single(machine.CodeGeneration.Events);
			// An empty text gives null rather than a new Condition.
			Assert.Null(machine.CodeGeneration.GetCondition(""));
			// Neither name check is exact. StartState was never named, so the second check shows
			// it received a default name beginning with its class name.
			Assert.StartsWith("Closed", closed.Name);
			Assert.StartsWith("StartState", machine.StartState.Name);
		}

		[Fact]
		public void ReplaceOrClearSettersKeepOneLink()
		{
			StateMachine machine = BuildDoor();
			Transition open = (Transition)machine.States.OfType<State>().Single(s => s.Name == "Closed").GetElementLinks(Transition.TransitionFromMetaRoleGuid)[0];
			Event first = open.Event;

			// Pointing the transition at another event moves it: the old event loses it, and
			// exactly one EventHasTransitions link stays on the transition.
			InTransaction(() => open.Event = machine.CodeGeneration.GetEvent("Push"));
			Assert.Equal("Push", open.Event.Access);
			Assert.Empty(first.Transitions);
			Assert.Single(open.GetElementLinks(EventHasTransitions.TransitionsMetaRoleGuid));

			InTransaction(() => open.Event = null);
			Assert.Null(open.Event);

			// A second start state replaces the first, and only one StateMachineHasStartState link
			// remains on the machine.
			StartState other = InTransaction(() => StartState.CreateStartState(store));
			InTransaction(() => machine.StartState = other);
			Assert.Same(other, machine.StartState);
			Assert.Single(machine.GetElementLinks(StateMachineHasStartState.StateMachineMetaRoleGuid));
		}

		[Fact]
		public void RolledBackTransactionLeavesTheStoreAsItWas()
		{
			StateMachine machine = BuildDoor();
			State closed = machine.States.OfType<State>().Single(s => s.Name == "Closed");
			int count = store.ElementDirectory.AllElements.Count;

			// The block ends without Commit, so disposing the transaction rolls back the rename,
			// the move, the added final state, the removal and the event that GetEvent created.
			using (Transaction transaction = store.TransactionManager.BeginTransaction("undone"))
			{
				closed.Name = "Shut";
				machine.States.Move(closed, 0);
				machine.States.Add(FinalState.CreateFinalState(store));
				closed.Remove();
				machine.CodeGeneration.GetEvent("Close");
			}

			Assert.Equal(count, store.ElementDirectory.AllElements.Count);
			Assert.False(closed.IsRemoved);
			Assert.Equal("Closed", closed.Name);
			// Undoing Move(closed, 0) puts Closed back at index 1, behind the start state that was
			// added first.
			Assert.Same(closed, machine.States[1]);
			Assert.Same(closed, machine.StartState.TransitionTo[0]);
			Assert.Single(machine.CodeGeneration.Events);
			// Once the transaction is disposed, any change outside a transaction throws.
			Assert.Throws<InvalidOperationException>(() => closed.Name = "outside");
		}

		[Fact]
		public void RemovalCascadesAlongEmbeddingRoles()
		{
			StateMachine machine = BuildDoor();
			State closed = machine.States.OfType<State>().Single(s => s.Name == "Closed");
			Event open = machine.CodeGeneration.Events[0];

			// Removing Closed deletes both transitions that touch it. The start state is left with
			// no target and the Open event with no transitions, but the event itself, which is not
			// embedded under the state, survives.
			InTransaction(() => { closed.Remove(); return 0; });
			Assert.True(closed.IsRemoved);
			Assert.Empty(machine.StartState.TransitionTo);
			Assert.Empty(open.Transitions);
			Assert.False(open.IsRemoved);
			Assert.Equal(2, machine.States.Count);

			// Removing the root machine cascades through everything embedded under it, including
			// the code generation element and its events, leaving the store empty.
			InTransaction(() => { machine.Remove(); return 0; });
			Assert.Empty(store.ElementDirectory.AllElements);
		}
	}
}
