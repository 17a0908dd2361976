namespace EvtaTro.StateMachineDesigner.Designer
{
	using System;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	using Microsoft.VisualStudio.EnterpriseTools.Shell; 
	/// <summary>
	/// Model explorer tool window. An instance of this is created through the package and is consumed by the IDE.
	/// </summary>
	[CLSCompliant(false)]
	[Guid(GuidList.guidModelExplorerToolWindowString)]
	public sealed class StateMachineLanguageModelExplorer : ModelExplorerToolWindow
	{ 
		public StateMachineLanguageModelExplorer(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		} 
		public override string WindowTitle
		{ 
			get
			{ 
				// The as-cast yields null, not an exception, when the resource is missing or is
				// not a string.
				return EditorFactory.GetResource("ModelExplorerTitle") as string;
			}
		} 
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{ 
			// Supplies the tree shown in this window; TreeContainer gets this window as its owner.
			return new TreeContainer(this);
		}
	}
}
