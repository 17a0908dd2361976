using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.EnterpriseTools.Shell;

namespace EvtaTro.StateMachineDesigner.Designer
{
	#region TreeContainer
	/// <summary>
	/// A tree container which provides a tree in the the model explorer
	/// </summary>
	public sealed class TreeContainer : ModelExplorerTreeContainer
	{
        IServiceProvider serviceProvider;

		#region Constructors
		/// <summary>
		/// Create a new explorer tree container instance.
		/// </summary>
		/// <param name="serviceProvider">A service provider that will be used for ModelBrowser initialization</param>
		public TreeContainer(IServiceProvider serviceProvider) : base(serviceProvider)
		{
            this.serviceProvider = serviceProvider;
		}
		#endregion

        #region CreateElementVisitor
        /// <summary>
        /// Returns a new element visitor to explore the object model of the current document
        /// </summary>
        protected override IElementVisitor CreateElementVisitor()
		{
			// The service provider kept from the constructor is passed to the visitor together
			// with the browser.
			return new ExplorerElementVisitor(ObjectModelBrowser, serviceProvider);
		}
		#endregion

		#region ContextMenuCommandId
		/// <summary>
		/// Gets the CommandId of the context menu to display when this EditorFactory is shown in the
		/// Model Explorer.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get
			{
				// The context menu is looked up by the explorer menu id in the state machine menu group.
				return new CommandID(GuidList.guidStateMachineLanguageMenu, PackageMenuIdList.menuIdExplorer);
			}
		}
        #endregion      

		#region FindRootElements
		/// <summary>
		/// Returns a list of the root nodes of the treeview
		/// </summary>
        /// <param name="store">The store to search for root elements</param>
        protected override IList FindRootElements(Store store)
        {
            // Every StateMachine element in the store becomes a root of the tree; with no state
            // machines the tree has no roots.
            MetaClassInfo targetMetaClass = store.MetaDataDirectory.FindMetaClass(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateMachine));
            return store.ElementDirectory.GetElements(targetMetaClass);
        }
		#endregion
    }
	#endregion

} // EvtaTro.StateMachineDesigner.Designer
