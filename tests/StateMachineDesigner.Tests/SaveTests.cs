/*
 * Builds and saves a door with placed shapes, a guarded trigger and an edited event notation. The
 * tests check that reopening restores shapes and labels and that saving again writes an identical
 * file. They also check that the file loader fills a given store, or reports one error and adds
 * nothing when parsing fails.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using DevEnv;
using EvtaTro.StateMachineDesigner.Designer;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class SaveTests
	{
		/// <summary>Builds a door with a labelled transition and an edited event, and saves it.</summary>
		internal static string SaveDoor()
		{
			Host host = DesignerTests.OpenNew();
			// Dropping at given coordinates lets the round trip check positions.
			host.Run("drop StartState 1 1");
			host.Run("drop State 3 1");
			host.Run("drop FinalState 6 1");
			StateMachine machine = (StateMachine)host.View.CurrentDiagram.ModelElement;
			host.Run("select \"" + machine.States.OfType<State>().Single().Name + "\"");
			host.Run("set Name Closed");
			host.Run("select \"" + machine.StartState.Name + "\"");
			host.Run("set Name Start");
			host.Run("select \"" + machine.States.OfType<FinalState>().Single().Name + "\"");
			host.Run("set Name End");
			host.Run("connect Start Closed");
			host.Run("connect Closed End");
			host.Run("select Closed->End");
			host.Run("set Trigger open");
			host.Run("set Guard unlocked");
			// The event created by the open trigger is selected by its shown name and given a full
			// signature.
			host.Run("select \" open()\"");
			host.Run("set Notation \"bool open(int x)\"");
			host.Run("save");
			return host.View.DocData.FileName;
		}

		[Fact]
		public void SavedModelOpensWithTheSameShapesAndSavesTheSameFile()
		{
			string file = SaveDoor();
			string saved = File.ReadAllText(file);
			Host first = new Host();
			first.Open(file);
			string shown = first.Run("show");

			Assert.Contains("shape StateShape of Closed at (3, 1)", shown);
			Assert.Contains("label \"open[unlocked]\" at Top arrow EmptyArrow", shown);
			Assert.Contains("bool open(int x)", shown);
			first.Run("save");
			// An unchanged model must serialize to exactly the same text.
			Assert.Equal(saved, File.ReadAllText(file));

			// The reopened model keeps its rules: a new trigger makes a new event.
			first.Run("select Closed->End");
			first.Run("set Trigger shut");
			Assert.Contains("label \"shut[unlocked]\"", first.Run("show"));
		}

		private static Store TemplateStore()
		{
			// Loads the design-surface, utilities, designer and language domain models into a new
			// store for the loader to fill.
			return new Store(typeof(CoreDesignSurface), typeof(UtilitiesModel), typeof(StateMachineLanguageDesigner), typeof(StateMachineLanguage));
		}

		[Fact]
		public void LoaderReturnsTheFilesStateMachineOrReportsAnError()
		{
			CompilerErrorCollection errors = new CompilerErrorCollection();
			StateMachine machine = StateMachineLanguageFileLoader.Load(errors, TemplateStore(), SaveDoor());
			Assert.Empty(errors);
			Assert.Equal("Closed", machine.States.OfType<State>().Single().Name);
			Assert.Equal("open", machine.CodeGeneration.Events[0].Access);

			string broken = Path.GetTempFileName();
			File.WriteAllText(broken, "<store><element id=");
			Store store = TemplateStore();
			Assert.Null(StateMachineLanguageFileLoader.Load(errors, store, broken));
			// The collection is still empty after the first load, so Single proves the bad file
			// adds exactly one error, with line -1.
			Assert.Equal(-1, errors.Cast<CompilerError>().Single().Line);
			Assert.Empty(store.ElementDirectory.AllElements);
		}
	}
}
