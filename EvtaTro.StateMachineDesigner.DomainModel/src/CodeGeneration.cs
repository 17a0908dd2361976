/*
 * Holds the code-generation settings of a state machine model as an element in the modeling store:
 * twelve stored settings (target namespace, class name and modifiers, threading mode, and the
 * names and modifiers of the init, start, join and abort methods), an optional link to an owning
 * StateMachine, and embedded collections of events, conditions and statements. Property getters
 * read private storage fields directly, while setters go through one nested field handler per
 * setting, which records the old value and raises changing and changed notifications around the
 * write. GetEvent, GetCondition and GetStatement find a child by its text or create and attach a
 * new one. ValidateCodeGeneration checks every setting and child through Artefacts and logs errors
 * or warnings to the validation context.
 */
using System;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Collections;
using System.Collections.Generic;

using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using EvtaTro.StateMachineDesigner.DomainModel.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
    /// <summary>
    /// CodeGeneration domain class.
    /// </summary>
    [Serializable]
    [ValidationState(ValidationState.Enabled)]
    [MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
    [CLSCompliant(true)]
    [MetaObject("544324f2-adb7-4f1f-ae5f-9f31c6fba33e", "CodeGeneration")]
    public class CodeGeneration : NamedElement
    {
        #region MetaData
        /// <summary>
        /// GUID strings identifying the class and each attribute in the store's metadata; each
        /// value is repeated literally in the MetaObject attribute on the matching class or
        /// property, so the two copies must be kept identical. MetaClassGuidString carries the
        /// class's MetaObject GUID, not the one in its MetaClass attribute.
        /// </summary>
        public const string MetaClassGuidString = "544324f2-adb7-4f1f-ae5f-9f31c6fba33e";
        public const string NamespaceMetaAttributeGuidString = "7080066c-55b9-45af-b223-2817ccb4399a";
        public const string ClassModifiersMetaAttributeGuidString = "16673c21-ce6b-463f-bd29-14cf3dab7ce4";
        public const string ClassMetaAttributeGuidString = "ce924829-ae8c-41bc-bc55-7f0b3cc6a144";
        public const string EventHandlingMetaAttributeGuidString = "c9cebeb7-d666-4138-87df-2e92984f7116";
        public const string InitMethodModifiersMetaAttributeGuidString = "7c408131-f56c-434f-8aea-86a0e9bb19a5";
        public const string InitMethodMetaAttributeGuidString = "73f150ad-051d-4d10-b78f-014cc9cb5681";
        public const string StartMethodModifiersMetaAttributeGuidString = "5a155758-ec8b-45f0-89dd-29898b3705f5";
        public const string StartMethodMetaAttributeGuidString = "221bf4a4-6e5a-4993-aeb7-74c098f23ccb";
        public const string JoinMethodModifiersMetaAttributeGuidString = "874f0d55-3e26-4019-b4c3-f3c609cc732e";
        public const string JoinMethodMetaAttributeGuidString = "c6a628bf-2170-4257-a286-8969d1aaa6aa";
        public const string AbortMethodModifiersMetaAttributeGuidString = "245509aa-6129-4d0a-a587-4adcc6510bce";
        public const string AbortMethodMetaAttributeGuidString = "a5072295-0003-4ab6-b4c3-ad0dfa2cb453";

        /// <summary>
        /// Parsed once from the string constants during type initialization; GenerateName passes
        /// MetaClassGuid to the element directory to count existing CodeGeneration elements.
        /// </summary>
        public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
        public static readonly Guid NamespaceMetaAttributeGuid = new Guid(NamespaceMetaAttributeGuidString);
        /// <summary>
        /// Static initializers run in textual order, so each handler is created just after its
        /// attribute GUID. While this initializer runs the field is still null, so Instance takes
        /// its fallback branch and constructs a new handler, which is then stored here; every later
        /// Instance call returns the stored one. Each attribute below pairs a GUID field with a
        /// handler field in the same way.
        /// </summary>
        private static CodeGenerationNamespaceFieldHandler codeGenerationNamespaceFieldHandler = CodeGenerationNamespaceFieldHandler.Instance;
        public static readonly Guid ClassModifiersMetaAttributeGuid = new Guid(ClassModifiersMetaAttributeGuidString);
        private static CodeGenerationClassModifiersFieldHandler codeGenerationClassModifiersFieldHandler = CodeGenerationClassModifiersFieldHandler.Instance;
        public static readonly Guid ClassMetaAttributeGuid = new Guid(ClassMetaAttributeGuidString);
        private static CodeGenerationClassFieldHandler codeGenerationClassFieldHandler = CodeGenerationClassFieldHandler.Instance;
        public static readonly Guid EventHandlingMetaAttributeGuid = new Guid(EventHandlingMetaAttributeGuidString);
        private static CodeGenerationEventHandlingFieldHandler codeGenerationEventHandlingFieldHandler = CodeGenerationEventHandlingFieldHandler.Instance;
        public static readonly Guid InitMethodModifiersMetaAttributeGuid = new Guid(InitMethodModifiersMetaAttributeGuidString);
        private static CodeGenerationInitMethodModifiersFieldHandler codeGenerationInitMethodModifiersFieldHandler = CodeGenerationInitMethodModifiersFieldHandler.Instance;
        public static readonly Guid InitMethodMetaAttributeGuid = new Guid(InitMethodMetaAttributeGuidString);
        private static CodeGenerationInitMethodFieldHandler codeGenerationInitMethodFieldHandler = CodeGenerationInitMethodFieldHandler.Instance;
        public static readonly Guid StartMethodModifiersMetaAttributeGuid = new Guid(StartMethodModifiersMetaAttributeGuidString);
        private static CodeGenerationStartMethodModifiersFieldHandler codeGenerationStartMethodModifiersFieldHandler = CodeGenerationStartMethodModifiersFieldHandler.Instance;
        public static readonly Guid StartMethodMetaAttributeGuid = new Guid(StartMethodMetaAttributeGuidString);
        private static CodeGenerationStartMethodFieldHandler codeGenerationStartMethodFieldHandler = CodeGenerationStartMethodFieldHandler.Instance;
        public static readonly Guid JoinMethodModifiersMetaAttributeGuid = new Guid(JoinMethodModifiersMetaAttributeGuidString);
        private static CodeGenerationJoinMethodModifiersFieldHandler codeGenerationJoinMethodModifiersFieldHandler = CodeGenerationJoinMethodModifiersFieldHandler.Instance;
        public static readonly Guid JoinMethodMetaAttributeGuid = new Guid(JoinMethodMetaAttributeGuidString);
        private static CodeGenerationJoinMethodFieldHandler codeGenerationJoinMethodFieldHandler = CodeGenerationJoinMethodFieldHandler.Instance;
        public static readonly Guid AbortMethodModifiersMetaAttributeGuid = new Guid(AbortMethodModifiersMetaAttributeGuidString);
        private static CodeGenerationAbortMethodModifiersFieldHandler codeGenerationAbortMethodModifiersFieldHandler = CodeGenerationAbortMethodModifiersFieldHandler.Instance;
        public static readonly Guid AbortMethodMetaAttributeGuid = new Guid(AbortMethodMetaAttributeGuidString);
        private static CodeGenerationAbortMethodFieldHandler codeGenerationAbortMethodFieldHandler = CodeGenerationAbortMethodFieldHandler.Instance;
        #endregion

        #region Storage
        /// <summary>
        /// Backing fields read by the property getters and written only inside the nested handlers'
        /// SetValue. Most start as the empty string, which ValidateCodeGeneration treats as
        /// missing: an error for names and the namespace, a warning for modifier lists.
        /// </summary>
        private string namespacePropertyStorage = string.Empty;
        private string classModifiersPropertyStorage = string.Empty;
        private string classPropertyStorage = string.Empty;
        /// <summary>
        /// Sync_NoThread matches the DefaultEnumerationValueName on EventHandling; with this
        /// default the init-method checks in ValidateCodeGeneration are skipped, since they run
        /// only for Async_OwnThread.
        /// </summary>
        private Synchronization eventHandlingPropertyStorage = Synchronization.Sync_NoThread;
        private string initMethodModifiersPropertyStorage = string.Empty;
        /// <summary>
        /// Init and Start match the DefaultString values in the StringDomain attributes, so a new
        /// element already passes the empty-name checks for these two methods.
        /// </summary>
        private string initMethodPropertyStorage = "Init";
        private string startMethodModifiersPropertyStorage = string.Empty;
        private string startMethodPropertyStorage = "Start";
        private string joinMethodModifiersPropertyStorage = string.Empty;
        /// <summary>
        /// Join and abort method names start empty, so a freshly created element reports
        /// EmptyJoinMethod and EmptyAbortMethod errors until they are filled in.
        /// </summary>
        private string joinMethodPropertyStorage = string.Empty;
        private string abortMethodModifiersPropertyStorage = string.Empty;
        private string abortMethodPropertyStorage = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Target namespace of the generated state machine.
        /// </summary>
        [MetaObject("7080066c-55b9-45af-b223-2817ccb4399a", "CodeGeneration.Namespace")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationNamespaceFieldHandler))]
        [StringDomain]
        public string Namespace
        {
            // Reads storage directly; the setter does not assign the field but hands the value to
            // the field handler's SetFieldValue with false and the transaction manager's command
            // factory, so the write happens in the handler's SetValue between its changing and
            // changed notifications. Every stored property below uses this same split.
            get { return namespacePropertyStorage; }
            set { codeGenerationNamespaceFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Modifiers of the generated class.
        /// </summary>
        [MetaObject("16673c21-ce6b-463f-bd29-14cf3dab7ce4", "CodeGeneration.ClassModifiers")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationClassModifiersFieldHandler))]
        [StringDomain]
        public string ClassModifiers
        {
            get { return classModifiersPropertyStorage; }
            set { codeGenerationClassModifiersFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Name of the generated class.
        /// </summary>
        [MetaObject("ce924829-ae8c-41bc-bc55-7f0b3cc6a144", "CodeGeneration.Class")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationClassFieldHandler))]
        [StringDomain]
        public string Class
        {
            get { return classPropertyStorage; }
            // An empty class name is a validation error (EmptyClass); a non-empty one must pass
            // Artefacts.CheckClassName.
            set { codeGenerationClassFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Threading mode used for event handling.
        /// </summary>
        [MetaObject("c9cebeb7-d666-4138-87df-2e92984f7116", "CodeGeneration.EventHandling")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationEventHandlingFieldHandler))]
        [EnumerationDomain(EnumerationType = typeof(Synchronization), DefaultEnumerationValueName = "Sync_NoThread")]
        public Synchronization EventHandling
        {
            get { return eventHandlingPropertyStorage; }
            // The handler compares modes with != before writing, so unless its allowDuplicates
            // flag is set, assigning the current mode writes nothing and raises no notifications.
            set { codeGenerationEventHandlingFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Modifiers of the init method.
        /// </summary>
        [MetaObject("7c408131-f56c-434f-8aea-86a0e9bb19a5", "CodeGeneration.InitMethodModifiers")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationInitMethodModifiersFieldHandler))]
        [StringDomain]
        public string InitMethodModifiers
        {
            get { return initMethodModifiersPropertyStorage; }
            // Checked by ValidateCodeGeneration only when EventHandling is Async_OwnThread; under
            // any other mode its content, empty or not, produces no message.
            set { codeGenerationInitMethodModifiersFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Name of the init method.
        /// </summary>
        [MetaObject("73f150ad-051d-4d10-b78f-014cc9cb5681", "CodeGeneration.InitMethod")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationInitMethodFieldHandler))]
        [StringDomain(DefaultString = "Init")]
        public string InitMethod
        {
            get { return initMethodPropertyStorage; }
            // Defaults to Init through both the field initializer and StringDomain; like
            // InitMethodModifiers it is validated only in Async_OwnThread mode.
            set { codeGenerationInitMethodFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Modifiers of the start method.
        /// </summary>
        [MetaObject("5a155758-ec8b-45f0-89dd-29898b3705f5", "CodeGeneration.StartMethodModifiers")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationStartMethodModifiersFieldHandler))]
        [StringDomain]
        public string StartMethodModifiers
        {
            get { return startMethodModifiersPropertyStorage; }
            // Start method settings are validated in every threading mode: empty modifiers warn,
            // an empty name is an error.
            set { codeGenerationStartMethodModifiersFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Name of the start method.
        /// </summary>
        [MetaObject("221bf4a4-6e5a-4993-aeb7-74c098f23ccb", "CodeGeneration.StartMethod")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationStartMethodFieldHandler))]
        [StringDomain(DefaultString = "Start")]
        public string StartMethod
        {
            get { return startMethodPropertyStorage; }
            set { codeGenerationStartMethodFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Modifiers of the join method.
        /// </summary>
        [MetaObject("874f0d55-3e26-4019-b4c3-f3c609cc732e", "CodeGeneration.JoinMethodModifiers")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationJoinMethodModifiersFieldHandler))]
        [StringDomain]
        public string JoinMethodModifiers
        {
            get { return joinMethodModifiersPropertyStorage; }
            // Join settings are validated regardless of EventHandling, unlike the init pair.
            set { codeGenerationJoinMethodModifiersFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Name of the join method.
        /// </summary>
        [MetaObject("c6a628bf-2170-4257-a286-8969d1aaa6aa", "CodeGeneration.JoinMethod")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationJoinMethodFieldHandler))]
        [StringDomain]
        public string JoinMethod
        {
            get { return joinMethodPropertyStorage; }
            // Has no default, unlike InitMethod and StartMethod, so it must be set before
            // validation succeeds.
            set { codeGenerationJoinMethodFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Modifiers of the abort method.
        /// </summary>
        [MetaObject("245509aa-6129-4d0a-a587-4adcc6510bce", "CodeGeneration.AbortMethodModifiers")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationAbortMethodModifiersFieldHandler))]
        [StringDomain]
        public string AbortMethodModifiers
        {
            get { return abortMethodModifiersPropertyStorage; }
            // Abort settings follow the join pair: an empty modifier list warns, an empty method
            // name is an error.
            set { codeGenerationAbortMethodModifiersFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// Name of the abort method.
        /// </summary>
        [MetaObject("a5072295-0003-4ab6-b4c3-ad0dfa2cb453", "CodeGeneration.AbortMethod")]
        [MetaAttribute(FieldHandlerType = typeof(CodeGenerationAbortMethodFieldHandler))]
        [StringDomain]
        public string AbortMethod
        {
            get { return abortMethodPropertyStorage; }
            set { codeGenerationAbortMethodFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
        }

        /// <summary>
        /// State machine owning this code generation element.
        /// </summary>
        public StateMachine StateMachine
        {
            get
            {
                // Asks for the player at the StateMachine role of a StateMachineHasCodeGeneration
                // link in which this element plays the CodeGeneration role; the as cast yields
                // null when there is no such player or it is not a StateMachine.
                return GetCounterpartRolePlayer(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, StateMachineHasCodeGeneration.StateMachineMetaRoleGuid, false) as StateMachine;
            }
            set
            {
                // Becomes true when a live link already points at value, in which case nothing is
                // removed or created.
                bool sameLinkExists = false;
                // Links in which this element plays the CodeGeneration role; the relationship is
                // expected to hold at most one, which Debug.Assert checks in debug builds only.
                IList links = GetElementLinks(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid);
                if (links.Count > 0)
                {
                    Debug.Assert(1 == links.Count);
                    // The StateMachine role's metadata is resolved once, before the loop, so the
                    // counterpart can be read from a link.
                    MetaRoleInfo stateMachineRole = Partition.MetaDataDirectory.FindMetaRole(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid);
                    foreach (ElementLink link in links)
                    {
                        // Links already marked removed are skipped; only the first live link is
                        // examined.
                        if (!link.IsRemoved)
                        {
                            StateMachine counterpart = link.GetRolePlayer(stateMachineRole) as StateMachine;
                            // Reference identity, not equality, decides whether the link is kept.
                            // Example: assigning the same StateMachine again leaves its link
                            // untouched; assigning a different one removes the old link here and
                            // creates a new one below; assigning null removes the link and creates
                            // nothing.
                            if (counterpart != null && object.ReferenceEquals(counterpart, value))
                                sameLinkExists = true;
                            else
                                link.Remove();
                            // Leaves the loop after the first live link whatever the outcome,
                            // relying on there being only one.
                            break;
                        }
                    }
                }
                // A new link is made only when no matching link survived and a target was given.
                if (!sameLinkExists && value != null)
                {
                    // Both ends are assigned by role GUID, value on the StateMachine role and this
                    // element on the CodeGeneration role, and the element factory builds the
                    // StateMachineHasCodeGeneration link from them.
                    RoleAssignment[] roleAssignments = new RoleAssignment[2];
                    roleAssignments[0] = new RoleAssignment(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid, value);
                    roleAssignments[1] = new RoleAssignment(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, this);
                    Partition.ElementFactory.CreateElementLink(typeof(StateMachineHasCodeGeneration), roleAssignments);
                }
            }
        }

        /// <summary>
        /// Events embedded in this element.
        /// </summary>
        public EventMoveableCollection Events
        {
            // A new wrapper is built on each access over the CodeGenerationHasEvents relationship,
            // with this element on the CodeGeneration role; MergeRelate adds to it and GetEvent
            // searches it.
            get { return new EventMoveableCollection(this, CodeGenerationHasEvents.CodeGenerationMetaRoleGuid, CodeGenerationHasEvents.EventsMetaRoleGuid); }
        }

        /// <summary>
        /// Conditions embedded in this element.
        /// </summary>
        public ConditionMoveableCollection Conditions
        {
            // Fresh wrapper per access over CodeGenerationHasConditions; GetCondition searches it
            // by notation.
            get { return new ConditionMoveableCollection(this, CodeGenerationHasConditions.CodeGenerationMetaRoleGuid, CodeGenerationHasConditions.ConditionsMetaRoleGuid); }
        }

        /// <summary>
        /// Statements embedded in this element.
        /// </summary>
        public StatementMoveableCollection Statements
        {
            // Fresh wrapper per access over CodeGenerationHasStatements; GetStatement searches it
            // by notation.
            get { return new StatementMoveableCollection(this, CodeGenerationHasStatements.CodeGenerationMetaRoleGuid, CodeGenerationHasStatements.StatementsMetaRoleGuid); }
        }
        #endregion

    	#region Constructor
    	/// <summary>
    	/// DomainClass CodeGeneration constructor for deserialization.
    	/// </summary>
    	/// <param name="store">Store containing the new element.</param>
    	/// <param name="bag">Deserialization constructor argument bag.</param>
    	public CodeGeneration(Store store, ModelDataBag bag)
    		: base(store.DefaultPartition, bag)
    	{
    	}
    	/// <summary>
    	/// DomainClass CodeGeneration Factory Method.
    	/// </summary>
    	public static CodeGeneration CreateCodeGeneration(Store store)
    	{
    		// Store overloads forward to the store's default partition; the Partition overloads
    		// below do the actual creation.
    		return CreateCodeGeneration(store.DefaultPartition);
        }
    	/// <summary>
    	/// DomainClass CodeGeneration Factory Method.
    	/// </summary>
    	public static CodeGeneration CreateAndInitializeCodeGeneration(Store store, params AttributeAssignment[] assignments)
    	{
    		return CreateAndInitializeCodeGeneration(store.DefaultPartition, assignments);
    	}
    	
    	/// <summary>
    	/// DomainClass CodeGeneration constructor for deserialization.
    	/// </summary>
    	/// <param name="partition">Domain partition containing the new element.</param>
    	/// <param name="bag">Deserialization constructor argument bag.</param>
    	public CodeGeneration(Partition partition, ModelDataBag bag) : base(partition, bag){}
    	/// <summary>
    	/// DomainClass CodeGeneration Factory Method.
    	/// </summary>
    	public static CodeGeneration CreateCodeGeneration(Partition partition)
    	{
    		// The partition's element factory creates the element from its type and the result is
    		// cast back; the initializing overload also passes the attribute assignments to the
    		// factory.
    		return (CodeGeneration)partition.ElementFactory.CreateElement(typeof(CodeGeneration));
    	}
    	/// <summary>
    	/// DomainClass CodeGeneration Factory Method.
    	/// </summary>
    	public static CodeGeneration CreateAndInitializeCodeGeneration(Partition partition, params AttributeAssignment[] assignments)
    	{
    		return (CodeGeneration)partition.ElementFactory.CreateElement(typeof(CodeGeneration), assignments);
    	}
    	#endregion


		/// <summary>
		/// Provide a default root name of 'CodeGeneration' in case this instance is the root element of a DSL model.
		/// </summary>
		public override string RootName {
			// Used as the root name when this class is the root element of a model.
			get { return "CodeGeneration"; }
		}
		
        /// <summary>
        /// Static, so shared by every instance in the process rather than kept per partition or
        /// model; it is seeded lazily on first use and then only incremented, so numbers keep
        /// rising across models in the same process.
        /// </summary>
        private static int count = 0;
		/// <summary>
		/// If a new instance of this model element were created, what would its name be?
		/// </summary>
		/// <param name="rootName">Name value supplied by MEL's default generator. This value may be null or provided by client code.</param>
		public override string GenerateName(string rootName) {
			// Seeds the counter from the number of CodeGeneration elements already in this
			// element's partition. Example: with three existing elements count becomes 3 and this
			// call yields suffix 3, the next 4. If the partition holds none, count stays 0, the
			// first name uses 0, and the post-increment makes it 1 so the directory is not read
			// again.
			if (count == 0)
                count = Partition.ElementDirectory.GetElements(CodeGeneration.MetaClassGuid).Count;

            // First source for the name pattern: a type named after this class's namespace plus
            // DomainModel_Resource in the same assembly; GetType with false returns null instead
            // of throwing when it is absent.
            string resourceName = this.GetType().Namespace + ".DomainModel_Resource";
            Type resourceType = Assembly.GetAssembly(this.GetType()).GetType(resourceName, false);

            string namePattern = "";
            if (resourceType != null)
            {
                // Searched among instance and static, public and non-public members but read with
                // a null target, as a static property; a value that is not a string becomes null
                // through the as cast and leads to the fallbacks.
                PropertyInfo newObjectName = resourceType.GetProperty("NewObjectName",
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (newObjectName != null)
                    namePattern = newObjectName.GetValue(null, new object[0]) as string;
            }
            // Second source, tried only when the first yielded null or empty: the
            // Properties.Resources type of the same assembly and its NewConceptName property.
            if (string.IsNullOrEmpty(namePattern))
            {
                //try OldResourceDll
                resourceName = this.GetType().Namespace + ".Properties.Resources";
                resourceType = Assembly.GetAssembly(this.GetType()).GetType(resourceName, false);
                if (resourceType != null)
                {
                    PropertyInfo newConceptName = resourceType.GetProperty("NewConceptName",
                        BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    if (newConceptName != null)
                        namePattern = newConceptName.GetValue(null, new object[0]) as string;
                }
            }
            if (string.IsNullOrEmpty(namePattern))
            {
                // Last-resort pattern: the root name, a space, then the counter.
                namePattern = "{0} {1}";
            }
            // Formats with the current culture and post-increments the shared counter, so each
            // call uses up one number. Example: pattern {0} {1}, rootName CodeGeneration and count
            // 3 give CodeGeneration 3 and leave count at 4. A null rootName formats as empty text,
            // giving a leading space before the number.
            return string.Format(CultureInfo.CurrentCulture, namePattern, rootName, count++);
		}

		
		
		/// <summary>
		/// Controls how protoelements are merged into the Diagram.
		/// </summary>
		/// <param name="elementGroupPrototype">A collection of data sufficient to construct elements, along with related diagram data.</param>
		/// <param name="protoElement">An element descriptor in the process of being merged into the current document.</param>
		protected override bool CanAddChildElement(ElementGroupPrototype elementGroupPrototype, ProtoElementBase protoElement)
		{
			// A null prototype is rejected. Otherwise the prototype's metaclass is resolved in the
			// store's metadata directory and its implementation type is tested against the three
			// child kinds this element embeds; IsAssignableFrom lets subclasses pass too.
			if (protoElement != null) {
				bool retVal = false;
				MetaClassInfo protoElementMetaClass = this.Store.MetaDataDirectory.FindMetaClass(protoElement.MetaClassId);
				if (typeof(Event).IsAssignableFrom(protoElementMetaClass.ImplementationClass)) {
					retVal = true;
				}
				if (typeof(Condition).IsAssignableFrom(protoElementMetaClass.ImplementationClass)) {
					retVal = true;
				}
				if (typeof(Statement).IsAssignableFrom(protoElementMetaClass.ImplementationClass)) {
					retVal = true;
				}
				// The three tests are independent rather than chained, but any one match is
				// enough; every other element kind is refused.
				return retVal;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Relate contained CodeGeneration by elementGroup.
		/// </summary>
		public override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			// The base merge runs first; the source is then added to whichever embedded collection
			// matches its runtime type. An element of none of the three types gets no embedding
			// link from this override, matching CanAddChildElement, which admits only these three
			// kinds.
			base.MergeRelate(sourceElement, elementGroup);
			Event containedEvent = sourceElement as Event;
			if (containedEvent != null) {
				this.Events.Add(containedEvent);
			}
			Condition containedCondition = sourceElement as Condition;
			if (containedCondition != null) {
				this.Conditions.Add(containedCondition);
			}
			Statement containedStatement = sourceElement as Statement;
			if (containedStatement != null) {
				this.Statements.Add(containedStatement);
			}
		}

        /// <summary>
        /// Returns the event whose Access equals access, or creates one. Comparison is ordinal and
        /// case-sensitive, and the first match in Events order wins. Only the exact empty string
        /// returns null; whitespace-only text is searched for and created like any other value.
        /// </summary>
        public Event GetEvent(String access)
        {
            if ("" == access)
                return null;

            foreach (Event _event in this.Events)
            {
                if (access == _event.Access)
                    return _event;
            }

            // No match: the event is created in this element's store, given the requested access
            // and assigned this element as its CodeGeneration before being returned, so a
            // non-empty argument never yields null.
            Event ev = Event.CreateEvent(this.Store);
            ev.Access = access;
            ev.CodeGeneration = this;

            return ev;
        }

        /// <summary>
        /// Same find-or-create scheme as GetEvent, keyed on Notation: only the exact empty string
        /// returns null, and the first ordinal match in Conditions wins.
        /// </summary>
        public Condition GetCondition(String notation)
        {
            if ("" == notation)
                return null;

            foreach (Condition condition in this.Conditions)
            {
                if (notation == condition.Notation)
                    return condition;
            }

            // Created in this element's store, given the notation and assigned this element as its
            // CodeGeneration before being returned.
            Condition c = Condition.CreateCondition(this.Store);
            c.Notation = notation;
            c.CodeGeneration = this;

            return c;
        }

        /// <summary>
        /// Same find-or-create scheme again, keyed on Statement.Notation and searching Statements;
        /// only the exact empty string returns null.
        /// </summary>
        public Statement GetStatement(String notation)
        {
            if ("" == notation)
                return null;

            foreach (Statement statement in this.Statements)
            {
                if (notation == statement.Notation)
                    return statement;
            }

            // Created in this element's store, given the notation and assigned this element as its
            // CodeGeneration before being returned.
            Statement s = Statement.CreateStatement(this.Store);
            s.Notation = notation;
            s.CodeGeneration = this;

            return s;
        }

        /// <summary>
        /// Runs on save, on the validate menu command and on open. No check returns early, so one
        /// pass logs every problem. Example for a new element in the default Sync_NoThread mode:
        /// errors EmptyNamespace, EmptyClass, EmptyJoinMethod and EmptyAbortMethod, plus
        /// empty-modifier warnings for class, start, join and abort; the init settings are not
        /// checked, and Start goes to CheckMethodName.
        /// </summary>
        [ValidationMethod(
            ValidationCategory.Save
            | ValidationCategory.Menu | ValidationCategory.Open
            )]
        private void ValidateCodeGeneration(ValidationContext context)
        {
            // Emptiness is tested with ==, so only the exact empty string counts as missing; any
            // other text, even spaces, goes to the Artefacts syntax check. Each message carries a
            // code such as EmptyNamespace alongside its text.
            if ("" == Namespace)
                context.LogError("Please, provide Target Namespace for State Machine", "EmptyNamespace", this);
            else
            {
                if (!Artefacts.CheckNamespaceName(Namespace, this))
                    context.LogError("Target Namespace is invalid", "InvalidNamespace", this);
            }

            // Empty modifiers only warn, while a non-empty list that fails CheckClassModifiers is
            // an error.
            if ("" == ClassModifiers)
                context.LogWarning("Target Class Modifiers is empty", "EmptyClassModifiers", this);
            else
            {
                if (!Artefacts.CheckClassModifiers(ClassModifiers, this))
                    context.LogError("Target Class Modifiers is invalid", "InvalidClassModifiers", this);
            }

            if ("" == Class)
                context.LogError("Please, provide Target Class Name for State Machine", "EmptyClass", this);
            else
            {
                if (!Artefacts.CheckClassName(Class, this))
                    context.LogError("Target Class Name is invalid", "InvalidClass", this);
            }

            // Init method settings are checked only for Async_OwnThread; in any other mode they
            // are skipped entirely, even when they hold text that would fail the checks.
            if (Synchronization.Async_OwnThread == EventHandling)
            {
                if ("" == InitMethodModifiers)
                    context.LogWarning("Init Method Modifiers is empty", "EmptyInitMethodModifiers", this);
                else
                {
                    if (!Artefacts.CheckMethodModifiers(InitMethodModifiers, this))
                        context.LogError("Init Method Modifiers is invalid", "InvalidInitMethodModifiers", this);
                }

                if ("" == InitMethod)
                    context.LogError("Please, provide Init Method Name for State Machine", "EmptyInitMethod", this);
                else
                {
                    if (!Artefacts.CheckMethodName(InitMethod, this))
                        context.LogError("Init Method Name is invalid", "InvalidInitMethod", this);
                }
            }

            // Start, join and abort settings follow the class pattern (empty modifiers warn, empty
            // name errors) and are checked in every mode.
            if ("" == StartMethodModifiers)
                context.LogWarning("Start Method Modifiers is empty", "EmptyStartMethodModifiers", this);
            else
            {
                if (!Artefacts.CheckMethodModifiers(StartMethodModifiers, this))
                    context.LogError("Start Method Modifiers is invalid", "InvalidStartMethodModifiers", this);
            }

            if ("" == StartMethod)
                context.LogError("Please, provide Start Method Name for State Machine", "EmptyStartMethod", this);
            else
            {
                if (!Artefacts.CheckMethodName(StartMethod, this))
                    context.LogError("Start Method Name is invalid", "InvalidStartMethod", this);
            }

            if ("" == JoinMethodModifiers)
                context.LogWarning("Join Method Modifiers is empty", "EmptyJoinMethodModifiers", this);
            else
            {
                if (!Artefacts.CheckMethodModifiers(JoinMethodModifiers, this))
                    context.LogError("Join Method Modifiers is invalid", "InvalidJoinMethodModifiers", this);
            }

            if ("" == JoinMethod)
                context.LogError("Please, provide Join Method Name for State Machine", "EmptyJoinMethod", this);
            else
            {
                if (!Artefacts.CheckMethodName(JoinMethod, this))
                    context.LogError("Join Method Name is invalid", "InvalidJoinMethod", this);
            }

            if ("" == AbortMethodModifiers)
                context.LogWarning("Abort Method Modifiers is empty", "EmptyAbortMethodModifiers", this);
            else
            {
                if (!Artefacts.CheckMethodModifiers(AbortMethodModifiers, this))
                    context.LogError("Abort Method Modifiers is invalid", "InvalidAbortMethodModifiers", this);
            }

            if ("" == AbortMethod)
                context.LogError("Please, provide Abort Method Name for State Machine", "EmptyAbortMethod", this);
            else
            {
                if (!Artefacts.CheckMethodName(AbortMethod, this))
                    context.LogError("Abort Method Name is invalid", "InvalidAbortMethod", this);
            }


            // Children are checked last, and their errors are attached to the child itself rather
            // than to this element, so each message points at the offending event, condition or
            // statement. One event can log two errors, one for access and one for parameters.
            foreach (Event ev in this.Events)
            {
                if (!Artefacts.CheckEventAccess(ev.Access, this))
                    context.LogError("Wrong Event Access", "WrongEventAccess", ev);
                if (!Artefacts.CheckParams(ev.Parameters, this))
                    context.LogError("Wrong Event Parameters", "WrongEventParameters", ev);
            }

            // Each condition's notation must pass CheckCondition; a failure is logged against that
            // condition.
            foreach (Condition condition in this.Conditions)
            {
                if (!Artefacts.CheckCondition(condition.Notation, this))
                    context.LogError("Wrong Condition", "WrongCondition", condition);
            }
            // Each statement's notation must pass CheckStatement; a failure is logged against that
            // statement.
            foreach (Statement statement in this.Statements)
            {
                if (!Artefacts.CheckStatement(statement.Notation, this))
                    context.LogError("Wrong Statement", "WrongStatement", statement);
            }
        }

        #region Field handlers
        /// <summary>
        /// Field handler for the Namespace attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationNamespaceFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            /// <summary>
            /// Private, so handlers come only from Instance, whose first call, during the outer
            /// class's static initialization, builds the one kept in the outer static field.
            /// </summary>
            private CodeGenerationNamespaceFieldHandler() { }

            /// <summary>
            /// Returns the outer class's cached handler, or a new one if that field is still null,
            /// which happens while the field's own initializer is running.
            /// </summary>
            public static CodeGenerationNamespaceFieldHandler Instance
            {
                get
                {
                    if (codeGenerationNamespaceFieldHandler != null)
                        return codeGenerationNamespaceFieldHandler;
                    else
                        return new CodeGenerationNamespaceFieldHandler();
                }
            }

            /// <summary>
            /// Binds this handler to the Namespace attribute's GUID, the same value as in the
            /// property's MetaObject attribute.
            /// </summary>
            public sealed override Guid Id
            {
                get { return NamespaceMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                // Reads the outer instance's private storage directly, which the nested class is
                // allowed to do.
                return element.namespacePropertyStorage;
            }

            /// <summary>
            /// Sets oldValue to the previous value whether or not anything changes. It writes only
            /// when allowDuplicates is set or the value differs by ordinal string comparison; then
            /// OnValueChanging fires before and OnValueChanged after the field update, and true is
            /// returned. Example: old Foo, new Foo, allowDuplicates false returns false with no
            /// notifications.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.namespacePropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.namespacePropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the ClassModifiers attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationClassModifiersFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationClassModifiersFieldHandler() { }

            /// <summary>
            /// Same caching as the Namespace handler: the outer static field, or a new instance
            /// while that field is still being initialized.
            /// </summary>
            public static CodeGenerationClassModifiersFieldHandler Instance
            {
                get
                {
                    if (codeGenerationClassModifiersFieldHandler != null)
                        return codeGenerationClassModifiersFieldHandler;
                    else
                        return new CodeGenerationClassModifiersFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return ClassModifiersMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.classModifiersPropertyStorage;
            }

            /// <summary>
            /// Same write-and-notify protocol as the Namespace handler; an empty result later draws
            /// only the EmptyClassModifiers warning at validation.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.classModifiersPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.classModifiersPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the Class attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationClassFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationClassFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationClassFieldHandler once the outer static initializer has run.
            /// </summary>
            public static CodeGenerationClassFieldHandler Instance
            {
                get
                {
                    if (codeGenerationClassFieldHandler != null)
                        return codeGenerationClassFieldHandler;
                    else
                        return new CodeGenerationClassFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return ClassMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.classPropertyStorage;
            }

            /// <summary>
            /// Writes classPropertyStorage between the changing and changed notifications when the
            /// name differs or duplicates are allowed; returning false means the stored name was
            /// left as it was.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.classPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.classPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the EventHandling attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationEventHandlingFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, Synchronization>
        {
            private CodeGenerationEventHandlingFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationEventHandlingFieldHandler once the outer static initializer
            /// has run.
            /// </summary>
            public static CodeGenerationEventHandlingFieldHandler Instance
            {
                get
                {
                    if (codeGenerationEventHandlingFieldHandler != null)
                        return codeGenerationEventHandlingFieldHandler;
                    else
                        return new CodeGenerationEventHandlingFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return EventHandlingMetaAttributeGuid; }
            }

            protected sealed override Synchronization GetValue(CodeGeneration element)
            {
                return element.eventHandlingPropertyStorage;
            }

            /// <summary>
            /// Enum values compare by underlying value with !=. A change to or from Async_OwnThread
            /// turns the init-method checks on or off at the next validation.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, Synchronization value, CommandFactory commandFactory, bool allowDuplicates, ref Synchronization oldValue)
            {
                oldValue = element.eventHandlingPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.eventHandlingPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the InitMethodModifiers attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationInitMethodModifiersFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationInitMethodModifiersFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationInitMethodModifiersFieldHandler once the outer static
            /// initializer has run.
            /// </summary>
            public static CodeGenerationInitMethodModifiersFieldHandler Instance
            {
                get
                {
                    if (codeGenerationInitMethodModifiersFieldHandler != null)
                        return codeGenerationInitMethodModifiersFieldHandler;
                    else
                        return new CodeGenerationInitMethodModifiersFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return InitMethodModifiersMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.initMethodModifiersPropertyStorage;
            }

            /// <summary>
            /// Same protocol for the init modifiers; the stored text is only inspected by
            /// validation in Async_OwnThread mode.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.initMethodModifiersPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.initMethodModifiersPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the InitMethod attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationInitMethodFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationInitMethodFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationInitMethodFieldHandler once the outer static initializer has
            /// run.
            /// </summary>
            public static CodeGenerationInitMethodFieldHandler Instance
            {
                get
                {
                    if (codeGenerationInitMethodFieldHandler != null)
                        return codeGenerationInitMethodFieldHandler;
                    else
                        return new CodeGenerationInitMethodFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return InitMethodMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.initMethodPropertyStorage;
            }

            /// <summary>
            /// Same protocol; assigning Init to a new element is a no-op with no notifications,
            /// because the storage already starts as Init.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.initMethodPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.initMethodPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the StartMethodModifiers attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationStartMethodModifiersFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationStartMethodModifiersFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationStartMethodModifiersFieldHandler once the outer static
            /// initializer has run.
            /// </summary>
            public static CodeGenerationStartMethodModifiersFieldHandler Instance
            {
                get
                {
                    if (codeGenerationStartMethodModifiersFieldHandler != null)
                        return codeGenerationStartMethodModifiersFieldHandler;
                    else
                        return new CodeGenerationStartMethodModifiersFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return StartMethodModifiersMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.startMethodModifiersPropertyStorage;
            }

            /// <summary>
            /// Same protocol for the start modifiers, which are validated in every threading mode.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.startMethodModifiersPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.startMethodModifiersPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the StartMethod attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationStartMethodFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationStartMethodFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationStartMethodFieldHandler once the outer static initializer
            /// has run.
            /// </summary>
            public static CodeGenerationStartMethodFieldHandler Instance
            {
                get
                {
                    if (codeGenerationStartMethodFieldHandler != null)
                        return codeGenerationStartMethodFieldHandler;
                    else
                        return new CodeGenerationStartMethodFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return StartMethodMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.startMethodPropertyStorage;
            }

            /// <summary>
            /// Same protocol; the storage starts as Start, so assigning Start to a new element
            /// changes nothing and returns false unless duplicates are allowed.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.startMethodPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.startMethodPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the JoinMethodModifiers attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationJoinMethodModifiersFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationJoinMethodModifiersFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationJoinMethodModifiersFieldHandler once the outer static
            /// initializer has run.
            /// </summary>
            public static CodeGenerationJoinMethodModifiersFieldHandler Instance
            {
                get
                {
                    if (codeGenerationJoinMethodModifiersFieldHandler != null)
                        return codeGenerationJoinMethodModifiersFieldHandler;
                    else
                        return new CodeGenerationJoinMethodModifiersFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return JoinMethodModifiersMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.joinMethodModifiersPropertyStorage;
            }

            /// <summary>
            /// Same protocol for the join modifiers; empty text stays allowed here and is only
            /// warned about at validation.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.joinMethodModifiersPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.joinMethodModifiersPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the JoinMethod attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationJoinMethodFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationJoinMethodFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationJoinMethodFieldHandler once the outer static initializer has
            /// run.
            /// </summary>
            public static CodeGenerationJoinMethodFieldHandler Instance
            {
                get
                {
                    if (codeGenerationJoinMethodFieldHandler != null)
                        return codeGenerationJoinMethodFieldHandler;
                    else
                        return new CodeGenerationJoinMethodFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return JoinMethodMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.joinMethodPropertyStorage;
            }

            /// <summary>
            /// Same protocol; the storage starts empty, so the first non-empty name is always a
            /// change and raises both notifications.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.joinMethodPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.joinMethodPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the AbortMethodModifiers attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationAbortMethodModifiersFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationAbortMethodModifiersFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationAbortMethodModifiersFieldHandler once the outer static
            /// initializer has run.
            /// </summary>
            public static CodeGenerationAbortMethodModifiersFieldHandler Instance
            {
                get
                {
                    if (codeGenerationAbortMethodModifiersFieldHandler != null)
                        return codeGenerationAbortMethodModifiersFieldHandler;
                    else
                        return new CodeGenerationAbortMethodModifiersFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return AbortMethodModifiersMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.abortMethodModifiersPropertyStorage;
            }

            /// <summary>
            /// Same protocol for the abort modifiers; empty text draws a warning at validation,
            /// invalid text an error.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.abortMethodModifiersPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.abortMethodModifiersPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Field handler for the AbortMethod attribute.
        /// </summary>
        [CLSCompliant(false)]
        public sealed class CodeGenerationAbortMethodFieldHandler : TypedModelElementInlineFieldHandler<CodeGeneration, string>
        {
            private CodeGenerationAbortMethodFieldHandler() { }

            /// <summary>
            /// Cached in codeGenerationAbortMethodFieldHandler once the outer static initializer
            /// has run.
            /// </summary>
            public static CodeGenerationAbortMethodFieldHandler Instance
            {
                get
                {
                    if (codeGenerationAbortMethodFieldHandler != null)
                        return codeGenerationAbortMethodFieldHandler;
                    else
                        return new CodeGenerationAbortMethodFieldHandler();
                }
            }

            public sealed override Guid Id
            {
                get { return AbortMethodMetaAttributeGuid; }
            }

            protected sealed override string GetValue(CodeGeneration element)
            {
                return element.abortMethodPropertyStorage;
            }

            /// <summary>
            /// Same protocol for the abort method name, whose empty default triggers
            /// EmptyAbortMethod until a name is written through here.
            /// </summary>
            protected sealed override bool SetValue(CodeGeneration element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
            {
                oldValue = element.abortMethodPropertyStorage;
                if (allowDuplicates || oldValue != value)
                {
                    OnValueChanging(element, oldValue, value);
                    element.abortMethodPropertyStorage = value;
                    OnValueChanged(element, oldValue, value);
                    return true;
                }
                return false;
            }
        }
        #endregion

    }
}
