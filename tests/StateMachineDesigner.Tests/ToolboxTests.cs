/*
 * Exercises toolbox drops and connections on a machine with a start state, a state placed at (1,
 * 3) and a final state. The tests check what a drop creates, how a connection links the transition
 * and its connector, how a connector follows a re-sourced transition, and which drops and
 * connections are refused.
 */
using System;
using System.Linq;
using DevEnv;
using EvtaTro.StateMachineDesigner.Designer;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class ToolboxTests
	{
		/// <summary>
		/// Also used by ValidationTests as a small machine with no connections.
		/// </summary>
		internal static Host OpenMachine()
		{
			Host host = DesignerTests.OpenNew();
			host.Run("drop StartState");
			host.Run("drop State 1 3");
			host.Run("drop FinalState");
			return host;
		}

		private static StateMachine Machine(Host host)
		{
			return (StateMachine)host.View.CurrentDiagram.ModelElement;
		}

		[Fact]
		public void DroppingMakesElementsShapesAndActivities()
		{
			Host host = OpenMachine();
			StateMachine machine = Machine(host);
			State state = machine.States.OfType<State>().Single();

			Assert.Same(machine.States.OfType<StartState>().Single(), machine.StartState);
			// A dropped state gets three activities in Entry, Include, Exit order, which show as
			// empty entry/, include/ and exit/ compartment items.
			Assert.Equal(new[] { StateActivityType.Entry, StateActivityType.Include, StateActivityType.Exit }, state.Activities.Cast<StateActivity>().Select(a => a.Type).ToArray());
			ShapeElement shape = host.FindShape(state.Name);
			Assert.IsType<StateShape>(shape);
			Assert.Equal(new[] { "entry/", "include/", "exit/" }, shape.GetCompartmentItems("Activities").ToArray());
			Assert.Equal(state.Name, shape.GetDecoratorText("Name"));
			// Y comes from the drop's coordinates, and the diagram's top-level shapes must sit at
			// four distinct positions.
			Assert.Equal(3, shape.AbsoluteBoundingBox.Y);
			Assert.Equal(4, host.View.CurrentDiagram.NestedChildShapes.Select(s => s.AbsoluteBoundingBox.X + "," + s.AbsoluteBoundingBox.Y).Distinct().Count());
		}

		[Fact]
		public void ConnectingMakesATransitionWithItsConnector()
		{
			Host host = OpenMachine();
			StateMachine machine = Machine(host);
			State state = machine.States.OfType<State>().Single();

			host.Run("connect \"" + machine.StartState.Name + "\" \"" + state.Name + "\"");

			// The transition is found from the target's side through its TransitionTo role, and it
			// must be the only one.
			Transition transition = (Transition)state.GetElementLinks(Transition.TransitionToMetaRoleGuid).Cast<object>().Single();
			Assert.Same(machine.StartState, transition.TransitionFrom);
			TransitionConnector connector = (TransitionConnector)host.FindShape(machine.StartState.Name + "->" + state.Name);
			Assert.Same(transition, connector.ModelElement);
			Assert.Same(state, connector.ToShape.ModelElement);
			Assert.Same(LinkDecorator.DecoratorEmptyArrow, connector.DecoratorTo);
			// With no trigger, guard or activity, the connector's single label is empty.
			Assert.Equal("", connector.Decorators.Single().Text);

			// Moving the source of a self-transition moves the connector's source end alone.
			host.Run("connect \"" + state.Name + "\" \"" + state.Name + "\"");
			TransitionConnector loop = (TransitionConnector)host.FindShape(state.Name + "->" + state.Name);
			using (Microsoft.VisualStudio.Modeling.Transaction change = machine.Store.TransactionManager.BeginTransaction("move source"))
			{
				((Transition)loop.ModelElement).TransitionFrom = machine.StartState;
				change.Commit();
			}
			Assert.Same(machine.StartState, loop.FromShape.ModelElement);
			Assert.Same(state, loop.ToShape.ModelElement);
		}

		[Fact]
		public void RefusalsLeaveTheModelAsItWas()
		{
			Host host = OpenMachine();
			StateMachine machine = Machine(host);
			string start = machine.StartState.Name, state = machine.States.OfType<State>().Single().Name, final = machine.States.OfType<FinalState>().Single().Name;
			int elements = machine.Store.ElementDirectory.AllElements.Count;

			Exception second = Assert.Throws<InvalidOperationException>(() => host.Run("drop StartState"));
			Assert.Equal("Only one Start State in State Machine is permitted!", second.Message);
			// A final state cannot be a source and a start state cannot be a target. The element
			// count shows that none of the refusals added anything.
			Assert.Throws<InvalidOperationException>(() => host.Run("connect \"" + final + "\" \"" + state + "\""));
			Assert.Throws<InvalidOperationException>(() => host.Run("connect \"" + state + "\" \"" + start + "\""));
			Assert.Equal(elements, machine.Store.ElementDirectory.AllElements.Count);
		}
	}
}
