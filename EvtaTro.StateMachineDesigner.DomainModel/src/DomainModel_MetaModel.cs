namespace EvtaTro.StateMachineDesigner.DomainModel
{ 
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Reflection;
	using System.Resources;
	using System.Security.Permissions;
	using System.Threading;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Utilities;

	/// <summary>
	/// The string in MetaObject must stay identical to MetaModelGuidString and MetaModelGuid,
	/// because the store identifies this model by that GUID. InheritBaseModel makes the model build
	/// on the base model with the other GUID.
	/// </summary>
	[Serializable]
	[MetaObject("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e", "StateMachineLanguage")]
	[CLSCompliant(true)]
	[InheritBaseModel("2b131234-7959-458d-834f-2dc0769ce683")]
	public class StateMachineLanguage : SubStore
	{
		#region Constructors
	
		#region Default Constructor
		/// <summary>
		/// Initializes a new instance of StateMachineLanguage.
		/// </summary>
		/// <remarks>
		/// The model does not contain a no argument constructor, or a <see cref="Store"/>
		/// based constructor so we need to use a code generated constructor to initialize
		/// our model.
		/// </remarks>
		public StateMachineLanguage()
		{
		}
	    
		#endregion
		
		#region Store-based constructor
		/// <summary>
		/// Initializes a new instance of StateMachineLanguage.
		/// </summary>
		/// <remarks>
		/// The model does not contain a <see cref="Store"/> based constructor
		/// so we need to use a code generated constructor to initialize our
		/// model.
		/// </remarks>
		public StateMachineLanguage(Store store)
			: 
			base(store.DefaultPartition, MetaModelGuid)
		{
		}
	    
		#endregion

		#region Partition based constructor
		/// <summary>
		/// Initializes a new instance of StateMachineLanguage.
		/// </summary>
		public StateMachineLanguage(Partition partition)
			: 
			base(partition, MetaModelGuid)
		{
		}
	    
		#endregion
		#endregion

		#region Properties
		
		/// <summary>
		/// The GUID string which identifies this MetaModel type.
		/// </summary>
		public const string MetaModelGuidString = "9aa673e2-1f4b-4b7c-a885-1c7c85033f4e";

		/// <summary>
		/// The GUID which identifies this MetaModel type, as defined in the MetaModel attribute of this class.
		/// </summary>
		public static readonly Guid MetaModelGuid = new Guid(0x9aa673e2, 0x1f4b, 0x4b7c, 0xa8, 0x85, 0x1c, 0x7c, 0x85, 0x3, 0x3f, 0x4e);

		/// <summary>
		/// Gets the resource manager.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			// Every instance returns the same static manager, so localized strings are loaded once
			// per process.
			get
			{
				return SingletonResourceManager;
			}
		}

		#region Singleton Resource Manager
		/// <summary>
		/// This must match the embedded resource's manifest name in this assembly. If it does not,
		/// lookups fail at run time with MissingManifestResourceException rather than at build
		/// time.
		/// </summary>
		public const string ResourceBaseName = "EvtaTro.StateMachineDesigner.DomainModel.DomainModel.Resource";
		/// <summary>
		/// Declared volatile so the unlocked outer check in SingletonResourceManager sees a fully
		/// constructed manager published by another thread.
		/// </summary>
		private static volatile ResourceManager resourceManager = null;
		private static object internalSyncObject;

		/// <summary>
		/// Gets the internal sync object.
		/// </summary>
		private static object InternalSyncObject
		{
			get
			{
				// Two threads may each create an object, but CompareExchange stores only the first
				// one. Both threads then read back the same instance, which is what makes the lock
				// below shared.
				if (internalSyncObject == null)
				{
					// Create a new object
					object newSyncObject = new object();

					// Atomically replace the null object reference with the newly created object
					Interlocked.CompareExchange(ref internalSyncObject, newSyncObject, null);
				}
				return internalSyncObject;
			}
		}

		/// <summary>
		/// Gets the singleton resource manager.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2002")]
		public static ResourceManager SingletonResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					// This is double-checked locking. The outer test avoids taking the lock once
					// the manager exists. The inner test ensures only one ResourceManager is
					// created, even if several threads pass the outer test together.
					lock (InternalSyncObject)
					{
						if (resourceManager == null)
						{
							// Resources are looked up in the assembly that defines this class, not
							// in the calling assembly.
							resourceManager = new ResourceManager(ResourceBaseName, typeof(StateMachineLanguage).Assembly);
						}
					}
				}
				return resourceManager;
			}
		}
		#endregion
		#endregion

		#region Meta model reflection
		
		/// <summary>
		/// Gets an enumeration of meta classes defined in this MetaModel.
		/// The enumeration is in order from most derived to least derived, so that a meta class will always appear in the enumeration before it's
		/// base meta class.
		/// </summary>
		protected sealed override Type[] AllGeneratedMetaModelTypes()
		{
			// Keep this list ordered from most derived to least derived, so each type comes before
			// its base type. A new element or relationship type needs an entry here, together with
			// its element factory creator.
			Type[] types = new Type[] 
				{ 
					typeof(StateMachineLanguage),
					typeof(StateMachine),
					typeof(StateMachineElementFactoryCreator),
					typeof(BaseState),
					typeof(StartState),
					typeof(StartStateElementFactoryCreator),
					typeof(State),
					typeof(StateElementFactoryCreator),
					typeof(FinalState),
					typeof(FinalStateElementFactoryCreator),
					typeof(StateActivity),
					typeof(StateActivityElementFactoryCreator),
					typeof(CodeGeneration),
					typeof(CodeGenerationElementFactoryCreator),
					typeof(Event),
					typeof(EventElementFactoryCreator),
					typeof(Condition),
					typeof(ConditionElementFactoryCreator),
					typeof(Statement),
					typeof(StatementElementFactoryCreator),
					typeof(StateMachineHasStates),
					typeof(StateMachineHasStatesElementFactoryCreator),
					typeof(Transition),
					typeof(TransitionElementFactoryCreator),
					typeof(StateHasActivities),
					typeof(StateHasActivitiesElementFactoryCreator),
					typeof(StateMachineHasStartState),
					typeof(StateMachineHasStartStateElementFactoryCreator),
					typeof(StateMachineHasCodeGeneration),
					typeof(StateMachineHasCodeGenerationElementFactoryCreator),
					typeof(CodeGenerationHasEvents),
					typeof(CodeGenerationHasEventsElementFactoryCreator),
					typeof(CodeGenerationHasConditions),
					typeof(CodeGenerationHasConditionsElementFactoryCreator),
					typeof(CodeGenerationHasStatements),
					typeof(CodeGenerationHasStatementsElementFactoryCreator),
					typeof(ConditionHasTransitions),
					typeof(ConditionHasTransitionsElementFactoryCreator),
					typeof(EventHasTransitions),
					typeof(EventHasTransitionsElementFactoryCreator),
					typeof(StatementHasTransitions),
					typeof(StatementHasTransitionsElementFactoryCreator),
					typeof(StatementHasStateActivities),
					typeof(StatementHasStateActivitiesElementFactoryCreator),
				};
			return types;
		}
		
		/// <summary>
		/// Gets an array of all <see cref="MetaFieldAttribute">MetaFieldAttributes</see> declared in this MetaModel.
		/// </summary>
		protected sealed override MetaFieldInfo[] GeneratedReflectedMetaAttributes()
		{
			// Each entry ties a property name to the GUID and field handler that the element class
			// declares. The name and GUID must keep matching the class's members, or reflection
			// over the model's properties will not line up.
			MetaFieldInfo[] attrs = new MetaFieldInfo[] 
				{ 
					new MetaFieldInfo(typeof(StateActivity), "Type", StateActivity.TypeMetaAttributeGuid, typeof(StateActivity.StateActivityTypeFieldHandler)), 
					new MetaFieldInfo(typeof(StateActivity), "Activity", StateActivity.ActivityMetaAttributeGuid, typeof(StateActivity.StateActivityActivityFieldHandler)), 
					new MetaFieldInfo(typeof(StateActivity), "Notation", StateActivity.NotationMetaAttributeGuid, typeof(StateActivity.StateActivityNotationFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "Namespace", CodeGeneration.NamespaceMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationNamespaceFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "ClassModifiers", CodeGeneration.ClassModifiersMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationClassModifiersFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "Class", CodeGeneration.ClassMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationClassFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "EventHandling", CodeGeneration.EventHandlingMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationEventHandlingFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "InitMethodModifiers", CodeGeneration.InitMethodModifiersMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationInitMethodModifiersFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "InitMethod", CodeGeneration.InitMethodMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationInitMethodFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "StartMethodModifiers", CodeGeneration.StartMethodModifiersMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationStartMethodModifiersFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "StartMethod", CodeGeneration.StartMethodMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationStartMethodFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "JoinMethodModifiers", CodeGeneration.JoinMethodModifiersMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationJoinMethodModifiersFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "JoinMethod", CodeGeneration.JoinMethodMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationJoinMethodFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "AbortMethodModifiers", CodeGeneration.AbortMethodModifiersMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationAbortMethodModifiersFieldHandler)), 
					new MetaFieldInfo(typeof(CodeGeneration), "AbortMethod", CodeGeneration.AbortMethodMetaAttributeGuid, typeof(CodeGeneration.CodeGenerationAbortMethodFieldHandler)), 
					new MetaFieldInfo(typeof(Event), "Return", Event.ReturnMetaAttributeGuid, typeof(Event.EventReturnFieldHandler)), 
					new MetaFieldInfo(typeof(Event), "Access", Event.AccessMetaAttributeGuid, typeof(Event.EventAccessFieldHandler)), 
					new MetaFieldInfo(typeof(Event), "Parameters", Event.ParametersMetaAttributeGuid, typeof(Event.EventParametersFieldHandler)), 
					new MetaFieldInfo(typeof(Event), "Notation", Event.NotationMetaAttributeGuid, typeof(Event.EventNotationFieldHandler)), 
					new MetaFieldInfo(typeof(Condition), "Notation", Condition.NotationMetaAttributeGuid, typeof(Condition.ConditionNotationFieldHandler)), 
					new MetaFieldInfo(typeof(Statement), "Notation", Statement.NotationMetaAttributeGuid, typeof(Statement.StatementNotationFieldHandler)), 
					new MetaFieldInfo(typeof(Transition), "Trigger", Transition.TriggerMetaAttributeGuid, typeof(Transition.TransitionTriggerFieldHandler)), 
					new MetaFieldInfo(typeof(Transition), "Guard", Transition.GuardMetaAttributeGuid, typeof(Transition.TransitionGuardFieldHandler)), 
					new MetaFieldInfo(typeof(Transition), "Activity", Transition.ActivityMetaAttributeGuid, typeof(Transition.TransitionActivityFieldHandler)), 
					new MetaFieldInfo(typeof(Transition), "Notation", Transition.NotationMetaAttributeGuid, typeof(Transition.TransitionNotationFieldHandler)), 
				};
			return attrs;
		}
		
		/// <summary>
		/// Gets an array of all <see cref="MetaRoleAttribute">MetaRoleAttributes</see> declared in this MetaModel.
		/// </summary>
		protected sealed override MetaRolePlayerInfo[] GeneratedReflectedMetaRoles()
		{
			// Each relationship registers both of its ends, giving two entries per relationship. A
			// new relationship must add both of its role names and GUIDs here.
			MetaRolePlayerInfo[] attrs = new MetaRolePlayerInfo[] 
				{ 
					new MetaRolePlayerInfo(typeof(StateMachineHasStates), "States", StateMachineHasStates.StatesMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateMachineHasStates), "StateMachine", StateMachineHasStates.StateMachineMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(Transition), "TransitionTo", Transition.TransitionToMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(Transition), "TransitionFrom", Transition.TransitionFromMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateHasActivities), "Activities", StateHasActivities.ActivitiesMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateHasActivities), "State", StateHasActivities.StateMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateMachineHasStartState), "StartState", StateMachineHasStartState.StartStateMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateMachineHasStartState), "StateMachine", StateMachineHasStartState.StateMachineMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateMachineHasCodeGeneration), "CodeGeneration", StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StateMachineHasCodeGeneration), "StateMachine", StateMachineHasCodeGeneration.StateMachineMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasEvents), "Events", CodeGenerationHasEvents.EventsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasEvents), "CodeGeneration", CodeGenerationHasEvents.CodeGenerationMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasConditions), "Conditions", CodeGenerationHasConditions.ConditionsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasConditions), "CodeGeneration", CodeGenerationHasConditions.CodeGenerationMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasStatements), "Statements", CodeGenerationHasStatements.StatementsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(CodeGenerationHasStatements), "CodeGeneration", CodeGenerationHasStatements.CodeGenerationMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(ConditionHasTransitions), "Transitions", ConditionHasTransitions.TransitionsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(ConditionHasTransitions), "Condition", ConditionHasTransitions.ConditionMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(EventHasTransitions), "Transitions", EventHasTransitions.TransitionsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(EventHasTransitions), "Event", EventHasTransitions.EventMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StatementHasTransitions), "Transitions", StatementHasTransitions.TransitionsMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StatementHasTransitions), "Statement", StatementHasTransitions.StatementMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StatementHasStateActivities), "StateActivities", StatementHasStateActivities.StateActivitiesMetaRoleGuid), 
					new MetaRolePlayerInfo(typeof(StatementHasStateActivities), "Statement", StatementHasStateActivities.StatementMetaRoleGuid), 
				};
			return attrs;
		}
		#endregion
		
		#region Get Copy Closures
		/// <summary>
		/// Returns an object that prunes a closure to be copied.
		/// </summary>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection rootElements)
		{
			// Only copy and removal closures are customized. Any other closure type falls through
			// to the base store's default.
			switch (type)
			{
				case ClosureType.CopyClosure:
				{
					return CopyClosure;
				}
				case ClosureType.RemoveClosure:
				{
					return RemoveClosure;
				}
				
			}
			// The root elements are passed on only here, because the cached filters ignore them.
			return base.GetClosureFilter(type, rootElements);
		}
		
		/// <summary>
		///	Gets a set of objects that prune a closure for a copy operation.
		/// </summary>
		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				// The chained filter holds no per-call state, so it is built once and reused for
				// every copy.
				if (copyClosureMember == null)
				{
					// The core model filter goes first, then the utilities filter, and the
					// model-specific closure last. Together they decide how far a copy walk
					// reaches.
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new CoreMetaModelCopyFilter(false));
					filter.AddFilter(new UtilitiesCopyClosure());
					filter.AddFilter(new StateMachineLanguageCopyClosure());
					copyClosureMember = filter;
				}
				return copyClosureMember;
			}
		}
		private static IElementVisitorFilter copyClosureMember;
		
		/// <summary>
		///	Gets a set of objects that prune a closure for a removal operation.
		/// </summary>
		private static IElementVisitorFilter RemoveClosure
		{
			get
			{
				// The removal filter is built once and shared by all later removal requests.
				if (removeClosureMember == null)
				{
					// This is the same layering as the copy closure, built from the removal
					// counterparts of each filter.
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new CoreMetaModelRemoveFilter(false));
					filter.AddFilter(new UtilitiesRemoveClosure());
					filter.AddFilter(new StateMachineLanguageRemoveClosure());
					removeClosureMember = filter;
				}
				return removeClosureMember;
			}
		}
		private static IElementVisitorFilter removeClosureMember;
		#endregion
	}

	/// <summary>
	/// Provides a custom copy closure for the meta-model.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public class StateMachineLanguageCopyClosure : IElementVisitorFilter
	{
		#region IElementVisitor virtual filter methods
		/// <summary>
		/// Determines if the visitor should visit the relationship in an event pruned walk.
		/// </summary>
		/// <param name="walker">The walker conducting the walk.</param>
		/// <param name="sourceElement">The ModelElement that is source to this relationship.</param>
		/// <param name="sourceRoleInfo">The role on the otherElement from which this relationship is navigable.</param>
		/// <param name="metaRelationshipInfo">The specialized relationship being walked.</param>
		/// <param name="targetRelationship">The iterated relationship.</param>
		/// <returns>VisitorFilterResult towards visiting or not visiting this relationship.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			// A relationship is copied only when it is navigated from a listed role. Otherwise
			// DoNotCare leaves the decision to the earlier filters in the chain.
			if (MetaRoles.ContainsKey(sourceRoleInfo.Id))
			{
				return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// Determines if the visitor should visit the role player in an event pruned walk.
		/// </summary>
		/// <param name="walker">The walker conducting the walk.</param>
		/// <param name="sourceElement">The ModelElement that is source to this relationship.</param>
		/// <param name="elementLink">The ElementLink through which we reached the role player.</param>
		/// <param name="targetRoleInfo">The role on the target from which this instance was reached.</param>
		/// <param name="targetRolePlayer">The iterated role player.</param>
		/// <returns>VisitorFilterResult towards visiting or not visiting this role player.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			// A role player is pulled into the copy when some role of the link other than the one
			// it was reached through is listed. Because the check runs on the opposite role,
			// listing a parent's role copies its children.
			foreach (MetaRoleInfo metaRole in elementLink.MetaRelationship.MetaRoles)
			{
				// Roles are compared by reference, so this relies on each MetaRoleInfo being a
				// single shared instance per role.
				if ((metaRole != targetRoleInfo) && MetaRoles.ContainsKey(metaRole.Id))
				{
					return VisitorFilterResult.Yes;
				}
			}
			return VisitorFilterResult.DoNotCare;
		}
		#endregion
		
		/// <summary>
		/// Keys and values are the same role GUID. Only the keys are read, so the dictionary serves
		/// as a set.
		/// </summary>
		private Dictionary<Guid, Guid> MetaRoles
		{
			get
			{
				if (metaRolesMember == null)
				{
					metaRolesMember = new Dictionary<Guid, Guid>();
				}
				return metaRolesMember;
			}
		}
		private Dictionary<Guid, Guid> metaRolesMember;
	}

	/// <summary>
	/// Provides a custom remove closure for the meta-model.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public class StateMachineLanguageRemoveClosure : IElementVisitorFilter
	{
		#region Constructors
		/// <summary>
		/// Creates a new StateMachineLanguageRemoveClosure.
		/// </summary>
		public StateMachineLanguageRemoveClosure()
		{
			// Only the embedding roles are listed here, so removing a parent also removes the
			// states, activities, code generation settings, events, conditions and statements it
			// holds. Transition and the relationships that link conditions, events or statements
			// to transitions and activities are not listed, so they do not pull those elements
			// into a removal.
			MetaRoles.Add(StateMachineHasStates.StatesMetaRoleGuid, StateMachineHasStates.StatesMetaRoleGuid);
			MetaRoles.Add(StateHasActivities.ActivitiesMetaRoleGuid, StateHasActivities.ActivitiesMetaRoleGuid);
			MetaRoles.Add(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid);
			MetaRoles.Add(CodeGenerationHasEvents.EventsMetaRoleGuid, CodeGenerationHasEvents.EventsMetaRoleGuid);
			MetaRoles.Add(CodeGenerationHasConditions.ConditionsMetaRoleGuid, CodeGenerationHasConditions.ConditionsMetaRoleGuid);
			MetaRoles.Add(CodeGenerationHasStatements.StatementsMetaRoleGuid, CodeGenerationHasStatements.StatementsMetaRoleGuid);
		}
		#endregion
		
		#region IElementVisitor virtual filter methods
		/// <summary>
		/// Determines if the visitor should visit the relationship in an event pruned walk.
		/// </summary>
		/// <param name="walker">The walker conducting the walk.</param>
		/// <param name="sourceElement">The ModelElement that is source to this relationship.</param>
		/// <param name="sourceRoleInfo">The role on the otherElement from which this relationship is navigable.</param>
		/// <param name="metaRelationshipInfo">The specialized relationship being walked.</param>
		/// <param name="targetRelationship">The iterated relationship.</param>
		/// <returns>VisitorFilterResult towards visiting or not visiting this relationship.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship is visited during removal, because a link must be removed along
			// with its element. Whether the element at the other end goes too is decided in
			// ShouldVisitRolePlayer.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// Determines if the visitor should visit the role player in an event pruned walk.
		/// </summary>
		/// <param name="walker">The walker conducting the walk.</param>
		/// <param name="sourceElement">The ModelElement that is source to this relationship.</param>
		/// <param name="elementLink">The ElementLink through which we reached the role player.</param>
		/// <param name="targetRoleInfo">The role on the target from which this instance was reached.</param>
		/// <param name="targetRolePlayer">The iterated role player.</param>
		/// <returns>VisitorFilterResult towards visiting or not visiting this role player.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			// Yes is returned only when the element is reached through one of the listed roles,
			// meaning it is the embedded end of a listed relationship. Any other role player is
			// left to the other filters in the chain.
			if (MetaRoles.ContainsKey(targetRoleInfo.Id))
			{
				return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.DoNotCare;
		}
		#endregion
		
		private Dictionary<Guid, Guid> MetaRoles
		{
			get
			{
				if (metaRolesMember == null)
				{
					metaRolesMember = new Dictionary<Guid, Guid>();
				}
				return metaRolesMember;
			}
		}
		private Dictionary<Guid, Guid> metaRolesMember;
	}	
}
