/*
 * Defines the Transition link between two BaseState role players, TransitionFrom and TransitionTo,
 * with four string attributes: Trigger, Guard, Activity and Notation. Each attribute is held in a
 * private field that is read directly but written only through a nested singleton field handler,
 * so every change passes through the handler's OnValueChanging and OnValueChanged calls. The
 * Condition, Event and Statement properties find, replace or clear this transition's single link
 * in the ConditionHasTransitions, EventHasTransitions and StatementHasTransitions relationships.
 * Links are created through the partition's element factory, and the store-based overloads forward
 * to the store's default partition.
 */
#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region Transition

	/// <summary>
	/// C# DomainModel Attribute
	/// </summary>
	[System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("2239361a-2594-431a-b11b-e68a76acc494", "Transition")]
	[global::Microsoft.VisualStudio.Modeling.MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[global::System.Serializable]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public partial class Transition : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Methods

		/// <summary>
		/// C# DomainModel Initializer Method
		/// </summary>
		public Transition(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: 
				base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// Initializer method
		/// </summary>
		public static Transition CreateTransition(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers)
		{
			// Forwards to the partition overload with store.DefaultPartition, so links created
			// this way always go into the default partition.
			return CreateTransition(store.DefaultPartition, rolePlayers);
		}

		/// <summary>
		/// Initializer method
		/// </summary>
		public static Transition CreateAndInitializeTransition(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers, global::Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Like CreateTransition, this forwards to the partition overload on
			// store.DefaultPartition, passing the attribute assignments through unchanged.
			return CreateAndInitializeTransition(store.DefaultPartition, rolePlayers, assignments);
		}

		/// <summary>
		/// C# DomainModel Initializer Method
		/// </summary>
		public Transition(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: 
				base(partition, bag)
		{
		}

		/// <summary>
		/// Initializer method
		/// </summary>
		public static Transition CreateTransition(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers)
		{
			// The element factory builds the link from the role assignments. The direct cast
			// throws InvalidCastException if the factory returns anything other than a Transition.
			return (Transition)partition.ElementFactory.CreateElementLink(typeof(Transition), rolePlayers);
		}

		/// <summary>
		/// Initializer method
		/// </summary>
		public static Transition CreateAndInitializeTransition(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers, global::Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Same as the partition CreateTransition, except that the attribute assignments go to
			// the factory together with the role players.
			return (Transition)partition.ElementFactory.CreateElementLink(typeof(Transition), rolePlayers, assignments);
		}
		#endregion

		#region Associations

		/// <summary>
		/// Navigates ConditionHasTransitions from this transition, which plays the Transitions
		/// role, to the element at the Condition end.
		/// </summary>
		public Condition Condition
		{
			get
			{
				// The as cast makes the result null both when there is no counterpart and when the
				// counterpart is not a Condition.
				return GetCounterpartRolePlayer(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.TransitionsMetaRoleGuid, global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.ConditionMetaRoleGuid, false) as global::EvtaTro.StateMachineDesigner.DomainModel.Condition;
			}
			// Keeps at most one ConditionHasTransitions link for this transition: a link to the
			// same Condition is kept, a link to any other is removed, and a new link is created
			// only when none matched and value is not null.
			set
			{
				bool foundRightSide = false;
				// Collects the ConditionHasTransitions links in which this transition plays the
				// Transitions role; an empty list skips straight to the creation step.
				global::System.Collections.IList links = GetElementLinks(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.TransitionsMetaRoleGuid);
				if (links.Count > 0)
				{
					// Only debug builds check that there is exactly one such link; release builds
					// carry on with whatever the list holds.
					global::System.Diagnostics.Debug.Assert(1 == links.Count);
					// The Condition role is looked up once, outside the loop, so that each link's
					// Condition end can be read by role info.
					global::Microsoft.VisualStudio.Modeling.MetaRoleInfo targetRoleInfo = Partition.MetaDataDirectory.FindMetaRole(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.ConditionMetaRoleGuid);
					foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in links)
					{
						// Links already removed are passed over. Because of the break below, only
						// the first link that is not removed is ever examined.
						if (!link.IsRemoved)
						{
							global::EvtaTro.StateMachineDesigner.DomainModel.Condition currentTarget = link.GetRolePlayer(targetRoleInfo) as global::EvtaTro.StateMachineDesigner.DomainModel.Condition;
							// The match uses reference equality. Example: with a link to condition
							// A, setting A keeps it and creates nothing; setting B removes the A
							// link and then creates a B link; setting null removes the A link and
							// creates none.
							if (currentTarget != null &&
								object.ReferenceEquals(currentTarget, value))
							{
								foundRightSide = true;
							}
							else
							{
								link.Remove();
							}
							break;
						}
					}
				}
				// A null value only clears the link. Any other value gets a new link when there
				// was no link or when the old link was just removed.
				if (!foundRightSide && value != null)
				{
					Partition.ElementFactory.CreateElementLink(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.ConditionMetaRoleGuid, value), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.ConditionHasTransitions.TransitionsMetaRoleGuid, this));
				}
			}
		}

		/// <summary>
		/// Same find, replace or clear pattern as Condition, applied to EventHasTransitions and its
		/// Event role.
		/// </summary>
		public Event Event
		{
			get
			{
				// Returns null when no counterpart exists or when it is not an Event.
				return GetCounterpartRolePlayer(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.TransitionsMetaRoleGuid, global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.EventMetaRoleGuid, false) as global::EvtaTro.StateMachineDesigner.DomainModel.Event;
			}
			set
			{
				// Set to true only when the first live link already points to the same Event
				// instance, which suppresses creating a new link.
				bool foundRightSide = false;
				global::System.Collections.IList links = GetElementLinks(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.TransitionsMetaRoleGuid);
				if (links.Count > 0)
				{
					global::System.Diagnostics.Debug.Assert(1 == links.Count);
					// The Event role info is what lets GetRolePlayer read the Event end of each
					// link.
					global::Microsoft.VisualStudio.Modeling.MetaRoleInfo targetRoleInfo = Partition.MetaDataDirectory.FindMetaRole(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.EventMetaRoleGuid);
					foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in links)
					{
						if (!link.IsRemoved)
						{
							// A counterpart that is not an Event becomes null here and so never
							// matches, which leads to its link being removed.
							global::EvtaTro.StateMachineDesigner.DomainModel.Event currentTarget = link.GetRolePlayer(targetRoleInfo) as global::EvtaTro.StateMachineDesigner.DomainModel.Event;
							if (currentTarget != null &&
								object.ReferenceEquals(currentTarget, value))
							{
								foundRightSide = true;
							}
							else
							{
								link.Remove();
							}
							// Stops after the first live link, whether it was kept or removed.
							break;
						}
					}
				}
				// Example: with no existing link and value E, foundRightSide stays false and one
				// EventHasTransitions link from E to this transition is created.
				if (!foundRightSide && value != null)
				{
					Partition.ElementFactory.CreateElementLink(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.EventMetaRoleGuid, value), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.TransitionsMetaRoleGuid, this));
				}
			}
		}

		/// <summary>
		/// Same find, replace or clear pattern as Condition, applied to StatementHasTransitions and
		/// its Statement role.
		/// </summary>
		public Statement Statement
		{
			get
			{
				// Returns null when there is no counterpart or when it is not a Statement.
				return GetCounterpartRolePlayer(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.TransitionsMetaRoleGuid, global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.StatementMetaRoleGuid, false) as global::EvtaTro.StateMachineDesigner.DomainModel.Statement;
			}
			set
			{
				bool foundRightSide = false;
				global::System.Collections.IList links = GetElementLinks(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.TransitionsMetaRoleGuid);
				// With no existing link and a null value, the setter does nothing.
				if (links.Count > 0)
				{
					global::System.Diagnostics.Debug.Assert(1 == links.Count);
					global::Microsoft.VisualStudio.Modeling.MetaRoleInfo targetRoleInfo = Partition.MetaDataDirectory.FindMetaRole(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.StatementMetaRoleGuid);
					foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in links)
					{
						if (!link.IsRemoved)
						{
							// Reads the Statement end of the first live link so it can be compared
							// with the new value.
							global::EvtaTro.StateMachineDesigner.DomainModel.Statement currentTarget = link.GetRolePlayer(targetRoleInfo) as global::EvtaTro.StateMachineDesigner.DomainModel.Statement;
							if (currentTarget != null &&
								object.ReferenceEquals(currentTarget, value))
							{
								foundRightSide = true;
							}
							else
							{
								// A different or non-Statement counterpart loses its link before
								// any replacement is created below.
								link.Remove();
							}
							break;
						}
					}
				}
				if (!foundRightSide && value != null)
				{
					// The new link gets both role assignments: value in the Statement role and
					// this transition in the Transitions role.
					Partition.ElementFactory.CreateElementLink(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.StatementMetaRoleGuid, value), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.StatementHasTransitions.TransitionsMetaRoleGuid, this));
				}
			}
		}

		#endregion

		#region MetaData

		/// <summary>
		/// String forms of the GUIDs below, usable wherever a constant is required, such as
		/// attribute arguments; MetaRelationshipGuidString has the same value as
		/// MetaClassGuidString, just as MetaRelationshipGuid is set to MetaClassGuid.
		/// </summary>
		public const string MetaClassGuidString = "2239361a-2594-431a-b11b-e68a76acc494";
		public const string MetaRelationshipGuidString = "2239361a-2594-431a-b11b-e68a76acc494";
		public const string TriggerMetaAttributeGuidString = "c435dcdf-a3d3-49f4-9bf9-373c54d3b2c0";
		public const string GuardMetaAttributeGuidString = "15de677c-3067-4c5a-85b2-b85a169d2461";
		public const string ActivityMetaAttributeGuidString = "6923569d-e99c-46b8-9205-b8d3adbf3721";
		public const string NotationMetaAttributeGuidString = "89148bc1-a744-4eb8-8ae4-c8565ceb4739";
		public const string TransitionToMetaRoleGuidString = "fe82c4b9-9145-4608-850e-4ae6398828c2";
		public const string TransitionFromMetaRoleGuidString = "0cd407e6-606d-4042-bf01-36ba9114784a";

		/// <summary>
		/// MetaClassGuid: Transition; MetaRelationshipGuid: Transition
		/// </summary>
		public static readonly global::System.Guid MetaClassGuid = new global::System.Guid("2239361a-2594-431a-b11b-e68a76acc494");

		/// <summary>
		/// MetaClassGuid: Transition; MetaRelationshipGuid: Transition
		/// </summary>
		public static readonly global::System.Guid MetaRelationshipGuid = MetaClassGuid;

		#region Trigger

		/// <summary>
		/// MetaAttributeGuid: Transition.Trigger
		/// </summary>
		public static readonly global::System.Guid TriggerMetaAttributeGuid = new global::System.Guid("c435dcdf-a3d3-49f4-9bf9-373c54d3b2c0");

		/// <summary>
		/// Backing field for Trigger. It starts as string.Empty, which is the value the validation
		/// rule treats as "not triggered".
		/// </summary>
		private string triggerPropertyStorage = string.Empty;

		/// <summary>
		/// StringDomainDataType - C# DomainModel Attribute
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("c435dcdf-a3d3-49f4-9bf9-373c54d3b2c0", "Transition.Trigger")]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionTriggerFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute]
		public string Trigger
		{
			// Reads the field directly, without going through the field handler.
			get
			{
				return triggerPropertyStorage;
			}
			set
			{
				// Writes go through the shared handler instead of the field so that the change
				// runs the handler's SetValue and its change notifications.
				transitionTriggerFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// Filled from Instance while the type is being initialized; every setter and the Instance
		/// getter rely on this one handler.
		/// </summary>
		private static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionTriggerFieldHandler transitionTriggerFieldHandler = global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionTriggerFieldHandler.Instance;

		/// <summary>
		/// FieldHandler - C# DomainModel Class
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed partial class TransitionTriggerFieldHandler : global::Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Transition, string>
		{
			/// <summary>
			/// The private constructor leaves Instance as the only way to obtain this handler.
			/// </summary>
			private TransitionTriggerFieldHandler()
				:
					base()
			{
			}

			/// <summary>
			/// Singleton
			/// </summary>
			public static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionTriggerFieldHandler Instance
			{
				get
				{
					// While this static field's initializer is still running, the field is null,
					// so the first call constructs a handler and that handler is stored. Every
					// later call returns the stored one.
					if (transitionTriggerFieldHandler != null)
					{
						return transitionTriggerFieldHandler;
					}
					else
					{
						return new global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionTriggerFieldHandler();
					}
				}
			}

			#region FieldHandler Abstract Methods

			/// <summary>
			/// Id
			/// </summary>
			public sealed override global::System.Guid Id
			{
				get
				{
					// Ties this handler to the Trigger attribute GUID, the same value named in the
					// Trigger property's MetaObjectAttribute.
					return global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TriggerMetaAttributeGuid;
				}
			}

			/// <summary>
			/// GetValue
			/// </summary>
			protected sealed override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element)
			{
				// Reads the raw field, so the value comes from the same place the Trigger getter
				// uses.
				return element.triggerPropertyStorage;
			}

			/// <summary>
			/// SetValue
			/// </summary>
			protected sealed override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element, string value, global::Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				// oldValue is filled before the comparison, so the caller receives the current
				// value even when nothing changes.
				oldValue = element.triggerPropertyStorage;
				// Uses string value equality. Example: with Trigger "go", setting "go" with
				// allowDuplicates false returns false and raises no notifications, while setting
				// "stop" updates the field and returns true.
				if (allowDuplicates || oldValue != value)
				{
					// The field is assigned between the two notifications, so OnValueChanging runs
					// while the old value is still stored and OnValueChanged runs after the new
					// one is in place.
					OnValueChanging(element, oldValue, value);
					element.triggerPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				// false reports that no change was made.
				return false;
			}
			#endregion
		}

		#endregion

		#region Guard

		/// <summary>
		/// MetaAttributeGuid: Transition.Guard
		/// </summary>
		public static readonly global::System.Guid GuardMetaAttributeGuid = new global::System.Guid("15de677c-3067-4c5a-85b2-b85a169d2461");

		/// <summary>
		/// Backing field for Guard, initially string.Empty.
		/// </summary>
		private string guardPropertyStorage = string.Empty;

		/// <summary>
		/// StringDomainDataType - C# DomainModel Attribute
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("15de677c-3067-4c5a-85b2-b85a169d2461", "Transition.Guard")]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionGuardFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute]
		public string Guard
		{
			get
			{
				return guardPropertyStorage;
			}
			set
			{
				// Like Trigger, this goes through the Guard handler so that notifications fire and
				// an unchanged value is ignored.
				transitionGuardFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// Initialized through Instance, so it holds the single Guard handler.
		/// </summary>
		private static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionGuardFieldHandler transitionGuardFieldHandler = global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionGuardFieldHandler.Instance;

		/// <summary>
		/// FieldHandler - C# DomainModel Class
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed partial class TransitionGuardFieldHandler : global::Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Transition, string>
		{
			private TransitionGuardFieldHandler()
				:
					base()
			{
			}

			/// <summary>
			/// Singleton
			/// </summary>
			public static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionGuardFieldHandler Instance
			{
				get
				{
					// Returns the stored handler once the static field has been set; the
					// construction branch is used only during the field's own initialization.
					if (transitionGuardFieldHandler != null)
					{
						return transitionGuardFieldHandler;
					}
					else
					{
						return new global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionGuardFieldHandler();
					}
				}
			}

			#region FieldHandler Abstract Methods

			/// <summary>
			/// Id
			/// </summary>
			public sealed override global::System.Guid Id
			{
				get
				{
					// Binds this handler to the Guard attribute GUID.
					return global::EvtaTro.StateMachineDesigner.DomainModel.Transition.GuardMetaAttributeGuid;
				}
			}

			/// <summary>
			/// GetValue
			/// </summary>
			protected sealed override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element)
			{
				return element.guardPropertyStorage;
			}

			/// <summary>
			/// SetValue
			/// </summary>
			protected sealed override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element, string value, global::Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.guardPropertyStorage;
				// An equal string is ignored unless allowDuplicates is true. Example: Guard "x"
				// set to "x" returns false.
				if (allowDuplicates || oldValue != value)
				{
					// Same order as for Trigger: notify changing, assign, notify changed.
					OnValueChanging(element, oldValue, value);
					element.guardPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion
		}

		#endregion

		#region Activity

		/// <summary>
		/// MetaAttributeGuid: Transition.Activity
		/// </summary>
		public static readonly global::System.Guid ActivityMetaAttributeGuid = new global::System.Guid("6923569d-e99c-46b8-9205-b8d3adbf3721");

		/// <summary>
		/// Backing field for Activity, initially string.Empty.
		/// </summary>
		private string activityPropertyStorage = string.Empty;

		/// <summary>
		/// StringDomainDataType - C# DomainModel Attribute
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("6923569d-e99c-46b8-9205-b8d3adbf3721", "Transition.Activity")]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionActivityFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute]
		public string Activity
		{
			get
			{
				return activityPropertyStorage;
			}
			set
			{
				// Routes the write through the Activity handler instead of assigning the field
				// directly.
				transitionActivityFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// Single Activity handler, created during static initialization through Instance.
		/// </summary>
		private static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionActivityFieldHandler transitionActivityFieldHandler = global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionActivityFieldHandler.Instance;

		/// <summary>
		/// FieldHandler - C# DomainModel Class
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed partial class TransitionActivityFieldHandler : global::Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Transition, string>
		{
			private TransitionActivityFieldHandler()
				:
					base()
			{
			}

			/// <summary>
			/// Singleton
			/// </summary>
			public static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionActivityFieldHandler Instance
			{
				get
				{
					// Null only while the static initializer is running, so in that case a new
					// handler is built.
					if (transitionActivityFieldHandler != null)
					{
						return transitionActivityFieldHandler;
					}
					else
					{
						return new global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionActivityFieldHandler();
					}
				}
			}

			#region FieldHandler Abstract Methods

			/// <summary>
			/// Id
			/// </summary>
			public sealed override global::System.Guid Id
			{
				get
				{
					// Binds this handler to the Activity attribute GUID.
					return global::EvtaTro.StateMachineDesigner.DomainModel.Transition.ActivityMetaAttributeGuid;
				}
			}

			/// <summary>
			/// GetValue
			/// </summary>
			protected sealed override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element)
			{
				return element.activityPropertyStorage;
			}

			/// <summary>
			/// SetValue
			/// </summary>
			protected sealed override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element, string value, global::Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				// Captures the previous value for the notifications and the caller, whatever the
				// outcome.
				oldValue = element.activityPropertyStorage;
				// An equal value is ignored unless allowDuplicates is true.
				if (allowDuplicates || oldValue != value)
				{
					OnValueChanging(element, oldValue, value);
					element.activityPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					// true tells the caller the stored value changed and both notifications were
					// raised.
					return true;
				}
				return false;
			}
			#endregion
		}

		#endregion

		#region Notation

		/// <summary>
		/// MetaAttributeGuid: Transition.Notation
		/// </summary>
		public static readonly global::System.Guid NotationMetaAttributeGuid = new global::System.Guid("89148bc1-a744-4eb8-8ae4-c8565ceb4739");

		/// <summary>
		/// Backing field for Notation, initially string.Empty. The property is marked read-only
		/// with the Calculated state, but this field can still be changed through the setter below.
		/// </summary>
		private string notationPropertyStorage = string.Empty;

		/// <summary>
		/// StringDomainDataType - C# DomainModel Attribute
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.ReadOnlyAttribute(State=global::Microsoft.VisualStudio.Modeling.ReadOnlyAttributeValue.Calculated)]
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("89148bc1-a744-4eb8-8ae4-c8565ceb4739", "Transition.Notation")]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionNotationFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute]
		public string Notation
		{
			get
			{
				// Returns whatever was last stored through the handler; this getter computes
				// nothing itself.
				return notationPropertyStorage;
			}
			set
			{
				// Even with the read-only attribute, a code write here goes through the Notation
				// handler like the other attributes.
				transitionNotationFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// Single Notation handler, set during static initialization through Instance.
		/// </summary>
		private static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionNotationFieldHandler transitionNotationFieldHandler = global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionNotationFieldHandler.Instance;

		/// <summary>
		/// FieldHandler - C# DomainModel Class
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed partial class TransitionNotationFieldHandler : global::Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Transition, string>
		{
			private TransitionNotationFieldHandler()
				:
					base()
			{
			}

			/// <summary>
			/// Singleton
			/// </summary>
			public static global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionNotationFieldHandler Instance
			{
				get
				{
					// Returns the stored handler once the static field has been initialized;
					// otherwise a new one is built.
					if (transitionNotationFieldHandler != null)
					{
						return transitionNotationFieldHandler;
					}
					else
					{
						return new global::EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionNotationFieldHandler();
					}
				}
			}

			#region FieldHandler Abstract Methods

			/// <summary>
			/// Id
			/// </summary>
			public sealed override global::System.Guid Id
			{
				get
				{
					// Binds this handler to the Notation attribute GUID.
					return global::EvtaTro.StateMachineDesigner.DomainModel.Transition.NotationMetaAttributeGuid;
				}
			}

			/// <summary>
			/// GetValue
			/// </summary>
			protected sealed override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element)
			{
				return element.notationPropertyStorage;
			}

			/// <summary>
			/// SetValue
			/// </summary>
			protected sealed override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Transition element, string value, global::Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.notationPropertyStorage;
				// Example: with Notation empty, setting "a" stores it and returns true, and
				// setting "a" again returns false.
				if (allowDuplicates || oldValue != value)
				{
					// Notifications surround the assignment, as for the other three attributes.
					OnValueChanging(element, oldValue, value);
					element.notationPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion
		}
		#endregion

		#region Roles

		/// <summary>
		/// MetaClassGuid: Transition; MetaRelationshipGuid: Transition; MetaRoleGuid: Transition.TransitionTo
		/// </summary>
		public static readonly global::System.Guid TransitionToMetaRoleGuid = new global::System.Guid("fe82c4b9-9145-4608-850e-4ae6398828c2");

		/// <summary>
		/// C# DomainModel Classes
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("fe82c4b9-9145-4608-850e-4ae6398828c2", "Transition.TransitionTo")]
		[global::Microsoft.VisualStudio.Modeling.MetaRoleAttribute(IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = global::Microsoft.VisualStudio.Modeling.Cardinality.ZeroToMany)]
		public global::EvtaTro.StateMachineDesigner.DomainModel.BaseState TransitionTo
		{
			get
			{
				// Reads the TransitionTo end of this link. The direct cast throws
				// InvalidCastException if that player is not a BaseState, and a null player passes
				// through as null.
				return (global::EvtaTro.StateMachineDesigner.DomainModel.BaseState)GetRolePlayer(TransitionToMetaRoleGuid);
			}
			set
			{
				// Rebinds the target end of this existing link to value instead of creating a new
				// link.
				SetRolePlayer(TransitionToMetaRoleGuid, value);
			}
		}

		/// <summary>
		/// MetaClassGuid: Transition; MetaRelationshipGuid: Transition; MetaRoleGuid: Transition.TransitionFrom
		/// </summary>
		public static readonly global::System.Guid TransitionFromMetaRoleGuid = new global::System.Guid("0cd407e6-606d-4042-bf01-36ba9114784a");

		/// <summary>
		/// C# DomainModel Classes
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("0cd407e6-606d-4042-bf01-36ba9114784a", "Transition.TransitionFrom")]
		[global::Microsoft.VisualStudio.Modeling.MetaRoleAttribute(IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = global::Microsoft.VisualStudio.Modeling.Cardinality.ZeroToMany)]
		public global::EvtaTro.StateMachineDesigner.DomainModel.BaseState TransitionFrom
		{
			get
			{
				// Reads the source end of this link; this is the state the validation rule checks
				// for StartState.
				return (global::EvtaTro.StateMachineDesigner.DomainModel.BaseState)GetRolePlayer(TransitionFromMetaRoleGuid);
			}
			set
			{
				// Rebinds the source end of this link, which can change the result of the
				// StartState check in validation.
				SetRolePlayer(TransitionFromMetaRoleGuid, value);
			}
		}

		#endregion
		#endregion

	}
	#endregion
}
#pragma warning restore 1591
