/*
 * Opens the door saved by SaveTests in a fresh host and drives the designer's numbered menu
 * commands through it. It covers their status for each selection, the grid toggle (257), the
 * metafile export (258), the label flip (259), the purge of unused code-generation items (260) and
 * the model explorer (256).
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DevEnv;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling.Utilities;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class MenuTests
	{
		private static Host OpenSavedDoor()
		{
			Host host = new Host();
			host.Open(SaveTests.SaveDoor());
			return host;
		}

		private static CodeGeneration CodeGeneration(Host host)
		{
			return ((StateMachine)host.View.CurrentDiagram.ModelElement).CodeGeneration;
		}

		[Fact]
		public void StatusFollowsTheSelection()
		{
			Host host = OpenSavedDoor();
			Func<string> menu = () => host.Run("menu");
			host.Run("select");
			// After a bare select, 259 and 260 are disabled. Later listings drop the first two
			// lines, or check only the end.
			Assert.Equal("256\tenabled\nvalidate\tenabled\n257\tenabled\n258\tenabled\n259\tdisabled\n260\tdisabled", menu());
			host.Run("select Closed Closed->End");
			// A shape and a connector together enable only 259. As the next checks show, 260 needs
			// the CodeGeneration element selected on its own.
			Assert.Equal("257\tdisabled\n258\tdisabled\n259\tenabled\n260\tdisabled", string.Join("\n", menu().Split('\n').Skip(2)));
			host.Run("select \"" + CodeGeneration(host).Name + "\"");
			Assert.EndsWith("259\tdisabled\n260\tenabled", menu());
			host.Run("select \"" + CodeGeneration(host).Name + "\" Closed");
			Assert.EndsWith("259\tdisabled\n260\tdisabled", menu());
			// Running a disabled command answers with a message rather than throwing.
			Assert.Equal("menu 260 is disabled here", host.Run("menu 260"));
		}

		[Fact]
		public void ShowHideGridTogglesTheDiagramsGrid()
		{
			Host host = OpenSavedDoor();
			host.Run("select");
			host.Run("menu 257");
			Assert.Contains("grid off", host.Run("show"));
			host.Run("menu 257");
			Assert.Contains("grid on", host.Run("show"));
		}

		[Fact]
		public void ExportWritesAnEmfBesideTheModel()
		{
			Host host = OpenSavedDoor();
			host.Run("select");
			host.Run("menu 258");

			// The export lands beside the model file. The checks read 32-bit values at fixed
			// offsets, and the value at offset 48 must equal the file's length.
			byte[] emf = File.ReadAllBytes(host.View.DocData.FileName + ".emf");
			Assert.Equal(1, BitConverter.ToInt32(emf, 0));
			Assert.Equal(0x464D4520, BitConverter.ToInt32(emf, 40));
			Assert.Equal(emf.Length, BitConverter.ToInt32(emf, 48));
			Assert.Equal(14, BitConverter.ToInt32(emf, emf.Length - 20));
			// The test decodes the bytes as UTF-16 and expects the state name, the transition
			// label and the event notation among them.
			string text = Encoding.Unicode.GetString(emf);
			Assert.Contains("Closed", text);
			Assert.Contains("open[unlocked]", text);
			Assert.Contains("bool open(int x)", text);
		}

		[Fact]
		public void FlipMovesTheLabelBetweenTopAndBottom()
		{
			Host host = OpenSavedDoor();
			host.Run("select Closed->End");
			host.Run("menu 259");
			Assert.Contains("label \"open[unlocked]\" at BottomMiddle", host.Run("show"));
			host.Run("save");
			Host reopened = new Host();
			reopened.Open(host.View.DocData.FileName);
			reopened.Run("select Closed->End");
			// A second flip after reopening gives TopMiddle only if the file kept BottomMiddle; a
			// label reloaded at its Top default would flip to the bottom instead.
			reopened.Run("menu 259");
			Assert.Equal(ConnectorDecoratorPosition.TopMiddle, ((Connector)reopened.FindShape("Closed->End")).Decorators.Single().Position);
		}

		[Fact]
		public void PurgeRemovesWhatNoTransitionUses()
		{
			Host host = OpenSavedDoor();
			host.Run("select Start->Closed");
			host.Run("set Activity Init()");
			host.Run("select Closed->End");
			host.Run("set Trigger shut");
			host.Run("set Guard \"\"");
			host.Run("select \"" + CodeGeneration(host).Name + "\"");
			// Start->Closed's Init() and the new shut event are still in use. The open event and
			// the unlocked condition have lost their last transition, so the purge removes them.
			host.Run("menu 260");

			CodeGeneration codeGeneration = CodeGeneration(host);
			Assert.Equal("shut", codeGeneration.Events.Cast<Event>().Single().Access);
			Assert.Empty(codeGeneration.Conditions);
			Assert.Equal("Init()", codeGeneration.Statements.Cast<Statement>().Single().Notation);
		}

		[Fact]
		public void ViewModelExplorerShowsTheModelsTree()
		{
			Host host = OpenSavedDoor();
			Assert.Equal("the model explorer is not shown", host.Run("explorer"));
			host.Run("menu 256");
			string tree = host.Run("explorer");
			Assert.Contains("\n    Closed (State)\n      Entry Activity (StateActivity)", tree);
			Assert.Contains("\n      Event", tree);
		}
	}
}
