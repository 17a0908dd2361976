/*
 * A single-diagram view for the designer. On Dispose it flushes its doc data's undo manager before
 * base disposal. It names the toolbox tab from a resource and builds the context-menu CommandID
 * from the menu GUID and the context-menu ID.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.EnterpriseTools.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities;

namespace EvtaTro.StateMachineDesigner.Designer
{
	[CLSCompliant(false)]
	public class StateMachineLanguageDocView : SingleDiagramDocView
	{
		CommandID contextMenuId;

		public StateMachineLanguageDocView(DocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if(DocData != null)
				{
                    // The undo manager is flushed before the base view is disposed, and only when
                    // the view still has doc data.
                    DocData.FlushUndoManager();
				}

			}
			finally
			{
				base.Dispose(disposing);
			}
		}

        protected override string DefaultToolboxTabName
        {
            get
            {
                // The toolbox tab name comes from the designer's resource strings, not from a
                // literal.
                return Diagram.Designer_Resource.ToolboxTab;
            }
        }
        protected override CommandID ContextMenuId
		{
			get
			{
				// Built once, from the context menu ID within the menu command group.
				if(contextMenuId == null)
				{
					// Initialize a command ID.
					contextMenuId = new CommandID(GuidList.guidStateMachineLanguageMenu, PackageMenuIdList.menuIdContext);
				}
				return contextMenuId;
			}
		}
	}
}
