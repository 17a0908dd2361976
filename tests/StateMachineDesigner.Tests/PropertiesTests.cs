/*
 * Builds a two-state door whose two transitions both use the trigger open. The first transition
 * also has a guard, and the second an activity. The tests check how transition and state
 * properties create and share code-generation items, how labels render, and how deletes cascade or
 * are refused.
 */
using System;
using System.Linq;
using DevEnv;
using EvtaTro.StateMachineDesigner.DomainModel;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class PropertiesTests
	{
		private static Host OpenDoor(out StateMachine machine)
		{
			Host host = DesignerTests.OpenNew();
			host.Run("drop StartState");
			host.Run("drop State");
			host.Run("drop State");
			machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			State[] states = machine.States.OfType<State>().ToArray();
			host.Run("select \"" + states[0].Name + "\"");
			host.Run("set Name Closed");
			host.Run("select \"" + states[1].Name + "\"");
			host.Run("set Name Opened");
			host.Run("connect Closed Opened");
			host.Run("connect Opened Closed");
			host.Run("select Closed->Opened");
			host.Run("set Trigger open");
			host.Run("set Guard unlocked");
			host.Run("select Opened->Closed");
			host.Run("set Trigger open");
			host.Run("set Activity Beep()");
			return host;
		}

		[Fact]
		public void TransitionPropertiesMakeCodeGenerationItemsAndLabel()
		{
			StateMachine machine;
			Host host = OpenDoor(out machine);
			CodeGeneration codeGeneration = machine.CodeGeneration;

			// Both transitions share one event because they share a trigger.
			Assert.Equal("open", codeGeneration.Events.Cast<Event>().Single().Access);
			Assert.Equal(2, codeGeneration.Events[0].Transitions.Count);
			Assert.Equal("unlocked", codeGeneration.Conditions[0].Notation);
			Assert.Contains("label \"open[unlocked]\"", host.Run("show"));
			Assert.Contains("label \"open/Beep()\"", host.Run("show"));

			Event open = codeGeneration.Events[0];
			// Setting Notation through the property descriptor splits it into return type, access
			// and parameters. It also renames the trigger on each transition that uses the event.
			Microsoft.VisualStudio.Modeling.Design.ElementPropertyDescriptor.GetProperties(open)["Notation"].SetValue(open, "bool Open(int x)");
			Assert.Equal(new[] { "bool", "Open", "int x" }, new[] { open.Return, open.Access, open.Parameters });
			Assert.All(open.Transitions.Cast<Transition>(), t => Assert.Equal("Open", t.Trigger));
		}

		[Fact]
		public void StateActivitiesAndReadOnlyProperties()
		{
			StateMachine machine;
			Host host = OpenDoor(out machine);
			host.Run("select Opened");
			host.Run("set EntryActivity Light()");

			// The entry activity comes first, in the Entry, Include, Exit order that a dropped
			// state gets.
			StateActivity entry = machine.States.OfType<State>().Single(s => s.Name == "Opened").Activities.Cast<StateActivity>().First();
			Assert.Equal("entry/Light()", entry.Notation);
			Assert.Equal("Light()", entry.Statement.Notation);
			Assert.Contains("entry/Light()", host.Run("show"));
			host.Run("select Closed->Opened");
			// A transition's Notation is read-only, so setting it throws.
			Assert.Throws<InvalidOperationException>(() => host.Run("set Notation x"));
		}

		[Fact]
		public void DeleteCascadesAndRefusesWhatIsStillUsed()
		{
			StateMachine machine;
			Host host = OpenDoor(out machine);
			CodeGeneration codeGeneration = machine.CodeGeneration;
			int elements = machine.Store.ElementDirectory.AllElements.Count;

			host.Run("select \"" + codeGeneration.Name + "\"");
			Assert.Throws<InvalidOperationException>(() => host.Run("delete"));
			// The refused delete leaves the element count unchanged.
			Assert.Equal(elements, machine.Store.ElementDirectory.AllElements.Count);

			// Retriggering one of two transitions that share an event is allowed; deleting a used event is not.
			host.Run("select Opened->Closed");
			host.Run("set Trigger close");
			// open stays because Closed->Opened still uses it, so the retrigger adds close beside
			// it.
			Assert.Equal(2, codeGeneration.Events.Count);
			host.Run("select \" close()\"");
			Exception refused = Assert.Throws<InvalidOperationException>(() => host.Run("delete"));
			Assert.Equal("Cannot Remove referenced Event!", refused.Message);

			host.Run("select Closed");
			// Deleting Closed also removes both transitions touching it. That leaves close unused,
			// so deleting it below succeeds.
			host.Run("delete");
			Assert.Single(machine.States.OfType<State>());
			Assert.DoesNotContain("Closed", host.Run("show"));
			host.Run("select \" close()\"");
			host.Run("delete");
			Assert.DoesNotContain("close()", host.Run("show"));
		}
	}
}
