/*
 * Runs the validate command on models built through the host and reads the error list. The tests
 * cover structural faults such as duplicate names, unreachable states and conflicting triggers,
 * and code-generation settings judged as C#. They also cover the static Artefacts checks for
 * identifiers, modifiers, parameters, guards and statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevEnv;
using EvtaTro.StateMachineDesigner.DomainModel;
using EvtaTro.StateMachineDesigner.DomainModel.Validation;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class ValidationTests
	{
		private static List<string> Validate(Host host)
		{
			host.Run("menu validate");
			// Formats each message as its code, a space, then its referenced elements joined by
			// commas, so two states both named C give "SameStateName C,C".
			return host.ErrorList.Observer.Messages.Select(m => m.Code + " " + string.Join(",", m.ReferencedModelElements.Select(e => e.ToString()))).ToList();
		}

		private static void Name(Host host, NamedElement element, string name)
		{
			host.Run("select \"" + element.Name + "\"");
			host.Run("set Name " + name);
		}

		[Fact]
		public void MenuValidateListsEachMessageInTheErrorList()
		{
			Host host = ToolboxTests.OpenMachine();
			StateMachine machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			Name(host, machine.StartState, "S");
			Name(host, machine.States.OfType<State>().Single(), "A");
			Name(host, machine.States.OfType<FinalState>().Single(), "F");

			Assert.Contains("NoWayFromStart A", Validate(host));
			// The errors command lists severity, text, code and element, separated by tabs. The
			// namespace is still empty at this point.
			Assert.Contains("error\tPlease, provide Target Namespace for State Machine\tEmptyNamespace\tCodeGeneration", host.Run("errors"));

			host.Run("connect S A");
			host.Run("connect A F");
			host.Run("select A->F");
			host.Run("set Trigger close");
			host.Run("select \"" + machine.CodeGeneration.Name + "\"");
			foreach (string setting in new[] { "Namespace Doors", "Class Door", "JoinMethod Join", "AbortMethod Abort" }) host.Run("set " + setting);
			Validate(host);
			// Once the machine is connected, triggered and named, only warnings remain: exactly
			// the four empty-modifier codes, in this order.
			Assert.All(host.ErrorList.Observer.Messages, m => Assert.Equal(ViolationType.Warning, m.Type));
			Assert.Equal(new[] { "EmptyClassModifiers", "EmptyStartMethodModifiers", "EmptyJoinMethodModifiers", "EmptyAbortMethodModifiers" },
				host.ErrorList.Observer.Messages.Select(m => m.Code).ToArray());
		}

		[Fact]
		public void ModelMethodsReportEachFault()
		{
			Host host = DesignerTests.OpenNew();
			StateMachine machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			host.Run("drop StartState");
			Name(host, machine.StartState, "S");
			foreach (string name in new[] { "A", "B", "C", "D" })
			{
				host.Run("drop State");
				Name(host, machine.States.OfType<State>().Last(), name);
			}
			// Rows are source, target, trigger, guard. A->B and A->C share t without guards, B->A
			// and B->C share u with guards that differ only in spacing, and C->A has neither. D
			// gets no transition.
			foreach (string[] transition in new[] { new[] { "S", "A", "go", "" }, new[] { "A", "B", "t", "" }, new[] { "A", "C", "t", "" },
				new[] { "B", "A", "u", "x > 1" }, new[] { "B", "C", "u", "x>1" }, new[] { "C", "A", "", "" } })
			{
				host.Run("connect " + transition[0] + " " + transition[1]);
				host.Run("select " + transition[0] + "->" + transition[1]);
				host.Run("set Trigger \"" + transition[2] + "\"");
				host.Run("set Guard \"" + transition[3] + "\"");
			}
			// Renaming the last state, D, to C creates the duplicate, and the unreachable state
			// reported as C is this one.
			Name(host, machine.States.OfType<State>().Last(), "C");

			List<string> messages = Validate(host);
			Assert.Contains("SameStateName C,C", messages);
			Assert.Contains("NoWayFromStart C", messages);
			Assert.Contains("NoFinalState " + machine.Name, messages);
			Assert.Equal(2, messages.Count(m => m.StartsWith("TransitionWrong")));
			Assert.Equal(2, messages.Count(m => m.StartsWith("NotGuardedSameTriggers")));
			Assert.Equal(2, messages.Count(m => m.StartsWith("NotOrthogonalGuards")));

			host.Run("drop FinalState");
			FinalState final = machine.States.OfType<FinalState>().Single();
			// The link is made directly in the store because connect refuses a final source and a
			// start target. This one link is both outgoing from the final state and incoming to
			// the start state.
			using (Transaction transaction = machine.Store.TransactionManager.BeginTransaction("hand-made links"))
			{
				Transition.CreateTransition(machine.Store, new[] { new RoleAssignment(Transition.TransitionFromMetaRoleGuid, final), new RoleAssignment(Transition.TransitionToMetaRoleGuid, machine.StartState) });
				transaction.Commit();
			}
			messages = Validate(host);
			Assert.Contains("StartStateIncoming S", messages);
			Assert.Contains("FinalStateOutgoing " + final.Name, messages);

			host.Run("select S");
			host.Run("delete");
			Assert.Contains("NoStartState " + machine.Name, Validate(host));
		}

		[Fact]
		public void CodeGenerationSettingsAndItemsAreJudgedAsCSharp()
		{
			Host host = DesignerTests.OpenNew();
			host.Run("drop State");
			host.Run("drop State");
			StateMachine machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			State[] states = machine.States.OfType<State>().ToArray();
			host.Run("connect \"" + states[0].Name + "\" \"" + states[1].Name + "\"");
			host.Run("select \"" + states[0].Name + "->" + states[1].Name + "\"");
			// The trigger, guard and activity are each invalid C#, and the event notation below
			// adds a bad name and a parameter type with no name.
			host.Run("set Trigger 1x");
			host.Run("set Guard \"x >\"");
			host.Run("set Activity foo(");
			host.Run("select \"" + machine.CodeGeneration.Name + "\"");
			// Async_OwnThread with an emptied InitMethod is expected to produce EmptyInitMethod.
			foreach (string setting in new[] { "Namespace 1bad.x", "Class class", "ClassModifiers \"public public\"", "StartMethod 2", "StartMethodModifiers \"public class\"", "EventHandling Async_OwnThread", "InitMethod \"\"" })
			{
				host.Run("set " + setting);
			}
			host.Run("select \" 1x()\"");
			host.Run("set Notation \"void 1x(int)\"");

			List<string> codes = Validate(host).Select(m => m.Split(' ')[0]).ToList();
			// Only Invalid*, Wrong* and EmptyInitMethod codes are compared, in report order. Other
			// messages, such as those caused by the missing start state, are filtered out.
			Assert.Equal(new[] { "InvalidNamespace", "InvalidClassModifiers", "InvalidClass", "EmptyInitMethod", "InvalidStartMethodModifiers", "InvalidStartMethod",
				"WrongEventAccess", "WrongEventParameters", "WrongCondition", "WrongStatement" }, codes.Where(c => c.StartsWith("Invalid") || c.StartsWith("Wrong") || c == "EmptyInitMethod").ToArray());
		}

		[Fact]
		public void ArtefactsAcceptCSharpAndRefuseTheRest()
		{
			// Each check takes the text plus a second argument, passed as null here. An identifier
			// may contain digits and underscores but must not start with a digit or be a keyword,
			// and a dotted name fails on an empty segment.
			Assert.True(Artefacts.CheckNamespaceName("Company.Doors", null));
			Assert.False(Artefacts.CheckNamespaceName("Company..Doors", null));
			Assert.False(Artefacts.CheckNamespaceName("Company.class", null));
			Assert.True(Artefacts.CheckClassName("Door_2", null));
			Assert.False(Artefacts.CheckClassName("2Door", null));
			Assert.False(Artefacts.CheckMethodName("Open()", null));
			Assert.False(Artefacts.CheckEventAccess("int", null));
			// Repeated spaces between modifiers are accepted. A modifier that does not fit a
			// class, a repeated modifier, or a non-modifier such as void is refused.
			Assert.True(Artefacts.CheckClassModifiers("public  sealed partial", null));
			Assert.False(Artefacts.CheckClassModifiers("public virtual", null));
			Assert.False(Artefacts.CheckClassModifiers("static static", null));
			Assert.True(Artefacts.CheckMethodModifiers("protected override", null));
			Assert.False(Artefacts.CheckMethodModifiers("public void", null));
			// An empty list counts as valid parameters and ref is accepted, but a missing comma is
			// refused.
			Assert.True(Artefacts.CheckParams("", null));
			Assert.True(Artefacts.CheckParams("int x, ref string y", null));
			Assert.False(Artefacts.CheckParams("int x y", null));
			// A guard must be a non-empty expression with no terminator. Several statements are
			// allowed, but an unclosed parenthesis or a brace that closes before it opens fails.
			Assert.True(Artefacts.CheckCondition("x > 1 && Ready()", null));
			Assert.False(Artefacts.CheckCondition("x > 1;", null));
			Assert.False(Artefacts.CheckCondition("", null));
			Assert.True(Artefacts.CheckStatement("count++; Log(\"x\")", null));
			Assert.False(Artefacts.CheckStatement("Log(", null));
			Assert.False(Artefacts.CheckStatement("a(); } { b()", null));
			// Complementary guards pass, but guards that are equal apart from spacing, or a blank
			// guard, fail.
			Assert.True(Artefacts.CheckOrthogonalConditions(new List<string> { "x > 1", "x <= 1" }, null));
			Assert.False(Artefacts.CheckOrthogonalConditions(new List<string> { "x > 1", "x>1" }, null));
			Assert.False(Artefacts.CheckOrthogonalConditions(new List<string> { "x > 1", " " }, null));
		}
	}
}
