/*
 * Supplies the designer callbacks that the doc data creates: synchronization is allowed for every
 * model element, and the package GUID is read from the package type.
 */
using System;

namespace EvtaTro.StateMachineDesigner.Designer.Shell
{
	internal sealed class DesignerCallbacks : Microsoft.VisualStudio.EnterpriseTools.Shell.DefaultDesignerCallbacks
	{
		public DesignerCallbacks(IServiceProvider serviceProvider)
			:base(serviceProvider, true)
		{
		}

		public override bool AllowSynchronization(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			return true;
		}

		/// <summary>
		/// Gets the designer name resource ID.
		/// </summary>
		protected override int DesignerNameResourceId
		{
			get
			{
				return 106;
			}
		}

		protected override Guid PackageGuid
		{
			get
			{
				// The GUID is taken from the GuidAttribute on StateMachineLanguagePackage, so it
				// follows that attribute if it changes.
				return typeof(StateMachineLanguagePackage).GUID;
			}
		}
	}	
}
