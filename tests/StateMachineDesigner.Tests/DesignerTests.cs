/*
 * Tests the designer through the command host. The first test checks what starting the package
 * registers: one editor factory, six menu commands in a fixed order with validate second, one
 * explorer tool window, and four toolbox items on a single tab. The second test checks that a new
 * file opens with only the code generation shape.
 */
using System;
using System.IO;
using System.Linq;
using DevEnv;
using EvtaTro.StateMachineDesigner.Designer;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Xunit;

namespace StateMachineDesigner.Tests
{
	public class DesignerTests
	{
		internal static Host OpenNew()
		{
			Host host = new Host();
			// The name is a fresh GUID in the temp folder, so each call opens its own new model,
			// which no earlier run could have left behind.
			host.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".statemachine"));
			return host;
		}

		[Fact]
		public void PackageStartRegistersEditorCommandsExplorerAndToolbox()
		{
			Host host = new Host();

			Assert.IsType<EditorFactory>(host.Package.EditorFactories.Single());
			Assert.Equal(new[] { "256", "validate", "257", "258", "259", "260" },
				host.MenuCommands.Commands.Select(c => c.CommandID.ID == 1 ? "validate" : c.CommandID.ID.ToString()).ToArray());
			Assert.IsType<StateMachineLanguageModelExplorer>(host.Package.ToolWindows.Values.Single());
			Assert.Equal(new[] { "StartState", "State", "FinalState", "Transition" }, host.Package.ToolboxItems.Select(i => i.DisplayName).ToArray());
			Assert.Single(host.Package.ToolboxItems.Select(i => i.TabName).Distinct());
			// Item 1 is State, so this checks that the droppable State item carries a prototype to
			// merge.
			Assert.NotNull(host.Package.ToolboxItems[1].Prototype);
		}

		[Fact]
		public void NewFileShowsAStateMachineWithItsCodeGenerationShape()
		{
			Host host = OpenNew();
			StateMachineLanguageDiagram diagram = (StateMachineLanguageDiagram)host.View.CurrentDiagram;
			StateMachine machine = (StateMachine)diagram.ModelElement;

			ShapeElement shape = diagram.NestedChildShapes.Single();
			Assert.IsType<CodeGenerationShape>(shape);
			Assert.Same(machine.CodeGeneration, shape.ModelElement);
			Assert.Contains("[Events]", host.Run("show"));
			Assert.Empty(shape.GetCompartmentItems("Events"));
		}
	}
}
