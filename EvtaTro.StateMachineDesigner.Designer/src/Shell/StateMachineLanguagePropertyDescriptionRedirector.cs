using System;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Utilities;
namespace EvtaTro.StateMachineDesigner.Designer.Shell
{

	// Type Descriptors for the Shell elements:
	#region Type Descriptors for PropertyDescriptionRedirector class(es)
	
	internal sealed class StateMachineLanguagePropertyDescriptionRedirector : PropertyDescriptionRedirector {
		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguagePropertyDescriptionRedirector"/> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider used to obtain services.</param>
		/// <param name="store">The store.</param>
		public StateMachineLanguagePropertyDescriptionRedirector(System.IServiceProvider serviceProvider, Microsoft.VisualStudio.Modeling.Store store)
			: base(serviceProvider, store) {
		}

		#region PropertyDescriptionRedirector Members
		/// <summary>
		/// Gets the redirected property description table.
		/// </summary>
		/// <returns>Redirected Property Description Table.</returns>
		protected override PropertyDescriptorEntry[] GetPropertyDescriptorTable() {
			// Returning null means no property descriptors are redirected for this language, so
			// the property grid shows each element's own properties as they are.
			return null;
		}

		/// <summary>
		/// Gets the shape variability table.
		/// </summary>
		/// <returns>Shape Variability Table.</returns>
		protected override ShapeAttributeVariabilityRecord[] GetShapeVariabilityTable() {
			// Returning null means no shape attribute is marked as variable through this
			// redirector.
			return null;
		}

		#endregion
	}
	#endregion
}
