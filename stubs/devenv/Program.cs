// Stand-in for Visual Studio (devenv): starts the package as Visual Studio would, opens a .statemachine file
// through the editor factory the package registered for it, then runs typed commands, one a line.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using EvtaTro.StateMachineDesigner.Designer;
using Microsoft.VisualStudio.EnterpriseTools.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Shell;

namespace DevEnv
{
	/// <summary>The host's menu command service, which also lists its commands.</summary>
	public sealed class HostMenuCommandService : MenuCommandService
	{
		/// <summary>Creates the service.</summary>
		public HostMenuCommandService(IServiceProvider serviceProvider) : base(serviceProvider) { }
		/// <summary>The commands added, in order.</summary>
		public List<MenuCommand> Commands { get; } = new List<MenuCommand>();
		/// <inheritdoc/>
		public override void AddCommand(MenuCommand command)
		{
			// Besides registering the command as MenuCommandService does, this also records it in
			// Commands in the order added; ListMenu and RunMenu find commands only through this
			// list.
			base.AddCommand(command);
			Commands.Add(command);
		}
	}

	/// <summary>The Visual Studio stand-in.</summary>
	public sealed class Host : IServiceProvider
	{
		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		/// <summary>Starts the package.</summary>
		public Host()
		{
			MenuCommands = new HostMenuCommandService(this);
			services[typeof(IMenuCommandService)] = MenuCommands;
			services[typeof(MonitorSelectionService)] = Selection = new MonitorSelectionService();
			services[typeof(ErrorListService)] = ErrorList = new ErrorListService();
			Package = new StateMachineLanguagePackage();
			Package.SetSite(this);
		}

		/// <summary>The package.</summary>
		public StateMachineLanguagePackage Package { get; private set; }
		/// <summary>The menu commands.</summary>
		public HostMenuCommandService MenuCommands { get; private set; }
		/// <summary>The selection service.</summary>
		public MonitorSelectionService Selection { get; private set; }
		/// <summary>The error list.</summary>
		public ErrorListService ErrorList { get; private set; }
		/// <summary>The open view.</summary>
		public SingleDiagramDocView View { get { return Selection.CurrentDocumentView as SingleDiagramDocView; } }

		/// <inheritdoc/>
		public object GetService(Type serviceType)
		{
			object service;
			// Only the services the constructor stored are offered; any other type gives null.
			return services.TryGetValue(serviceType, out service) ? service : null;
		}

		/// <summary>Opens a file through the editor factory registered for its extension.</summary>
		public void Open(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			// The editor is found from the package's own ProvideEditorExtension attributes,
			// matching the extension without regard to case and the factory by its type GUID. No
			// window frame or running document table is involved: the new view simply becomes the
			// selection service's current document and view, which View reads.
			ProvideEditorExtensionAttribute registration = Package.GetType().GetCustomAttributes(typeof(ProvideEditorExtensionAttribute), true)
				.Cast<ProvideEditorExtensionAttribute>().FirstOrDefault(a => string.Equals(a.Extension, extension, StringComparison.OrdinalIgnoreCase));
			if (registration == null) throw new InvalidOperationException("No editor is registered for " + extension);
			ModelingEditorFactory factory = Package.EditorFactories.First(f => f.GetType().GUID == registration.Factory);
			DocView view = factory.CreateEditor(Path.GetFullPath(fileName));
			Selection.CurrentDocument = view.DocData;
			Selection.CurrentDocumentView = view;
		}

		/// <summary>Runs one command line; returns what it prints.</summary>
		public string Run(string line)
		{
			// Splits the line on white space but keeps double-quoted text as one word without its
			// quotes, so set Name "Door open" gives set, Name and Door open. A command given too
			// few words throws, and Main prints the error.
			string[] words = System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<System.Text.RegularExpressions.Match>()
				.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
			if (words.Length == 0) return "";
			switch (words[0])
			{
				case "toolbox": return string.Join("\n", Package.ToolboxItems.Select(i => i.Id + "\t" + i.DisplayName + "\t[" + i.TabName + "]"));
				case "menu": return words.Length == 1 ? ListMenu() : RunMenu(words[1]);
				case "show": return Show();
				case "drop": return Drop(words[1], words.Length >= 4 ? new PointD(double.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture), double.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture)) : (PointD?)null);
				case "connect": return Connect(words[1], words[2]);
				case "select": return Select(words.Skip(1).ToArray());
				case "set": return Set(words[1], string.Join(" ", words.Skip(2)));
				case "delete": return Delete();
				case "save": return Save();
				case "errors": return Errors();
				case "explorer": return Explorer();
				case "generate": return RunCustomTool(Package.GetType().Assembly.GetTypes().SelectMany(t => t.GetCustomAttributes(typeof(Microsoft.VisualStudio.TextTemplating.VSHost.ProvideCodeGeneratorAttribute), false))
					.Cast<Microsoft.VisualStudio.TextTemplating.VSHost.ProvideCodeGeneratorAttribute>().Single(r => r.Name == "StateMachineGenerator").Type, View.DocData.FileName);
				case "template": return RunCustomTool(typeof(Microsoft.VisualStudio.TextTemplating.VSHost.TemplatedCodeGenerator), words[1]);
				default: throw new ArgumentException("Unknown command: " + words[0]);
			}
		}

		/// <summary>Finds the shape or connector of the open diagram that shows the named element (a transition as FROM->TO).</summary>
		public ShapeElement FindShape(string name)
		{
			foreach (ShapeElement shape in View.CurrentDiagram.NestedChildShapes)
			{
				BinaryLinkShape link = shape as BinaryLinkShape;
				string shown = link != null && link.FromShape != null && link.ToShape != null
					? link.FromShape.ModelElement + "->" + link.ToShape.ModelElement : Convert.ToString(shape.ModelElement);
				if (shown == name) return shape;
			}
			throw new ArgumentException("No shape of " + name);
		}

		private ModelingToolboxItem ToolboxItem(string name)
		{
			ModelingToolboxItem item = Package.ToolboxItems.FirstOrDefault(i => i.Id == name || i.DisplayName == name);
			if (item == null) throw new ArgumentException("No toolbox item " + name);
			return item;
		}

		/// <summary>Drags a toolbox item onto the diagram: its prototype merges into the diagram's element in one transaction.</summary>
		public string Drop(string name, PointD? at)
		{
			ModelingToolboxItem item = ToolboxItem(name);
			if (item.Prototype == null) throw new InvalidOperationException(item.DisplayName + " is a tool, not an element to drop.");
			ModelElement target = View.CurrentDiagram.ModelElement;
			ElementGroup group;
			using (Transaction transaction = target.Store.TransactionManager.BeginTransaction("Drop " + item.DisplayName))
			{
				group = target.Merge(item.Prototype);
				transaction.Commit();
			}
			ModelElement dropped = group.RootElements.First();
			NodeShape shape = dropped.PresentationRolePlayers.OfType<NodeShape>().FirstOrDefault();
			if (shape != null && at.HasValue)
			{
				using (Transaction transaction = target.Store.TransactionManager.BeginTransaction("Move " + dropped))
				{
					RectangleD box = shape.AbsoluteBoundingBox;
					shape.AbsoluteBoundingBox = new RectangleD(at.Value.X, at.Value.Y, box.Width, box.Height);
					transaction.Commit();
				}
			}
			return "dropped " + dropped;
		}

		/// <summary>Draws a connector with the Transition tool from one shape to another.</summary>
		public string Connect(string from, string to)
		{
			ShapeElement source = FindShape(from), target = FindShape(to);
			// Instead of a user picking the tool, its filters are set on the view and only a mouse
			// entering at the source's center is played; the connect action this starts then joins
			// the two shapes directly. The filters are cleared in finally, so a failed connect
			// leaves no tool selected.
			View.DiagramView.SelectedToolboxItemFilters = ToolboxItem("Transition").Filters;
			try
			{
				View.CurrentDiagram.OnViewMouseEnter(new DiagramPointEventArgs(View.DiagramView.DiagramClientView, source.AbsoluteBoundingBox.Center));
				ConnectorConnectAction action = View.DiagramView.DiagramClientView.ActiveMouseAction as ConnectorConnectAction;
				if (action == null) throw new InvalidOperationException("The diagram offers no connect action for the Transition tool.");
				action.Connect(source, target);
			}
			finally
			{
				View.DiagramView.SelectedToolboxItemFilters = null;
			}
			return "connected " + from + " -> " + to;
		}

		/// <summary>Finds the element a compartment item of the open diagram shows by that text.</summary>
		public ModelElement FindCompartmentItem(string text)
		{
			foreach (ShapeElement shape in View.CurrentDiagram.NestedChildShapes.Where(s => s is ICompartmentShape && s.ModelElement != null))
			{
				foreach (ListCompartmentMapping mapping in ((ICompartmentShape)shape).GetCompartmentMappings().OfType<ListCompartmentMapping>())
				{
					ModelElement item = mapping.GetItemElements(shape).FirstOrDefault(i => mapping.GetItemText(i) == text);
					if (item != null) return item;
				}
			}
			throw new ArgumentException("No shape or compartment item of " + text);
		}

		/// <summary>Selects shapes, or compartment items, by the names or texts they show; none selects the diagram.</summary>
		public string Select(string[] names)
		{
			View.SetSelection(names.Length == 0 ? new object[] { View.CurrentDiagram } : names.Select(n =>
			{
				try { return (object)FindShape(n); }
				catch (ArgumentException) { return FindCompartmentItem(n); }
			}).ToArray());
			return "selected " + (names.Length == 0 ? "the diagram" : string.Join(", ", names));
		}

		private IList<ModelElement> SelectedElements()
		{
			return View.SelectedElements.Cast<object>().Select(s => s is ShapeElement ? ((ShapeElement)s).ModelElement : (ModelElement)s).Where(e => e != null).ToList();
		}

		/// <summary>The Properties window: sets a property of the selected element, converting the text as its type converter does.</summary>
		public string Set(string name, string value)
		{
			ModelElement element = SelectedElements().Single();
			System.ComponentModel.PropertyDescriptor property = Microsoft.VisualStudio.Modeling.Design.ElementPropertyDescriptor.GetProperties(element)[name];
			if (property == null) throw new ArgumentException(element + " has no property " + name);
			if (property.IsReadOnly) throw new InvalidOperationException("Property " + name + " is read-only.");
			property.SetValue(element, property.Converter.ConvertFromInvariantString(value));
			return element + "." + name + " = " + property.GetValue(element);
		}

		/// <summary>Deletes the selected elements in one transaction.</summary>
		public string Delete()
		{
			IList<ModelElement> elements = SelectedElements();
			using (Transaction transaction = View.CurrentDiagram.Store.TransactionManager.BeginTransaction("Delete"))
			{
				foreach (ModelElement element in elements) element.Remove();
				transaction.Commit();
			}
			Select(new string[0]);
			return "deleted " + string.Join(", ", elements);
		}

		/// <summary>Saves the open model to its file.</summary>
		public string Save()
		{
			ImsDocData data = (ImsDocData)View.DocData;
			data.Save(data.FileName);
			return "saved " + data.FileName;
		}

		/// <summary>The error list: kind, message, code and the elements concerned.</summary>
		public string Errors()
		{
			if (ErrorList.Observer == null) return "no errors listed";
			return string.Join("\n", ErrorList.Observer.Messages.Select(m => m.Type.ToString().ToLowerInvariant() + "\t" + m.Description + "\t" + m.Code
				+ "\t" + string.Join(", ", m.ReferencedModelElements.Select(e => e is EvtaTro.StateMachineDesigner.DomainModel.Transition
				? ((EvtaTro.StateMachineDesigner.DomainModel.Transition)e).TransitionFrom + "->" + ((EvtaTro.StateMachineDesigner.DomainModel.Transition)e).TransitionTo : e.ToString()))));
		}

		/// <summary>The model explorer's tree, when the window is shown.</summary>
		public string Explorer()
		{
			ModelExplorerToolWindow window = Package.ToolWindows.Values.OfType<ModelExplorerToolWindow>().FirstOrDefault(w => w.Visible);
			if (window == null) return "the model explorer is not shown";
			StringBuilder text = new StringBuilder(window.WindowTitle);
			Action<ExplorerTreeNode, string> print = null;
			print = (node, indent) => { foreach (ExplorerTreeNode child in node.Nodes) { text.Append("\n" + indent + child.Text); print(child, indent + "  "); } };
			print(window.TreeContainer.ObjectModelBrowser, "  ");
			return text.ToString();
		}

		/// <summary>Runs a custom tool on a file and writes its output beside it; returns the output's name and the errors.</summary>
		public static string RunCustomTool(Type tool, string fileName)
		{
			Microsoft.VisualStudio.TextTemplating.VSHost.TemplatedCodeGenerator generator = (Microsoft.VisualStudio.TextTemplating.VSHost.TemplatedCodeGenerator)Activator.CreateInstance(tool);
			// The tool runs straight on the file's text. Its output is written beside the input
			// with the generator's default extension, and it is not added to any project.
			byte[] output = generator.Generate(Path.GetFullPath(fileName), File.ReadAllText(fileName));
			string outputName = Path.ChangeExtension(Path.GetFullPath(fileName), generator.DefaultExtension);
			File.WriteAllBytes(outputName, output);
			return "generated " + outputName + string.Concat(generator.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Select(e => "\n" + (e.IsWarning ? "warning: " : "error: ") + e.ErrorText.Split('\n')[0]));
		}

		private static string CommandName(MenuCommand command)
		{
			return command.CommandID == CommonModelingCommands.ValidateModel ? "validate" : command.CommandID.ID.ToString();
		}

		private string ListMenu()
		{
			StringBuilder text = new StringBuilder();
			foreach (MenuCommand command in MenuCommands.Commands)
			{
				DynamicStatusMenuCommand dynamic = command as DynamicStatusMenuCommand;
				if (dynamic != null) dynamic.UpdateStatus();
				text.AppendLine(CommandName(command) + "\t" + (command.Enabled ? "enabled" : "disabled"));
			}
			return text.ToString().TrimEnd();
		}

		private string RunMenu(string name)
		{
			MenuCommand command = MenuCommands.Commands.FirstOrDefault(c => CommandName(c) == name);
			if (command == null) throw new ArgumentException("No menu command " + name);
			DynamicStatusMenuCommand dynamic = command as DynamicStatusMenuCommand;
			if (dynamic != null) dynamic.UpdateStatus();
			if (!command.Enabled) return "menu " + name + " is disabled here";
			command.Invoke();
			return "menu " + name + " done";
		}

		/// <summary>The diagram as text.</summary>
		public string Show()
		{
			Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram = View.CurrentDiagram;
			StringBuilder text = new StringBuilder();
			text.AppendLine("diagram " + diagram.GetType().Name + " of " + diagram.ModelElement + ", grid " + (diagram.ShowGrid ? "on" : "off"));
			foreach (ShapeElement shape in diagram.NestedChildShapes)
			{
				RectangleD box = shape.AbsoluteBoundingBox;
				BinaryLinkShape link = shape as BinaryLinkShape;
				if (link != null)
				{
					text.Append("  connector " + shape.GetType().Name + " " + (link.FromShape == null ? "?" : link.FromShape.ModelElement.ToString())
						+ " -> " + (link.ToShape == null ? "?" : link.ToShape.ModelElement.ToString()));
					Connector connector = link as Connector;
					if (connector != null)
					{
						foreach (ConnectorDecorator decorator in connector.Decorators) text.Append(" label \"" + decorator.Text + "\" at " + decorator.Position);
					}
					if (link.DecoratorTo != null) text.Append(" arrow " + link.DecoratorTo.Name);
					text.AppendLine();
					continue;
				}
				text.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  shape {0} of {1} at ({2:0.##}, {3:0.##}) size {4:0.##} x {5:0.##}",
					shape.GetType().Name, shape.ModelElement, box.X, box.Y, box.Width, box.Height));
				foreach (DecoratorDescription decorator in shape.GetDecoratorDescriptions().Where(d => !(d is ExpandCollapseDecoratorDescription)))
				{
					text.AppendLine("    " + decorator.Name + ": " + shape.GetDecoratorText(decorator.Name));
				}
				ICompartmentShape compartments = shape as ICompartmentShape;
				if (compartments == null) continue;
				foreach (CompartmentDescription compartment in compartments.GetCompartmentDescriptions())
				{
					text.AppendLine("    [" + (string.IsNullOrEmpty(compartment.Title) ? compartment.Name : compartment.Title) + "]");
					foreach (string item in shape.GetCompartmentItems(compartment.Name)) text.AppendLine("      " + item);
				}
			}
			return text.ToString().TrimEnd();
		}

		/// <summary>Starts the host on FILE, then reads commands from standard input.</summary>
		public static int Main(string[] args)
		{
			// Exits with 2 unless given exactly one file; after that, quit or the end of input
			// ends the loop and returns 0.
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: devenv FILE.statemachine");
				return 2;
			}
			Host host = new Host();
			host.Open(args[0]);
			Console.WriteLine("opened " + args[0]);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "quit") break;
				try
				{
					string result = host.Run(line);
					if (result.Length > 0) Console.WriteLine(result);
				}
				catch (Exception e)
				{
					while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
					Console.WriteLine("error: " + e.Message);
				}
			}
			return 0;
		}
	}
}
