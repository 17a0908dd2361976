/*
 * Builds a door model through the designer host's command script, saves it, and checks two ways of
 * turning it into output. One test generates C# in each event-handling mode and compiles it with
 * mcs together with a hand-written partial class that supplies what the model's activities name.
 * It then loads the library and drives it by reflection, and the recorded trace and thread ids
 * show which transitions fired and on which thread. The other test runs a text template whose
 * directive loads the saved file, then points the directive at a file that does not exist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using DevEnv;
using EvtaTro.StateMachineDesigner.DomainModel;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class GenerationTests
	{
		/// <summary>A door: open is refused while bolted, bolt is a self transition, remove reaches the final state.</summary>
		private static Host SaveDoor(string eventHandling)
		{
			Host host = DesignerTests.OpenNew();
			StateMachine machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			host.Run("drop StartState");
			host.Run("drop FinalState");
			host.Run("drop State");
			host.Run("drop State");
			State[] states = machine.States.OfType<State>().ToArray();
			// Setting a trigger creates an event shown as " open()". The notation bool open(int
			// angle) gives the generated method the angle that the activity logs. The self
			// transition's activity flips locked, which the !locked guard then reads.
			string[] script =
			{
				"select \"" + machine.StartState.Name + "\"", "set Name Start", "select \"" + machine.States.OfType<FinalState>().Single().Name + "\"", "set Name End",
				"select \"" + states[0].Name + "\"", "set Name Closed", "set EntryActivity Log(\"enter Closed\")", "set IncludeActivity Log(\"in Closed\")", "set ExitActivity Log(\"exit Closed\")",
				"select \"" + states[1].Name + "\"", "set Name Opened", "set EntryActivity Log(\"enter Opened\")", "set ExitActivity Log(\"exit Opened\")",
				"connect Start Closed", "connect Closed Opened", "connect Closed Closed", "connect Opened Closed", "connect Opened End",
				"select Start->Closed", "set Activity Log(\"start\")",
				"select Closed->Opened", "set Trigger open", "set Guard !locked", "set Activity Log(\"swing \" + angle)", "select \" open()\"", "set Notation bool open(int angle)",
				"select Closed->Closed", "set Trigger bolt", "set Activity locked = !locked",
				"select Opened->Closed", "set Trigger close", "select Opened->End", "set Trigger remove",
				"select \"" + machine.CodeGeneration.Name + "\"", "set Namespace Doors", "set Class Door", "set ClassModifiers public partial", "set StartMethodModifiers public",
				"set JoinMethod Join", "set JoinMethodModifiers public", "set AbortMethod Abort", "set AbortMethodModifiers public", "set InitMethodModifiers public", "set EventHandling " + eventHandling,
				"save",
			};
			foreach (string line in script) host.Run(line);
			return host;
		}

		/// <summary>
		/// Completes the generated partial class: the activities call Log and use locked, so
		/// compiling needs these members. Log pairs each text with the id of the thread that ran
		/// it.
		/// </summary>
		private const string DoorParts = @"namespace Doors { public partial class Door {
	public readonly System.Collections.Generic.List<string> Trace = new System.Collections.Generic.List<string>();
	public readonly System.Collections.Generic.List<int> Threads = new System.Collections.Generic.List<int>();
	private bool locked;
	private void Log(string text) { Trace.Add(text); Threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId); }
} }";

		/// <summary>
		/// Finds a public method by name and invokes it; Invoke returns null for a void method.
		/// </summary>
		private static object Call(object door, string method, params object[] arguments)
		{
			return door.GetType().GetMethod(method).Invoke(door, arguments);
		}

		[Theory]
		[InlineData("Sync_NoThread")]
		[InlineData("Async_OwnThread")]
		public void GeneratedClassRunsTheModel(string eventHandling)
		{
			Host host = SaveDoor(eventHandling);
			string folder = Path.GetDirectoryName(host.View.DocData.FileName);
			Assert.StartsWith("generated ", host.Run("generate"));
			// The generated source sits beside the model with a .cs extension, and a fresh GUID
			// names the library, so the two theory cases never load from the same path.
			string generated = Path.ChangeExtension(host.View.DocData.FileName, ".cs"), library = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".dll");
			File.WriteAllText(library + ".cs", DoorParts);
			Process compiler = Process.Start(new ProcessStartInfo("mcs", "-target:library -out:\"" + library + "\" \"" + generated + "\" \"" + library + ".cs\"") { UseShellExecute = false, RedirectStandardOutput = true });
			string messages = compiler.StandardOutput.ReadToEnd();
			compiler.WaitForExit();
			Assert.True(compiler.ExitCode == 0, messages);

			object door = Activator.CreateInstance(Assembly.LoadFrom(library).GetType("Doors.Door"));
			// Only the own-thread mode calls Init before Start.
			if (eventHandling == "Async_OwnThread") Call(door, "Init");
			Call(door, "Start");
			// Both modes expect false from this open call, even though the transition fires and
			// logs swing 90.
			Assert.Equal(false, Call(door, "open", 90));
			Call(door, "close");
			Call(door, "bolt");
			Call(door, "open", 10);
			Call(door, "remove");
			Call(door, "bolt");
			Call(door, "open", 45);
			Call(door, "remove");
			Call(door, "Join");
			Call(door, "close");

			// Traced: Start logs start, enter Closed and in Closed, then open(90) passes !locked
			// and close returns to Closed. The first bolt exits and re-enters Closed and sets
			// locked, so open(10) is refused and logs nothing, and remove has no transition from
			// Closed. The second bolt clears locked, open(45) goes through, remove exits Opened
			// into End, and close after Join logs nothing.
			Assert.Equal(new[] { "start", "enter Closed", "in Closed", "exit Closed", "swing 90", "enter Opened", "exit Opened", "enter Closed", "in Closed",
				"exit Closed", "enter Closed", "in Closed", "exit Closed", "enter Closed", "in Closed", "exit Closed", "swing 45", "enter Opened", "exit Opened" },
				(List<string>)door.GetType().GetField("Trace").GetValue(door));
			List<int> threads = (List<int>)door.GetType().GetField("Threads").GetValue(door);
			// In own-thread mode, every Log must run on a single thread other than the test's. In
			// the synchronous mode, that same check must come out false.
			Assert.Equal(eventHandling == "Async_OwnThread", !threads.Contains(Environment.CurrentManagedThreadId) && threads.Distinct().Count() == 1);
		}

		[Fact]
		public void TemplateReadsAModelThroughTheDirective()
		{
			Host host = SaveDoor("Sync_NoThread");
			string folder = Path.GetDirectoryName(host.View.DocData.FileName);
			// The directive names the model by its file name alone and exposes its StateMachine as
			// this.Machine. The template writes each state's name followed by a semicolon, in the
			// order Start, End, Closed, Opened given by the drops.
			string template = "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation\" #>\n<#@ output extension=\".txt\" #>\n"
				+ "<#@ statemachine processor=\"StateMachineLanguageDirectiveProcessor\" requires=\"fileName='" + Path.GetFileName(host.View.DocData.FileName) + "'\" provides=\"StateMachine=Machine\" #>\n"
				+ "<# foreach (BaseState state in this.Machine.States) { #><#= state.Name #>;<# } #>";
			File.WriteAllText(Path.Combine(folder, "States.tt"), template);
			Assert.Equal("generated " + Path.Combine(folder, "States.txt"), host.Run("template " + Path.Combine(folder, "States.tt")));
			Assert.Equal("Start;End;Closed;Opened;", File.ReadAllText(Path.Combine(folder, "States.txt")));

			File.WriteAllText(Path.Combine(folder, "Missing.tt"), template.Replace(Path.GetFileName(host.View.DocData.FileName), "Missing.statemachine"));
			Assert.Contains("error: ", host.Run("template " + Path.Combine(folder, "Missing.tt")));
			Assert.Contains("Missing.statemachine", host.Run("template " + Path.Combine(folder, "Missing.tt")));
		}
	}
}
