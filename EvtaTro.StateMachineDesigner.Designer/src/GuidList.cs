/*
 * Holds the GUIDs for the package, the command set, the menu, the editor factory and the model
 * explorer tool window. Each GUID appears both as a string constant and as a Guid field. The const
 * strings can be used as attribute arguments, and the Guid fields build CommandIDs at run time,
 * for example in the command sets and the doc view's context menu.
 */
using System;


namespace EvtaTro.StateMachineDesigner.Designer
{
    class GuidList
    {
        public const string guidStateMachineLanguagePkgString = "e390a90f-9de6-4749-99fb-bbefdfa5e355";
        public const string guidStateMachineLanguageCmdSetString = "8ea55740-ae1c-4ae7-87df-212c5a549b4e";
        public const string guidStateMachineLanguageMenuString = "82c8390e-ce4f-472a-8be7-2c591bda4092";
        public const string guidEditorFactoryString = "9db02a88-5aae-4d68-8405-e80d2134a4ed";

        /// <summary>
        /// Matches the Guid defined at ModelExplorerToolWindow attribute on StateMachineLanguagePackage
        /// </summary>
        public const string guidModelExplorerToolWindowString = "5e509994-1ba6-4e5b-acba-95faa1fd7ace";
                
        /// <summary>
        /// The private constructor means no instance can be created; every member is static or
        /// const.
        /// </summary>
        private GuidList()
        {
        }

        /// <summary>
        /// Each Guid is parsed once, when the type is initialized, from its matching string
        /// constant, so the two forms cannot disagree.
        /// </summary>
        public static readonly Guid guidStateMachineLanguagePkg = new Guid(guidStateMachineLanguagePkgString);
        public static readonly Guid guidStateMachineLanguageCmdSet = new Guid(guidStateMachineLanguageCmdSetString);
        public static readonly Guid guidStateMachineLanguageMenu = new Guid(guidStateMachineLanguageMenuString);
        public static readonly Guid guidEditorFactory = new Guid(guidEditorFactoryString);

        /// <summary>
        /// Matches the Guid defined at ModelExplorerToolWindow attribute on StateMachineLanguagePackage
        /// </summary>
        public static readonly Guid guidModelExplorerToolWindow = new Guid(guidModelExplorerToolWindowString);
    }
    
}
