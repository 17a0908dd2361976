/*
 * Implements the T4 "statemachine" directive. A template that uses it gets a private, get-only
 * StateMachine property backed by a field, and the field is filled by loading the named
 * .statemachine file into the template's Store. The RequiresProvidesDirectiveProcessor base drives
 * these overrides. They declare fileName as required and StateMachine as provided, turn fileName
 * into a host-resolved path, and then append generated source to codeBuffer through the template's
 * CodeDomProvider. Pre-initialization code registers the domain models with AddDomainModel.
 * Post-initialization code assigns the field from StateMachineLanguageFileLoader.Load, which
 * deserializes the file and returns a StateMachine that was not already in the store.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

using EvtaTro.StateMachineDesigner.DomainModel;

namespace EvtaTro.StateMachineDesigner.Designer
{
    /// <summary>
    /// This processor generates code that loads a single StateMachine instance from a .statemachine file.
    /// </summary>
    public sealed class StateMachineLanguageDirectiveProcessor : RequiresProvidesDirectiveProcessor
    {
        #region Constructors

        /// <summary/>
        public StateMachineLanguageDirectiveProcessor()
            : base()
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// The name of this directive processor.
        /// </summary>
        public const string StateMachineLanguageDirectiveProcessorName = "StateMachineLanguageDirectiveProcessor";

        #endregion

        #region RequiresProvidesDirectiveProcessor Implementation

        /// <summary/>
        protected override string FriendlyName
        {
            get
            {
                // The name reported for this processor is the public constant.
                return StateMachineLanguageDirectiveProcessorName;
            }
        }

        /// <summary/>
        public override bool IsDirectiveSupported(string directiveName)
        {
            // The comparison ignores case, so "StateMachine" and "STATEMACHINE" are both accepted.
            // Every other name is rejected.
            return StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0;
        }

        /// <summary/>
        protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                // Registers fileName as a required argument with no default value.
                requiresDictionary["fileName"] = null;
            }
        }

        /// <summary/>
        protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                // The provided name defaults to "StateMachine". A template may rename it, for
                // example with provides="StateMachine=Machine", which produces a property named
                // Machine.
                providesDictionary["StateMachine"] = "StateMachine";
            }
        }

        /// <summary/>
        protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                // Nothing is appended when no language provider is given.
                if (languageProvider != null)
                {
                    CodeMemberField field = new CodeMemberField();
                    // The field name is the provided name in lower case plus "Value", so
                    // "StateMachine" gives "statemachineValue" and "Machine" gives "machineValue".
                    // GeneratePostInitializationCode builds the same name for its assignment
                    // target, so the two computations must stay identical.
                    field.Name = providesArguments["StateMachine"].ToLower(System.Globalization.CultureInfo.InvariantCulture) + "Value";
                    field.Type = new CodeTypeReference(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachine));
                    field.Attributes = MemberAttributes.Private;

                    CodeMemberProperty property = new CodeMemberProperty();
                    property.Name = providesArguments["StateMachine"];
                    property.Type = new CodeTypeReference(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachine));
                    // The property is private and get-only and simply returns the field, so
                    // template code can read the loaded model but cannot replace it.
                    property.Attributes = MemberAttributes.Private;
                      property.HasSet = false;
                      property.HasGet = true;

                    // return StateMachine<providesArguments['StateMachine']>;
                    property.GetStatements.Add(
                        new CodeMethodReturnStatement(
                            new CodeFieldReferenceExpression(
                                new CodeThisReferenceExpression(), field.Name)));

                    // The same formatting options are used by all three generator methods.
                    CodeGeneratorOptions options = new CodeGeneratorOptions();
                    options.BlankLinesBetweenMembers = true;
                    options.IndentString = "    ";
                    options.VerbatimOrder = true;
                    options.BracingStyle = "C";
                    // The StringWriter writes straight into the shared codeBuffer, so the field
                    // text is appended first and the property text after it.
                    using (StringWriter sw = new StringWriter(codeBuffer, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        languageProvider.GenerateCodeFromMember(field, sw, options);
                        languageProvider.GenerateCodeFromMember(property, sw, options);
                    }
                }
            }
        }

        /// <summary>
        /// Namespaces added to the template's imports in GetImportsForProcessingRun.
        /// </summary>
        private const string ModelingNamespace = "Microsoft.VisualStudio.Modeling";
        private const string StateMachineDomainModel = "EvtaTro.StateMachineDesigner.DomainModel.StateMachineLanguage";
        private const string StateMachineDomainModelNamespace = "EvtaTro.StateMachineDesigner.DomainModel";
        private const string StateMachineDesignerNamespace = "EvtaTro.StateMachineDesigner.Designer";
        private const string StateMachineLanguageDesigner = "EvtaTro.StateMachineDesigner.Designer.StateMachineLanguageDesigner";
        /// <summary>
        /// Type names of the modeling SDK's own domain models. They are registered ahead of the
        /// designer and state machine models.
        /// </summary>
        private const string ModelingDiagramsModel =
            "Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurface";
        private const string ModelingUtilitiesModel =
            "Microsoft.VisualStudio.Modeling.Utilities.UtilitiesModel";
        private const string CodeDomCompilerNamespace = "System.CodeDom.Compiler";

        /// <summary/>
        protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                if (languageProvider != null)
                {
                    // Each name becomes one emitted statement, in this order, such as
                    // this.AddDomainModel(typeof(Microsoft.VisualStudio.Modeling.Utilities.UtilitiesModel)).
                    // This registers the models with the Store that Load later deserializes into.
                    string[] domainModels = new string[] {
                        ModelingDiagramsModel,
                        ModelingUtilitiesModel,
                        StateMachineLanguageDesigner,
                        StateMachineDomainModel
                    };
                    CodeGeneratorOptions options = new CodeGeneratorOptions();
                    options.BlankLinesBetweenMembers = true;
                    options.IndentString = "    ";
                    options.VerbatimOrder = true;
                    options.BracingStyle = "C";
                    using (StringWriter sw = new StringWriter(codeBuffer, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        foreach (string domainModel in domainModels)
                        {
                            // CodeTypeOfExpression takes the type name as a string, so the types
                            // are not resolved here. They only have to resolve when the template
                            // is compiled, against the references listed in
                            // GetReferencesForProcessingRun.
                            CodeExpressionStatement callAddDomainModel = new CodeExpressionStatement(
                                new CodeMethodInvokeExpression(
                                    new CodeMethodReferenceExpression(
                                        new CodeThisReferenceExpression(),
                                        "AddDomainModel"),
                                    new CodeTypeOfExpression[] {
                                    new CodeTypeOfExpression(domainModel) }
                                )
                            );
                            // Each statement is emitted separately into codeBuffer in the language
                            // of the template's provider.
                            languageProvider.GenerateCodeFromStatement(callAddDomainModel, sw, options);
                        }
                    }
                }
            }
        }

        /// <summary/>
        protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                // Nothing is emitted without a language provider. In that case the field from
                // GenerateTransformCode also does not exist.
                if (languageProvider != null)
                {
                    //StateMachineLanguageFileLoader.Load
                    CodeMethodInvokeExpression invokeLoad = new CodeMethodInvokeExpression(
                          new CodeMethodReferenceExpression(
                              new CodeTypeReferenceExpression(typeof(StateMachineLanguageFileLoader)),
                              "Load"),
                          new CodePropertyReferenceExpression(
                              new CodeThisReferenceExpression(),
                              "Errors"),
                          new CodePropertyReferenceExpression(
                              new CodeThisReferenceExpression(),
                              "Store"),
                          new CodePrimitiveExpression(
                              requiresArguments["fileName"]));

                    //StateMachine<providesArguments['StateMachine']> = StateMachineLanguageFileLoader.Load(this.Errors, this.Store, requiresArguments['fileName']);
                    CodeAssignStatement assign = new CodeAssignStatement(
                        new CodeFieldReferenceExpression(
                            new CodeThisReferenceExpression(),
                                providesArguments["StateMachine"].ToLower(System.Globalization.CultureInfo.InvariantCulture) + "Value"),
                        invokeLoad);

                    CodeGeneratorOptions options = new CodeGeneratorOptions();
                    options.BlankLinesBetweenMembers = true;
                    options.IndentString = "    ";
                    options.VerbatimOrder = true;
                    options.BracingStyle = "C";
                    using (StringWriter sw = new StringWriter(codeBuffer, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        // The file name is emitted as a string literal through
                        // CodePrimitiveExpression, so the provider handles escaping, such as
                        // backslashes in the path.
                        languageProvider.GenerateCodeFromStatement(
                            assign, sw, options);
                    }
                }
            }
        }

        /// <summary/>
        protected override void PostProcessArguments(
            string directiveName,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, "statemachine") == 0)
            {
                // The directive's fileName is replaced with the path returned by Host.ResolvePath.
                // This lets a relative name in the template resolve through the host.
                requiresArguments["fileName"] = Host.ResolvePath(requiresArguments["fileName"]);
            }
        }

        #endregion

        #region Overrides

        /// <summary/>
        public override string[] GetImportsForProcessingRun()
        {
            // The base imports are kept, and four namespaces are added so template code can use
            // modeling, CodeDom compiler, designer and domain model names unqualified.
            List<string> imports = new List<string>(base.GetImportsForProcessingRun());
            imports.Add(ModelingNamespace);
            imports.Add(CodeDomCompilerNamespace);
            imports.Add(StateMachineDesignerNamespace);
            imports.Add(StateMachineDomainModelNamespace);
            return imports.ToArray();
        }

        /// <summary/>
        public override string[] GetReferencesForProcessingRun()
        {
            List<string> references = new List<string>(base.GetReferencesForProcessingRun());
            // The three modeling SDK assemblies are referenced by full strong name so the
            // generated AddDomainModel calls and Store usage compile.
            references.Add("Microsoft.VisualStudio.Modeling.Sdk, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            references.Add("Microsoft.VisualStudio.Modeling.Sdk.Diagrams, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            references.Add("Microsoft.VisualStudio.Modeling.Sdk.Utilities, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            // The designer's own assembly location is added so the generated code can reach
            // StateMachineLanguageFileLoader and the designer domain model type.
            references.Add(GetType().Assembly.Location);
            // make sure the domain models themselves will be available.
            references.Add(typeof(EvtaTro.StateMachineDesigner.DomainModel.StateMachineLanguage).Assembly.Location);
            return references.ToArray();
        }

        #endregion
    }

    /// <summary>
    /// The static loader that the generated post-initialization code calls to fill the template's
    /// StateMachine field.
    /// </summary>
    public static class StateMachineLanguageFileLoader
    {
        /// <summary>
        /// This method is to be called by generated code that processes the statemachine directive.
        /// </summary>
        /// <param name="errors">A <see cref="CompilerErrorCollection"/> into which errors should be placed.</param>
        /// <param name="store">A <see cref="Store"/> instance that contains the domain model that will be loaded.</param>
        /// <param name="inputFile">A path to the <c>.statemachine</c> file to load.</param>
        /// <returns>The single loaded <see cref="StateMachine"/> instance.</returns>
        public static StateMachine Load(CompilerErrorCollection errors, Store store, string inputFile)
        {
            // Each argument is checked for null before the file is opened.
            if (errors == null)
                throw new ArgumentNullException("errors");
            if (store == null)
                throw new ArgumentNullException("store");
            if (inputFile == null)
                throw new ArgumentNullException("inputFile");

            // Opening the file happens outside the try block, so a missing or unreadable file
            // throws to the caller instead of being added to errors.
            using (Stream input = File.OpenRead(inputFile))
            {
                // Create a copy of the elements we know we need. 
                IList originalElements = store.ElementDirectory.GetElements(StateMachine.MetaClassGuid);
                // Only failures during deserialization and commit are caught, and they are turned
                // into entries in errors.
                try
                {
                    // Deserialization runs inside one transaction. The loaded elements stay in the
                    // store only if Commit is reached; an exception leaves the transaction
                    // uncommitted when it is disposed.
                    using (Transaction t = store.TransactionManager.BeginTransaction("ProcessorLoad", true))
                    {
                        // load all the models...
                        Microsoft.VisualStudio.Modeling.Diagnostics.XmlSerialization.DeserializeStore(
                            store,
                            input,
                            1,
                            1,
                            new Microsoft.VisualStudio.Modeling.Diagnostics.XmlSerialization.UpgradeFileFormat(UpgradeFileFormat),
                            new Microsoft.VisualStudio.Modeling.Diagnostics.XmlSerialization.Deserialized(Deserialized));
                        t.Commit();
                    }
                }
                catch (Exception e)
                {
                    // The error has line and column -1, an empty error number and the full
                    // exception text. Execution still continues to the search below, which then
                    // usually finds no new model and returns null.
                    errors.Add(new CompilerError(inputFile, -1, -1, "", e.ToString()));
                }
                // The list snapshotted before the load is subtracted from the current list. For
                // example, if the store held A before and A, B after, A is removed and B is
                // returned.
                IList elements = store.ElementDirectory.GetElements(StateMachine.MetaClassGuid);
                // Remove all the elements that existed before we did the load.
                foreach (StateMachine currentModel in originalElements)
                {
                    if (currentModel != null)
                    {
                        elements.Remove(currentModel);
                    }
                }

                // And return the new ones.
                foreach (StateMachine currentModel in elements)
                {
                    if (currentModel != null)
                    {
                        // If the file added several StateMachine instances, only the first
                        // remaining one in directory order is returned. Null entries are skipped.
                        return currentModel;
                    }
                }
            }

            // Null is returned when the load added no StateMachine, including when deserialization
            // failed.
            return null;
        }

        /// <summary>
        /// Fixup callback on all model elements that have finished whatever you asked of the deserialize of the model.
        /// </summary>
        /// <param name="modelElement"></param>
        static void Deserialized(ModelElement modelElement)
        {
        }

        /// <summary>
        /// Callback on the first piece of information.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="majorVersion"></param>
        /// <param name="minorVersion"></param>
        /// <returns></returns>
        static bool UpgradeFileFormat(ref Stream stream, ref int majorVersion, ref int minorVersion)
        {
            //probably only needed if your changes requireds a data backup/upgrade
            System.Diagnostics.Debug.Fail("Nothing to upgrade yet");
            // In debug builds any call stops at Debug.Fail. The method then leaves the stream and
            // the version references unchanged and returns false.
            return false;
        }
    }
}
