// Stand-in for the DSL Tools shell (Microsoft.VisualStudio.EnterpriseTools.Shell, Microsoft.VisualStudio.Modeling.Shell,
// Microsoft.VisualStudio.Modeling.ArtifactMapper) of Visual Studio 2005: editor factory, doc data, doc view, selection,
// menu commands, model explorer and error list, working on the stand-in store without Visual Studio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.EnterpriseTools.Shell
{
	/// <summary>Tracks the current document, its view and window, as the host's selection service does.</summary>
	public class MonitorSelectionService
	{
		/// <summary>The current document.</summary>
		public DocData CurrentDocument { get; set; }
		/// <summary>The current document's view.</summary>
		public DocView CurrentDocumentView { get; set; }
	}

	/// <summary>Makes the doc data and doc view of a modeling designer, and gives its toolbox items.</summary>
	public abstract class ModelingEditorFactory
	{
		/// <summary>Creates the factory of a package.</summary>
		protected ModelingEditorFactory(IServiceProvider serviceProvider) { ServiceProvider = serviceProvider; }
		/// <summary>The package.</summary>
		protected IServiceProvider ServiceProvider { get; private set; }
		/// <summary>The physical view for a logical view.</summary>
		protected virtual string MapLogicalView(Guid logicalView, object viewContext) { return ""; }
		/// <summary>Makes the doc data of a file.</summary>
		protected abstract DocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId);
		/// <summary>Makes a view of the doc data.</summary>
		protected abstract DocView CreateDocView(DocData docData, string physicalView, out string editorCaption);

		/// <summary>Opens a file as Visual Studio does: doc data loaded (or a new model), then its view.</summary>
		public DocView CreateEditor(string fileName)
		{
			DocData docData = CreateDocData(fileName, null, 0);
			docData.Load(fileName);
			string caption;
			DocView view = CreateDocView(docData, MapLogicalView(Guid.Empty, null), out caption);
			view.Initialize();
			return view;
		}

		/// <summary>A toolbox item for each shape class marked with <see cref="MetaToolboxItemAttribute"/>, holding its prototype.</summary>
		public virtual ModelingToolboxItem[] GetToolboxItems()
		{
			List<ModelingToolboxItem> items = new List<ModelingToolboxItem>();
			DocData docData = CreateDocData(null, null, 0);
			Store store = docData.CreateStore();
			foreach (MetaClassInfo metaClass in store.MetaDataDirectory.MetaClasses.ToList())
			{
				MetaToolboxItemAttribute mark = (MetaToolboxItemAttribute)Attribute.GetCustomAttribute(metaClass.ImplementationClass, typeof(MetaToolboxItemAttribute), false);
				if (mark == null) continue;
				ResourceManager resources = metaClass.MetaModel.ResourceManager;
				Func<string, object> resource = name => resources == null || string.IsNullOrEmpty(name) ? null : resources.GetObject(name);
				ToolboxItemFilterAttribute[] filters = metaClass.ImplementationClass.GetCustomAttributes(typeof(ToolboxItemFilterAttribute), true).Cast<ToolboxItemFilterAttribute>().ToArray();
				string caption = resource(mark.CaptionResource) as string ?? mark.CaptionResource;
				string tab = resource(mark.TabResource) as string ?? mark.TabResource;
				ModelingToolboxItem item = new ModelingToolboxItem(mark.Id, mark.Position, caption, resource(mark.BitmapResource) as Bitmap, tab + "Id", tab, "", resource(mark.TooltipResource) as string, null, filters);
				ElementGroupPrototype prototype;
				using (Transaction transaction = store.TransactionManager.BeginTransaction("Toolbox item", true))
				{
					ShapeElement shape = (ShapeElement)store.DefaultPartition.ElementFactory.CreateElement(metaClass);
					prototype = shape.InitializeToolboxItem(item);
					transaction.Commit();
				}
				items.Add(new ModelingToolboxItem(mark.Id, mark.Position, caption, item.Bitmap, item.TabId, tab, "", item.Description, prototype, filters));
			}
			return items.ToArray();
		}
	}

	/// <summary>The document of a designer: its store, file name and loading.</summary>
	public abstract class DocData : IDisposable
	{
		/// <summary>Creates the doc data.</summary>
		protected DocData(IServiceProvider serviceProvider, ModelingEditorFactory editorFactory)
		{
			ServiceProvider = serviceProvider;
			OwningEditorFactory = editorFactory;
		}
		/// <summary>The package.</summary>
		public IServiceProvider ServiceProvider { get; private set; }
		/// <summary>The editor factory that made it.</summary>
		public ModelingEditorFactory OwningEditorFactory { get; private set; }
		/// <summary>The store.</summary>
		public Store Store { get; protected set; }
		/// <summary>The file.</summary>
		public string FileName { get; protected set; }
		/// <summary>Makes a store with the designer's domain models.</summary>
		public abstract Store CreateStore();
		/// <summary>Loads the file, or makes a new model when it does not exist.</summary>
		public abstract void Load(string fileName);
		/// <summary>Forgets the undo history.</summary>
		public void FlushUndoManager() { }
		/// <summary>Callbacks of the designer.</summary>
		public virtual DefaultDesignerCallbacks CreateDefaultDesignerCallbacks() { return null; }
		/// <summary>Disposes the doc data.</summary>
		public void Dispose() { Dispose(true); }
		/// <summary>Disposes the doc data.</summary>
		protected virtual void Dispose(bool disposing)
		{
			if (Store != null) Store.Dispose();
		}
	}

	/// <summary>A view of a doc data, with its selection.</summary>
	public abstract class DocView : IDisposable
	{
		private readonly List<object> selection = new List<object>();

		/// <summary>Creates the view.</summary>
		protected DocView(DocData docData, IServiceProvider serviceProvider)
		{
			DocData = docData;
			ServiceProvider = serviceProvider;
		}
		/// <summary>The document.</summary>
		public DocData DocData { get; private set; }
		/// <summary>The package.</summary>
		protected IServiceProvider ServiceProvider { get; private set; }
		/// <summary>The selected shapes.</summary>
		public ICollection SelectedElements { get { return selection.AsReadOnly(); } }
		/// <summary>Selects the given shapes.</summary>
		public void SetSelection(IEnumerable<object> elements)
		{
			selection.Clear();
			selection.AddRange(elements);
		}
		/// <summary>Sets the view up after it is made.</summary>
		public virtual void Initialize() { }
		/// <summary>Disposes the view.</summary>
		public void Dispose() { Dispose(true); }
		/// <summary>Disposes the view.</summary>
		protected virtual void Dispose(bool disposing) { }
	}

	/// <summary>A view showing one diagram.</summary>
	public abstract class SingleDiagramDocView : DocView
	{
		/// <summary>Creates the view.</summary>
		protected SingleDiagramDocView(DocData docData, IServiceProvider serviceProvider) : base(docData, serviceProvider) { DiagramView = new DiagramView(); }
		/// <summary>The diagram view.</summary>
		public DiagramView DiagramView { get; private set; }
		/// <summary>The diagram shown.</summary>
		public Microsoft.VisualStudio.Modeling.Utilities.Diagram CurrentDiagram { get { return DiagramView.Diagram as Microsoft.VisualStudio.Modeling.Utilities.Diagram; } }
		/// <summary>The toolbox tab shown first.</summary>
		protected virtual string DefaultToolboxTabName { get { return null; } }
		/// <summary>The context menu.</summary>
		protected virtual CommandID ContextMenuId { get { return null; } }
		/// <summary>Shows the doc data's diagram and selects it.</summary>
		public override void Initialize()
		{
			ImsDocData data = DocData as ImsDocData;
			if (data != null && data.Diagram != null)
			{
				DiagramView.Diagram = data.Diagram;
				data.Diagram.ActiveDiagramView = DiagramView;
				SetSelection(new object[] { data.Diagram });
			}
		}
	}

	/// <summary>Callbacks of a designer.</summary>
	public abstract class DefaultDesignerCallbacks
	{
		/// <summary>Creates the callbacks.</summary>
		protected DefaultDesignerCallbacks(IServiceProvider serviceProvider, bool synchronize) { }
		/// <summary>Whether the element may be synchronized.</summary>
		public virtual bool AllowSynchronization(ModelElement element) { return false; }
		/// <summary>The designer's name resource.</summary>
		protected virtual int DesignerNameResourceId { get { return 0; } }
		/// <summary>The package's guid.</summary>
		protected virtual Guid PackageGuid { get { return Guid.Empty; } }
	}

	/// <summary>A menu command enabled only while the current document was made by the given editor factory.</summary>
	public class CommandContextBoundMenuCommand : DynamicStatusMenuCommand
	{
		/// <summary>Creates the command.</summary>
		public CommandContextBoundMenuCommand(IServiceProvider serviceProvider, EventHandler handler, CommandID id, Guid editorFactoryGuid)
			: base((sender, e) =>
			{
				MonitorSelectionService selection = (MonitorSelectionService)serviceProvider.GetService(typeof(MonitorSelectionService));
				MenuCommand command = (MenuCommand)sender;
				command.Enabled = command.Visible = selection != null && selection.CurrentDocument != null
					&& selection.CurrentDocument.OwningEditorFactory.GetType().GUID == editorFactoryGuid;
			}, handler, id)
		{
		}
	}

	/// <summary>A menu command whose status handler runs before it is shown or invoked.</summary>
	public class DynamicStatusMenuCommand : MenuCommand
	{
		private readonly EventHandler statusHandler;
		/// <summary>Creates the command.</summary>
		public DynamicStatusMenuCommand(EventHandler statusHandler, EventHandler invokeHandler, CommandID id) : base(invokeHandler, id)
		{
			this.statusHandler = statusHandler;
		}
		/// <summary>Runs the status handler.</summary>
		public void UpdateStatus()
		{
			if (statusHandler != null) statusHandler(this, EventArgs.Empty);
		}
	}

	/// <summary>Commands shared by modeling designers.</summary>
	public static class CommonModelingCommands
	{
		/// <summary>The group of the shared commands.</summary>
		public static readonly Guid CommandGroup = new Guid("6cc0a2b6-4a0a-4b2e-9e0b-3c5a4a7c0a01");
		/// <summary>Validate the model.</summary>
		public static readonly CommandID ValidateModel = new CommandID(CommandGroup, 1);
	}

	/// <summary>The model explorer tool window.</summary>
	public abstract class ModelExplorerToolWindow : IServiceProvider
	{
		private ModelExplorerTreeContainer container;
		/// <summary>Creates the window.</summary>
		protected ModelExplorerToolWindow(IServiceProvider serviceProvider) { ServiceProvider = serviceProvider; }
		/// <summary>The package.</summary>
		public IServiceProvider ServiceProvider { get; private set; }
		/// <summary>A service of the package.</summary>
		public object GetService(Type serviceType) { return ServiceProvider.GetService(serviceType); }
		/// <summary>The title.</summary>
		public virtual string WindowTitle { get { return GetType().Name; } }
		/// <summary>Whether it is shown.</summary>
		public bool Visible { get; private set; }
		/// <summary>Makes the tree.</summary>
		protected abstract ModelExplorerTreeContainer CreateTreeContainer();
		/// <summary>The tree.</summary>
		public ModelExplorerTreeContainer TreeContainer { get { return container ?? (container = CreateTreeContainer()); } }
		/// <summary>Shows the window, with the current document's tree.</summary>
		public void Show()
		{
			Visible = true;
			MonitorSelectionService selection = (MonitorSelectionService)ServiceProvider.GetService(typeof(MonitorSelectionService));
			TreeContainer.Refresh(selection == null || selection.CurrentDocument == null ? null : selection.CurrentDocument.Store);
		}
	}

	/// <summary>A node of the model explorer.</summary>
	public class ExplorerTreeNode
	{
		/// <summary>Creates a node.</summary>
		public ExplorerTreeNode(string text, ModelElement element) { Text = text; Element = element; Nodes = new List<ExplorerTreeNode>(); }
		/// <summary>The text.</summary>
		public string Text { get; private set; }
		/// <summary>The element.</summary>
		public ModelElement Element { get; private set; }
		/// <summary>The children.</summary>
		public List<ExplorerTreeNode> Nodes { get; private set; }
	}

	/// <summary>The tree of the model explorer.</summary>
	public abstract class ModelExplorerTreeContainer
	{
		/// <summary>Creates the tree.</summary>
		protected ModelExplorerTreeContainer(IServiceProvider serviceProvider) { ObjectModelBrowser = new ExplorerTreeNode("", null); }
		/// <summary>The root of the tree.</summary>
		public ExplorerTreeNode ObjectModelBrowser { get; private set; }
		/// <summary>Makes the visitor that adds nodes.</summary>
		protected abstract IElementVisitor CreateElementVisitor();
		/// <summary>The context menu.</summary>
		protected virtual CommandID ContextMenuCommandId { get { return null; } }
		/// <summary>The elements at the top of the tree.</summary>
		protected abstract IList FindRootElements(Store store);
		/// <summary>Builds the tree from the roots, walking what they embed.</summary>
		public void Refresh(Store store)
		{
			ObjectModelBrowser.Nodes.Clear();
			if (store == null) return;
			IElementVisitor visitor = CreateElementVisitor();
			ElementWalker walker = new ElementWalker(null);
			foreach (ModelElement root in FindRootElements(store)) Walk(walker, visitor, root);
		}
		private static void Walk(ElementWalker walker, IElementVisitor visitor, ModelElement element)
		{
			if (!visitor.Visit(walker, element)) return;
			foreach (ElementLink link in element.GetAllElementLinks().ToList())
			{
				foreach (MetaRoleInfo role in link.MetaRelationship.MetaRoles)
				{
					if (role.OppositeMetaRole.IsAggregate && link.GetRolePlayer(role.OppositeMetaRole) == element && link.GetRolePlayer(role) != null)
					{
						Walk(walker, visitor, link.GetRolePlayer(role));
					}
				}
			}
			if (visitor is ExplorerElementVisitor) ((ExplorerElementVisitor)visitor).Leave(element);
		}
	}

	/// <summary>Adds a node for each element visited, under the node of the element that embeds it.</summary>
	public class ExplorerElementVisitor : IElementVisitor
	{
		private readonly Stack<ExplorerTreeNode> path = new Stack<ExplorerTreeNode>();
		/// <summary>Creates the visitor for a tree.</summary>
		public ExplorerElementVisitor(ExplorerTreeNode browser, IServiceProvider serviceProvider) { path.Push(browser); }
		/// <inheritdoc/>
		public bool Visit(ElementWalker walker, ModelElement element)
		{
			ExplorerTreeNode node = new ExplorerTreeNode(element.ToString() + " (" + element.MetaClass.Name + ")", element);
			path.Peek().Nodes.Add(node);
			path.Push(node);
			return true;
		}
		internal void Leave(ModelElement element) { path.Pop(); }
	}

}

namespace Microsoft.VisualStudio.Modeling.ArtifactMapper
{
	/// <summary>Provides elements of other artifacts to a designer.</summary>
	public abstract class ElementProvider
	{
	}
}

namespace Microsoft.VisualStudio.Modeling.Shell
{
	using Microsoft.VisualStudio.EnterpriseTools.Shell;
	using Microsoft.VisualStudio.Modeling.ArtifactMapper;

	/// <summary>The doc data of a modeling designer: loads its domain models and makes or reads its model and diagram.</summary>
	public abstract class ImsDocData : DocData
	{
		/// <summary>Creates the doc data.</summary>
		protected ImsDocData(IServiceProvider serviceProvider, ModelingEditorFactory editorFactory) : base(serviceProvider, editorFactory) { }

		/// <summary>The diagram.</summary>
		public Microsoft.VisualStudio.Modeling.Utilities.Diagram Diagram { get; private set; }
		/// <summary>Whether domain models are told apart by name.</summary>
		protected virtual bool IdentifySubStoresByName { get { return false; } }
		/// <summary>Called once the domain models are loaded.</summary>
		protected virtual void AfterMetaModelsLoaded(object storeKey, Store store) { }
		/// <summary>Adds the designer's domain models.</summary>
		protected virtual void AddDesignerSpecificDomainModels(IList domainModels) { }
		/// <summary>The Save-As filter.</summary>
		protected virtual string FormatList { get { return ""; } }
		/// <summary>Providers of other artifacts' elements.</summary>
		protected virtual ElementProvider[] GetElementProviders(Store store, object storeKey) { return new ElementProvider[0]; }
		/// <summary>The class of the element the diagram shows.</summary>
		protected abstract Type DiagramMappedElementType { get; }
		/// <summary>Makes the element a new diagram shows.</summary>
		protected abstract ModelElement CreateDefaultDiagramMappedElement();
		/// <summary>The class of the root of the file.</summary>
		protected abstract Type XmlSerializationRootType { get; }
		/// <summary>Makes a new diagram for the element.</summary>
		protected abstract Microsoft.VisualStudio.Modeling.Utilities.Diagram CreateDefaultDiagram(ModelElement mappedElement);

		/// <inheritdoc/>
		public override Store CreateStore()
		{
			ArrayList domainModels = new ArrayList { typeof(CoreDesignSurface), typeof(UtilitiesModel) };
			AddDesignerSpecificDomainModels(domainModels);
			Store store = new Store(domainModels.Cast<Type>().ToArray());
			return store;
		}

		/// <inheritdoc/>
		public override void Load(string fileName)
		{
			FileName = fileName;
			Store = CreateStore();
			AfterMetaModelsLoaded(this, Store);
			GetElementProviders(Store, this);
			ModelElement mapped = null;
			if (fileName != null && File.Exists(fileName))
			{
				using (Transaction transaction = Store.TransactionManager.BeginTransaction("Load " + fileName, true))
				{
					using (Stream input = File.OpenRead(fileName))
					{
						Microsoft.VisualStudio.Modeling.Diagnostics.XmlSerialization.DeserializeStore(Store, input, 1, 1, null, null);
					}
					transaction.Commit();
				}
				if (Store.ElementDirectory.GetElements(Store.MetaDataDirectory.FindMetaClass(XmlSerializationRootType)).Count == 0)
				{
					throw new InvalidDataException(fileName + " holds no " + XmlSerializationRootType.Name + ".");
				}
				mapped = Store.ElementDirectory.GetElements(Store.MetaDataDirectory.FindMetaClass(DiagramMappedElementType)).Cast<ModelElement>().FirstOrDefault();
				Diagram = Store.ElementDirectory.AllElements.OfType<Microsoft.VisualStudio.Modeling.Utilities.Diagram>().FirstOrDefault();
			}
			using (Transaction transaction = Store.TransactionManager.BeginTransaction("Create model"))
			{
				if (mapped == null) mapped = CreateDefaultDiagramMappedElement();
				if (Diagram == null)
				{
					Diagram = CreateDefaultDiagram(mapped);
					Diagram.ModelElement = mapped;
				}
				transaction.Commit();
			}
		}

		/// <summary>Writes the store to the file.</summary>
		public void Save(string fileName)
		{
			using (Stream output = File.Create(fileName))
			{
				Microsoft.VisualStudio.Modeling.Diagnostics.XmlSerialization.SerializeStore(Store, output);
			}
			FileName = fileName;
		}
	}

	/// <summary>Runs validation for a designer and keeps its messages.</summary>
	public class VsValidationController : ValidationController
	{
		/// <summary>Creates the controller.</summary>
		public VsValidationController(IServiceProvider serviceProvider) { }
	}

	/// <summary>The error list: the messages of the last validation.</summary>
	public class ErrorListObserver : ValidationMessageObserver, IDisposable
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();
		/// <summary>Creates the error list.</summary>
		public ErrorListObserver(IServiceProvider serviceProvider)
		{
			ErrorListService list = serviceProvider.GetService(typeof(ErrorListService)) as ErrorListService;
			if (list != null) list.Observer = this;
		}
		/// <summary>The messages listed.</summary>
		public IList<ValidationMessage> Messages { get { return messages.AsReadOnly(); } }
		/// <inheritdoc/>
		public override void OnValidationMessagesCleared() { messages.Clear(); }
		/// <inheritdoc/>
		public override void OnValidationMessageAdded(ValidationMessage message) { messages.Add(message); }
		/// <summary>Disposes the list.</summary>
		public void Dispose() { messages.Clear(); }
	}

	/// <summary>The host's error list window, showing the messages its observer keeps.</summary>
	public class ErrorListService
	{
		/// <summary>The observer whose messages are shown.</summary>
		public ErrorListObserver Observer { get; set; }
	}
}
