using System;
using System.Drawing;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities;
namespace EvtaTro.StateMachineDesigner.Designer.Diagram
{
	#region DesignerResourceStrings Class

	/// <summary>
	/// Strongly-typed string resources.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Designer_Resource {
	
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Designer_Resource() {
		}
	
		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// The resource manager is created on first use and reused for every later lookup.
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvtaTro.StateMachineDesigner.Designer.Diagram.Designer.Resource", typeof(Designer_Resource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
	
		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Conditions.
		/// </summary>
		internal static string ConditionsCaption {
			get {
				// A missing key returns null rather than throwing. Callers that need text should
				// handle null.
				return ResourceManager.GetString("ConditionsCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Events.
		/// </summary>
		internal static string EventsCaption {
			get {
				return ResourceManager.GetString("EventsCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized byte array.
		/// </summary>
		internal static byte[] FinalStateShapeImage {
			get {
				// A resource that exists but is not a byte array makes the cast throw
				// InvalidCastException. A missing one yields null.
				object obj = ResourceManager.GetObject("FinalStateShapeImage", resourceCulture);
				return ((byte[])(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to FinalState.
		/// </summary>
		internal static string FinalStateShapeToolCaption {
			get {
				return ResourceManager.GetString("FinalStateShapeToolCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap FinalStateShapeToolIcon {
			get {
				// As with the image above, a resource of a different type fails at the cast, not
				// at lookup.
				object obj = ResourceManager.GetObject("FinalStateShapeToolIcon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string FormatList {
			get {
				return ResourceManager.GetString("FormatList", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string ModelExplorerTitle {
			get {
				return ResourceManager.GetString("ModelExplorerTitle", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string NoCycles {
			get {
				return ResourceManager.GetString("NoCycles", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap PurgeIcon {
			get {
				object obj = ResourceManager.GetObject("PurgeIcon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string SaveOperationCancelled {
			get {
				return ResourceManager.GetString("SaveOperationCancelled", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string SaveValidationFailed {
			get {
				return ResourceManager.GetString("SaveValidationFailed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized byte array.
		/// </summary>
		internal static byte[] StartStateShapeImage {
			get {
				object obj = ResourceManager.GetObject("StartStateShapeImage", resourceCulture);
				return ((byte[])(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to StartState.
		/// </summary>
		internal static string StartStateShapeToolCaption {
			get {
				return ResourceManager.GetString("StartStateShapeToolCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap StartStateShapeToolIcon {
			get {
				object obj = ResourceManager.GetObject("StartStateShapeToolIcon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string StateMachineTemplate {
			get {
				return ResourceManager.GetString("StateMachineTemplate", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Statements.
		/// </summary>
		internal static string StatementsCaption {
			get {
				return ResourceManager.GetString("StatementsCaption", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to State.
		/// </summary>
		internal static string StateShapeToolCaption {
			get {
				return ResourceManager.GetString("StateShapeToolCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap StateShapeToolIcon {
			get {
				object obj = ResourceManager.GetObject("StateShapeToolIcon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized string.
		/// </summary>
		internal static string ToolboxTab {
			get {
				return ResourceManager.GetString("ToolboxTab", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Transition.
		/// </summary>
		internal static string TransitionConnectorToolCaption {
			get {
				return ResourceManager.GetString("TransitionConnectorToolCaption", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap TransitionConnectorToolIcon {
			get {
				object obj = ResourceManager.GetObject("TransitionConnectorToolIcon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
	#endregion
}
