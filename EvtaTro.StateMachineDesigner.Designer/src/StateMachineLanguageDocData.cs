/*
 * Document data for the state machine designer. It loads the domain model and designer types into
 * the store, and for a new document it creates a StateMachine root and a default diagram.
 * StateMachine is also the XML serialization root. A validation controller wired to the Visual
 * Studio error list is created on first use and torn down in Dispose.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.ArtifactMapper;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineDesigner.Designer
{
	[CLSCompliant(false)]
	public class StateMachineLanguageDocData : ImsDocData
	{
		/// <summary>
		/// Both fields stay null until ValidationController is first read, and both are cleared
		/// again in Dispose.
		/// </summary>
		VsValidationController validationController;
		ErrorListObserver errorListObserver;

		internal StateMachineLanguageDocData(IServiceProvider serviceProvider, EditorFactory editorFactory)
			: base(serviceProvider, editorFactory)
		{
		}

		protected override bool IdentifySubStoresByName
		{
			get { return true; }
		}

		/// <summary>
		/// The redirector is constructed for its side effects and no reference is kept.
		/// </summary>
		protected override void AfterMetaModelsLoaded(object storeKey, Store store)
		{
			// Initialize dynamic descriptions
			new Shell.StateMachineLanguagePropertyDescriptionRedirector(ServiceProvider, Store);
		}

		/// <summary>
		/// Both the domain model type and the designer type must be registered for the store to
		/// hold model elements and diagram elements.
		/// </summary>
		protected override void AddDesignerSpecificDomainModels(IList domainModels)
		{
			// Load the domain model for the designer type
			domainModels.Add(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachineLanguage));
			domainModels.Add(typeof(StateMachineLanguageDesigner));
		}

		protected override string FormatList
		{
			get
			{
				string formatString = EditorFactory.GetResource("FormatList") as string;
				// The resource stores the filters separated by "|", and these are turned into
				// newlines; for example, "A|B" becomes "A\nB".
				return formatString.Replace("|", "\n");
			}

		}

		public override Microsoft.VisualStudio.EnterpriseTools.Shell.DefaultDesignerCallbacks CreateDefaultDesignerCallbacks()
		{
			return new Designer.Shell.DesignerCallbacks(ServiceProvider);
		}

		protected override ElementProvider[] GetElementProviders(Store store, object storeKey)
		{
			// Returns an empty array, so no element providers are registered for any store.
			return new ElementProvider[] { };
		}

		internal VsValidationController ValidationController
		{
			get
			{
				// Created on first access, together with an ErrorListObserver, so validation
				// results are reported in the error list.
				if (validationController == null)
				{
					validationController = new VsValidationController(this.ServiceProvider);
					errorListObserver = new ErrorListObserver(this.ServiceProvider);
					validationController.AddObserver(errorListObserver);
				}

				return validationController;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (this.validationController != null)
				{
					// Messages are cleared before the observer is detached, so the error list
					// loses this document's entries.
					this.validationController.ClearMessages();

					if (this.errorListObserver != null)
					{
						this.validationController.RemoveObserver(errorListObserver);
						this.errorListObserver.Dispose();
						this.errorListObserver = null;
					}

					this.validationController = null;
				}

			}
			finally
			{
				// In the finally block, the base Dispose runs even if the validation cleanup
				// throws.
				base.Dispose(disposing);
			}
		}

        protected override Type DiagramMappedElementType
        {
            get { return typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachine); }
        }

        /// <summary>
        /// Used when there is no existing model to map, for example for a newly created document: a
        /// fresh StateMachine is created in the store.
        /// </summary>
        protected override ModelElement CreateDefaultDiagramMappedElement()
        {
            // "New" - Create a default mapped element is one the user did not open a designer file - they just opened the diagram.
            return EvtaTro.StateMachineDesigner.DomainModel.StateMachine.CreateStateMachine(Store);
        }

        protected override Type XmlSerializationRootType
        {
            get { return typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachine); }
        }

        protected override Microsoft.VisualStudio.Modeling.Utilities.Diagram CreateDefaultDiagram(ModelElement mappedElement)
        {
            // Create the default diagram.
            StateMachineLanguageDiagram stateMachineLanguageDiagramLoc = null;
            
            // The diagram is created in the store without any reference to mappedElement.
            stateMachineLanguageDiagramLoc = StateMachineLanguageDiagram.CreateStateMachineLanguageDiagram(Store);

            return stateMachineLanguageDiagramLoc;
        }
    }
}
