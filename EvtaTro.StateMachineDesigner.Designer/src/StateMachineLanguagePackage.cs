using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Modeling.Diagrams; using EvtaTro.StateMachineDesigner.DomainModel;

namespace EvtaTro.StateMachineDesigner.Designer
{
	#region StateMachineLanguagePackage
	/// <summary>
	/// Registers the package with Visual Studio: the editor factory for .statemachine files, the
	/// menu resource, the single-instance explorer tool window, toolbox items and the text
	/// templating directive processor.
	/// </summary>
	[System.CLSCompliant(false), ComVisible(true)]
	[Guid(GuidList.guidStateMachineLanguagePkgString)]
	[PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.CodeBase)]
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\8.0")]
	[ProvideMenuResource(1000, 5)]
	[ProvideEditorExtension(typeof(EditorFactory), ".statemachine", 32)]
	[ProvideEditorFactory(typeof(EditorFactory), 106, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[ProvideToolWindow(typeof(StateMachineLanguageModelExplorer), MultiInstances = false, Orientation = ToolWindowOrientation.Right, Style = VsDockStyle.Tabbed, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindowVisibility(typeof(StateMachineLanguageModelExplorer), GuidList.guidEditorFactoryString)]
    [ProvideToolboxItems(1)]
	[RegisterAdditionalEditorExtension("{8B382828-6202-11d1-8870-0000F87579D2}", ".ReportTemplate", 40)]
	[ProvideDirectiveProcessor(typeof(StateMachineLanguageDirectiveProcessor), "StateMachineLanguageDirectiveProcessor", "A directive processor that provides access to StateMachineLanguage files")]
	[RegisterAsDslToolsEditor()]
	public sealed class StateMachineLanguagePackage : Microsoft.VisualStudio.Modeling.Utilities.Package
    {
		private CommandSet commandSet;

		/// <summary>
		/// Returns a reference to the instance of the package.
		/// </summary>
		internal static StateMachineLanguagePackage Singleton { get { return singletonInstance; } }
		/// <summary>
		/// Holds the most recently constructed package, so Singleton returns null until the
		/// constructor has run.
		/// </summary>
		private static StateMachineLanguagePackage singletonInstance;

		public StateMachineLanguagePackage()
		{
			Trace.WriteLine(String.Format(CultureInfo.CurrentCulture,
				"Entering constructor for: {0}", this));
			// Sets the static before Initialize runs, so code reached during initialization can
			// already reach the package through Singleton.
			singletonInstance = this;
		}

		#region IDisposable
		/// <summary>
		/// Called when the VisualStudio package is disposed.
        /// Dispose of any resources that the package is holding onto.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure the base class is disposed even if disposing the
			// command set throws.
			try
			{
                if (disposing)
                {
					// The command set is only created outside setup mode, so it may still be null
					// here.
					if (commandSet != null)
					{
						commandSet.Dispose();
					}
                }
			}
			finally
			{
				// remember to call the base class.
				base.Dispose(disposing);
			}
		}
		#endregion

        #region Activate
        /// <summary>
        /// Returns the name of the package.
        /// This is for use in reporting errors.
        /// </summary>
        protected override string UnitTestObjectName
        {
            get { return "EvtaTro.StateMachineDesigner.Designer"; }
        }
        #endregion

        #region Initialize
        /// <summary>
		/// Package initialization.
		/// </summary>
		protected override void Initialize()
		{
			Trace.WriteLine(String.Format(CultureInfo.CurrentCulture,
				"Entering Initialize() of: {0}", this));
			// remember to call the base class
			base.Initialize();

			// register the factory that creates a new editor instance capable of editing our file type
			RegisterModelingEditorFactory(new EditorFactory(this));

			// In setup mode only the editor factory is registered; no command set, tool window or
			// toolbox is set up.
			if (!this.SetupMode)
			{
				// menus etc.
				this.commandSet = new CommandSet(this);
				this.commandSet.Initialize();

				// the tool window
				AddToolWindow(typeof(StateMachineLanguageModelExplorer));

				// The dynamic toolbox is only set up when running in design-time mode.
				if (this.DesignTimeRunMode)
				{
					this.SetupDynamicToolbox();
				}
			}
		}
		#endregion
	}
	#endregion
} // EvtaTro.StateMachineDesigner.Designer
