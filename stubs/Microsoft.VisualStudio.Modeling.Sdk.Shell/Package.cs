// Stand-in for the DSL Tools utilities (Microsoft.VisualStudio.Modeling.Utilities) of Visual Studio 2005: the
// package and command set bases. They live in the Shell stand-in because they use its editor and document classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.VisualStudio.EnterpriseTools.Shell;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Utilities
{
	/// <summary>The base of a DSL package: registers editor factories, tool windows and the toolbox.</summary>
	public abstract class Package : IServiceProvider, IDisposable
	{
		private IServiceProvider site;
		private readonly List<ModelingEditorFactory> editorFactories = new List<ModelingEditorFactory>();
		private readonly Dictionary<Type, ModelExplorerToolWindow> toolWindows = new Dictionary<Type, ModelExplorerToolWindow>();
		private readonly List<ModelingToolboxItem> toolbox = new List<ModelingToolboxItem>();

		/// <summary>Sites the package in the host, which gives its services.</summary>
		public void SetSite(IServiceProvider serviceProvider)
		{
			site = serviceProvider;
			Initialize();
		}
		/// <summary>A service of the host, or the package itself.</summary>
		public object GetService(Type serviceType)
		{
			if (serviceType.IsInstanceOfType(this)) return this;
			return site == null ? null : site.GetService(serviceType);
		}
		/// <summary>Sets the package up.</summary>
		protected virtual void Initialize() { }
		/// <summary>The name the package goes by in unit tests.</summary>
		protected virtual string UnitTestObjectName { get { return GetType().FullName; } }
		/// <summary>Whether the package runs to be registered only (never under this host).</summary>
		protected bool SetupMode { get { return false; } }
		/// <summary>Whether the package runs in the designer (always under this host).</summary>
		protected bool DesignTimeRunMode { get { return true; } }
		/// <summary>The editor factories registered.</summary>
		public IList<ModelingEditorFactory> EditorFactories { get { return editorFactories.AsReadOnly(); } }
		/// <summary>The toolbox items the package put on the toolbox.</summary>
		public IList<ModelingToolboxItem> ToolboxItems { get { return toolbox.AsReadOnly(); } }
		/// <summary>The tool windows added, by type.</summary>
		public IDictionary<Type, ModelExplorerToolWindow> ToolWindows { get { return toolWindows; } }

		/// <summary>Registers an editor factory.</summary>
		protected void RegisterModelingEditorFactory(ModelingEditorFactory factory) { editorFactories.Add(factory); }
		/// <summary>Adds a tool window, made with the package as its service provider.</summary>
		protected void AddToolWindow(Type toolWindowType)
		{
			toolWindows[toolWindowType] = (ModelExplorerToolWindow)Activator.CreateInstance(toolWindowType, (IServiceProvider)this);
		}
		/// <summary>Puts the editor factories' toolbox items on the toolbox.</summary>
		protected void SetupDynamicToolbox()
		{
			toolbox.Clear();
			foreach (ModelingEditorFactory factory in editorFactories) toolbox.AddRange(factory.GetToolboxItems().OrderBy(i => i.Position));
		}
		/// <summary>Disposes the package.</summary>
		public void Dispose() { Dispose(true); }
		/// <summary>Disposes the package.</summary>
		protected virtual void Dispose(bool disposing) { }
	}

	/// <summary>The base of a designer's command set: registers its menu commands with the menu command service.</summary>
	public abstract class CommandSet : IDisposable
	{
		private readonly List<MenuCommand> commands = new List<MenuCommand>();

		/// <summary>Creates the command set.</summary>
		protected CommandSet(IServiceProvider serviceProvider) { ServiceProvider = serviceProvider; }
		/// <summary>The package.</summary>
		protected IServiceProvider ServiceProvider { get; private set; }
		/// <summary>Registers the commands.</summary>
		public void Initialize()
		{
			IMenuCommandService service = (IMenuCommandService)ServiceProvider.GetService(typeof(IMenuCommandService));
			ArrayList list = new ArrayList();
			GetMenuCommands(list);
			foreach (MenuCommand command in list)
			{
				commands.Add(command);
				if (service != null) service.AddCommand(command);
			}
		}
		/// <summary>The commands of the set.</summary>
		protected virtual void GetMenuCommands(IList commandList) { }
		/// <summary>The host's selection tracking.</summary>
		protected MonitorSelectionService MonitorSelection { get { return (MonitorSelectionService)ServiceProvider.GetService(typeof(MonitorSelectionService)); } }
		/// <summary>The view of the current document.</summary>
		protected SingleDiagramDocView CurrentDocView { get { return MonitorSelection == null ? null : MonitorSelection.CurrentDocumentView as SingleDiagramDocView; } }
		/// <summary>The selection in the current view.</summary>
		protected ICollection CurrentSelection { get { return CurrentDocView == null ? new object[0] : CurrentDocView.SelectedElements; } }
		/// <summary>The selected element when one is selected.</summary>
		protected object SingleSelection { get { return IsSingleSelection() ? CurrentSelection.Cast<object>().First() : null; } }
		/// <summary>Whether one element is selected.</summary>
		protected bool IsSingleSelection() { return CurrentSelection.Count == 1; }
		/// <summary>Whether the diagram itself is the selection.</summary>
		protected bool IsDiagramSelected()
		{
			return IsSingleSelection() && SingleSelection is Microsoft.VisualStudio.Modeling.Diagrams.Diagram;
		}
		/// <summary>The model explorer's type.</summary>
		protected virtual Type ModelExplorerType { get { return null; } }
		/// <summary>The model explorer tool window the package added.</summary>
		protected ModelExplorerToolWindow ModelExplorerToolWindow
		{
			get
			{
				Package package = ServiceProvider.GetService(typeof(Package)) as Package;
				ModelExplorerToolWindow window = null;
				if (package != null && ModelExplorerType != null) package.ToolWindows.TryGetValue(ModelExplorerType, out window);
				return window;
			}
		}
		/// <summary>Disposes the set.</summary>
		public void Dispose() { }
	}

	/// <summary>Marks a package as a DSL Tools editor.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RegisterAsDslToolsEditorAttribute : Attribute
	{
	}

	/// <summary>Redirects property descriptions of a store's elements.</summary>
	public abstract class PropertyDescriptionRedirector
	{
		/// <summary>Creates the redirector for a store.</summary>
		protected PropertyDescriptionRedirector(IServiceProvider serviceProvider, Store store) { Store = store; }
		/// <summary>The store.</summary>
		public Store Store { get; private set; }
		/// <summary>The redirected properties, or null.</summary>
		protected abstract PropertyDescriptorEntry[] GetPropertyDescriptorTable();
		/// <summary>The shapes' per-instance attributes, or null.</summary>
		protected abstract ShapeAttributeVariabilityRecord[] GetShapeVariabilityTable();
	}

	/// <summary>A redirected property.</summary>
	public class PropertyDescriptorEntry
	{
	}

	/// <summary>A shape attribute set per instance.</summary>
	public class ShapeAttributeVariabilityRecord
	{
	}
}
