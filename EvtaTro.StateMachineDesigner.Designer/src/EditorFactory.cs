/*
 * Supplies the state machine designer's modeling editor with its document data, its document view
 * and its toolbox items, and looks up named resources by reflection. The base
 * ModelingEditorFactory calls the overrides. CreateDocData builds a StateMachineLanguageDocData
 * for every file, whatever its name or hierarchy, and CreateDocView wraps that data in a
 * StateMachineLanguageDocView. GetToolboxItems keeps the base items and appends one connector
 * tool, whose caption and icon come from GetResource. GetResource searches the diagram resource
 * class first and then the project Properties.Resources class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.EnterpriseTools.Shell;

using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.Designer
{
    /// <summary>
    /// Registered under the editor factory Guid taken from GuidList.
    /// </summary>
    [Guid(GuidList.guidEditorFactoryString)]
    [CLSCompliant(false)]
    public class EditorFactory : ModelingEditorFactory
    {
        // toolbox position of the Transition Connector tool
        protected const int TransitionConnectorPosition = 3;

        // Toolbox item values
        // the filter string for the Transition Connector tool
        public const string TransitionConnectorFilterString = "TransitionConnectorFilterString";

        public EditorFactory(StateMachineLanguagePackage package)
            : base(package)
        {
        }

        /// <summary>
        /// Every logical view and context maps to the same empty physical view name, and
        /// CreateDocView ignores the physicalView it is given.
        /// </summary>
        protected override string MapLogicalView(Guid logicalView, object viewContext)
        {
            return "";
        }

        protected override DocData CreateDocData(
                    string fileName,
                    Microsoft.VisualStudio.Shell.Interop.IVsHierarchy hierarchy,
                    uint itemId)
        {
            // The file name, hierarchy and item id are not used. The document data receives only
            // the factory's service provider and the factory itself.
            return new StateMachineLanguageDocData(this.ServiceProvider, this);
        }

        protected override DocView CreateDocView(DocData docData, string physicalView, out string editorCaption)
        {
            // The caption is always left empty.
            editorCaption = "";
            return new StateMachineLanguageDocView(docData, this.ServiceProvider);
        }

        public override ModelingToolboxItem[] GetToolboxItems()
        {
            List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
            // Base items are copied first, so the connector tool always comes after them in the
            // returned array.
            ModelingToolboxItem[] baseResult = base.GetToolboxItems();
            foreach (ModelingToolboxItem baseItem in baseResult)
            {
                toolboxItems.Add(baseItem);
            }

            // TransitionConnectorToolBoxItem
            {
                string transitionConnectorToolBoxItemId = "TransitionConnectorToolBoxItemId";
                int transitionConnectorPosition = TransitionConnectorPosition;
                // Passing true means a missing caption resource yields the string
                // "TransitionConnectorToolCaption" as the label instead of null. The icon uses the
                // one-argument overload, so a missing bitmap gives null and a debug assertion.
                string transitionConnectorItemToolName = GetResource("TransitionConnectorToolCaption", true) as string;
                Bitmap transitionConnectorToolBoxBitmap = GetResource("TransitionConnectorToolIcon") as Bitmap;
                // The tab id is the tab text with "Id" appended; for example, a tab text of
                // "Tools" gives "ToolsId".
                string transitionConnectorToolBoxTabId = Diagram.Designer_Resource.ToolboxTab + "Id";
                string transitionConnectorToolBoxTabText = Diagram.Designer_Resource.ToolboxTab;
                string transitionConnectorHelpKeyword = "";
                // The first filter requires the "StateMachineLanguageDiagram" filter string. The
                // second allows the item under TransitionConnectorFilterString.
                ToolboxItemFilterAttribute[] transitionConnectorAttrs = new ToolboxItemFilterAttribute[] {
                        new ToolboxItemFilterAttribute("StateMachineLanguageDiagram", ToolboxItemFilterType.Require),
                        new ToolboxItemFilterAttribute(TransitionConnectorFilterString, ToolboxItemFilterType.Allow)};
                // Position 3 comes from TransitionConnectorPosition, and both optional arguments
                // are passed as null.
                ModelingToolboxItem TransitionConnectorToolBoxItem = new ModelingToolboxItem(
                    transitionConnectorToolBoxItemId,
                    transitionConnectorPosition,
                    transitionConnectorItemToolName,
                    transitionConnectorToolBoxBitmap,
                    transitionConnectorToolBoxTabId,
                    transitionConnectorToolBoxTabText,
                    transitionConnectorHelpKeyword,
                    null,
                    null,
                    transitionConnectorAttrs);
                toolboxItems.Add(TransitionConnectorToolBoxItem);
            }

            return toolboxItems.ToArray();
        }

        #region resource wiring
        /// <summary>
        /// Look for the givent resource name first in the diagram resources and then the project resources
        /// </summary>
        /// <param name="resourceName">name of the resource to look for</param>
        /// <returns>null if missing, else the resource</returns>
        internal static object GetResource(string resourceName)
        {
            // Same as calling the two-argument overload with nameIfMissing set to false, so a
            // missing resource returns null.
            return GetResource(resourceName, false);
        }

        /// <summary>
        /// Look for the givent resource name first in the diagram resources and then the project resources
        /// </summary>
        /// <param name="resourceName">name of the resource to look for</param>
        /// <returns>if resource is missing, resourceName if nameIfMissing otherwise null</returns>
        internal static object GetResource(string resourceName, bool nameIfMissing)
        {
            object resourceObject = null;
            // Only non-public properties match these flags, static or instance. Generated resource
            // classes expose their entries as internal static properties, and a public property
            // would not be found.
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
            PropertyInfo propertyInfo = (typeof(Diagram.Designer_Resource).GetProperty(resourceName, bindingFlags));
            if (propertyInfo != null)
            {
                // A null target is passed, which is valid for the static properties that resource
                // classes generate.
                resourceObject = propertyInfo.GetValue(null, null);
            }
            else
            {
                // See if it's in the project resources
                propertyInfo = (typeof(EvtaTro.StateMachineDesigner.Designer.Properties.Resources).GetProperty(resourceName, bindingFlags));
                // The project resources are searched only when the diagram class has no property
                // with this name at all. A diagram property that exists but returns null does not
                // fall through to them.
                if (propertyInfo != null)
                    resourceObject = propertyInfo.GetValue(null, null);
            }
            if (resourceObject == null)
            {
                // With nameIfMissing set, the lookup name itself is returned, so a caller still
                // gets a usable string.
                if (nameIfMissing)
                    return resourceName;
                // Fires only in debug builds. In a release build, execution continues and null is
                // returned.
                Debug.Assert(resourceObject != null, string.Format(CultureInfo.CurrentCulture, "Missing resource {0} expected in Designer\\Diagram\\Designer.Resource.resx", resourceName));
            }
            return resourceObject;
        }
        #endregion
    }
}
