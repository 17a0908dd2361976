/*
 * Defines a model element for a Visual Studio modeling store that carries an enumeration property
 * and two string properties, and can be linked to a State and to a Statement through two
 * relationships. Property setters pass values to nested field-handler objects. Each handler
 * compares the new value with the old one, raises changing and changed notifications around the
 * write, and stores the value in a private field. Getters read those fields directly. A typed list
 * wrapper forwards every operation to the role-player list it fetches from a counterpart element,
 * and rejects objects that are not StateActivity or a subclass. A factory creator builds instances
 * through the partition-and-bag constructor. GenerateName builds default names from a resource
 * template, the root name and a static counter shared by all instances.
 */
using System;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region StateActivity class

	#region StateActivity
	/// <summary>
	/// Represents class StateActivity.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.MetaObjectAttribute("3711053c-ae9a-403f-a60e-653483899750", "StateActivity")]
	[Serializable]
	[CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.MetaClassAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	public class StateActivity : Microsoft.VisualStudio.Modeling.NamedElement
	{
		#region Constructor

		/// <summary>
		/// StateActivity Constructor
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="bag">PropertyBag for initializing properties during deserialization. Can be null.</param>
		public StateActivity(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// StateActivity static factory
		/// </summary>
		/// <param name="store">Store in which element is to be created</param>
		/// <returns>StateActivity</returns>
		public static StateActivity CreateStateActivity(
			Microsoft.VisualStudio.Modeling.Store store)
		{
			// Delegates to the partition overload with the store's default partition, so both
			// creation paths end in the partition's element factory.
			return StateActivity.CreateStateActivity(store.DefaultPartition);
		}

		/// <summary>
		/// StateActivity static factory
		/// </summary>
		/// <param name="store">Store in which element is to be created</param>
		/// <param name="assignments">AttributeAssignment on element</param>
		/// <returns>StateActivity</returns>
		public static StateActivity CreateAndInitializeStateActivity(
			Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Same routing as the overload above, passing the attribute assignments unchanged to
			// the partition overload.
			return StateActivity.CreateAndInitializeStateActivity(store.DefaultPartition, assignments);
		}
		#endregion
		
		#region More constructors
		/// <summary>
		/// StateActivity Constructor
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="bag">PropertyBag for initializing properties during deserialization. Can be null.</param>
		public StateActivity(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(partition, bag)
		{
		}

		/// <summary>
		/// StateActivity static factory
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <returns>StateActivity</returns>
		public static StateActivity CreateStateActivity(
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The element factory builds the object rather than calling a constructor here. The
			// cast expects the factory to return a StateActivity, which the creator class marked
			// for this type at the end of the file does by calling the partition-and-bag
			// constructor.
			return (StateActivity)partition.ElementFactory.CreateElement(typeof(StateActivity));
		}

		/// <summary>
		/// StateActivity static factory
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="assignments">AttributeAssignment on element</param>
		/// <returns>StateActivity</returns>
		public static StateActivity CreateAndInitializeStateActivity(
			Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Like the overload above, but the factory also receives the assignments for the new
			// element in the same call.
			return (StateActivity)partition.ElementFactory.CreateElement(typeof(StateActivity), assignments);
		}
		#endregion

		#region Domain Properties
		/// <summary>
		/// Static, so one counter serves every StateActivity in the process, whatever its store or
		/// partition. Zero means not yet seeded. GenerateName seeds it from a partition's element
		/// count and post-increments it on every call.
		/// </summary>
		private static int count = 0; //initial value

		/// <summary>
		/// MetaClass Guid String.
		/// </summary>
		public const string MetaClassGuidString = "3711053c-ae9a-403f-a60e-653483899750";
		
		/// <summary>
		/// MetaAttribute Guid String for StateActivity.Type.
		/// </summary>
		public const string TypeMetaAttributeGuidString = "8ac2b4a7-edf7-47fa-b95e-fdf0b6070bb9";
		
		/// <summary>
		/// MetaAttribute Guid String for StateActivity.Activity.
		/// </summary>
		public const string ActivityMetaAttributeGuidString = "c5f7796c-e8ca-4a6a-baed-275bb15351bc";
		
		/// <summary>
		/// MetaAttribute Guid String for StateActivity.Notation.
		/// </summary>
		public const string NotationMetaAttributeGuidString = "5b34ab8a-f150-487e-82eb-a4ff1fa8ea53";
		
		/// <summary>
		/// MetaClass Guid.
		/// </summary>
		public static readonly System.Guid MetaClassGuid = new System.Guid(0x3711053c, 0xae9a, 0x403f, 0xa6, 0xe, 0x65, 0x34, 0x83, 0x89, 0x97, 0x50);		
		
		/// <summary>
		/// MetaAttribute Guid for StateActivity.Type.
		/// </summary>
		public static readonly System.Guid TypeMetaAttributeGuid = new System.Guid(0x8ac2b4a7, 0xedf7, 0x47fa, 0xb9, 0x5e, 0xfd, 0xf0, 0xb6, 0x07, 0x0b, 0xb9);
		
		/// <summary>
		/// Backing field for Type, starting at Unknown to match the DefaultEnumerationValueName on
		/// the property. In this class only StateActivityTypeFieldHandler.SetValue writes it.
		/// </summary>
		private StateActivityType typePropertyStorage = StateActivityType.Unknown;
		[Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(StateActivity.StateActivityTypeFieldHandler))]
		[Microsoft.VisualStudio.Modeling.MetaObjectAttribute("8ac2b4a7-edf7-47fa-b95e-fdf0b6070bb9", "StateActivity.Type")]
		[Microsoft.VisualStudio.Modeling.ReadOnlyAttribute(State = Microsoft.VisualStudio.Modeling.ReadOnlyAttributeValue.OnInstantiate)]
		[Microsoft.VisualStudio.Modeling.EnumerationDomainAttribute(EnumerationType=typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateActivityType), DefaultEnumerationValueName="Unknown")]
		public StateActivityType Type
		{
			get
			{
				return this.typePropertyStorage;
			}
			set
			{
				// Writes go through the shared handler instead of straight to the field, so the
				// handler's SetValue decides whether the field changes and raises the
				// notifications. The getter above reads the field directly and sees the new value
				// once SetValue has stored it.
				stateActivityTypeFieldHandler.SetFieldValue(this, (StateActivityType)value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}
		
		/// <summary>
		/// Initialized by reading Instance. At that moment this static field is still null, so
		/// Instance builds a new handler, which is stored here. Every later Instance call returns
		/// this same object.
		/// </summary>
		private static StateActivityTypeFieldHandler stateActivityTypeFieldHandler = StateActivityTypeFieldHandler.Instance;
		
		/// <summary>
		/// MetaAttribute Guid for StateActivity.Activity.
		/// </summary>
		public static readonly System.Guid ActivityMetaAttributeGuid = new System.Guid(0xc5f7796c, 0xe8ca, 0x4a6a, 0xba, 0xed, 0x27, 0x5b, 0xb1, 0x53, 0x51, 0xbc);
		
		/// <summary>
		/// Backing field for Activity. It starts as the empty string rather than null, and in this
		/// class only StateActivityActivityFieldHandler.SetValue writes it.
		/// </summary>
		private string activityPropertyStorage = string.Empty;
		[Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(StateActivity.StateActivityActivityFieldHandler))]
		[Microsoft.VisualStudio.Modeling.MetaObjectAttribute("c5f7796c-e8ca-4a6a-baed-275bb15351bc", "StateActivity.Activity")]
		[Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		public string Activity
		{
			get
			{
				return this.activityPropertyStorage;
			}
			set
			{
				// Same path as Type: the handler compares the value with activityPropertyStorage
				// and raises the notifications around the write.
				stateActivityActivityFieldHandler.SetFieldValue(this, (string)value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}
		
		/// <summary>
		/// Same pattern as the Type handler: Instance sees null here and creates the single handler
		/// that the Activity setter uses.
		/// </summary>
		private static StateActivityActivityFieldHandler stateActivityActivityFieldHandler = StateActivityActivityFieldHandler.Instance;
		
		/// <summary>
		/// MetaAttribute Guid for StateActivity.Notation.
		/// </summary>
		public static readonly System.Guid NotationMetaAttributeGuid = new System.Guid(0x5b34ab8a, 0xf150, 0x487e, 0x82, 0xeb, 0xa4, 0xff, 0x1f, 0xa8, 0xea, 0x53);
		
		/// <summary>
		/// Backing field for Notation, empty by default. Unlike Activity, the property carries the
		/// OnInstantiate read-only attribute, but in this class the field is still written only
		/// through the handler's SetValue.
		/// </summary>
		private string notationPropertyStorage = string.Empty;
		[Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(StateActivity.StateActivityNotationFieldHandler))]
		[Microsoft.VisualStudio.Modeling.MetaObjectAttribute("5b34ab8a-f150-487e-82eb-a4ff1fa8ea53", "StateActivity.Notation")]
		[Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		[Microsoft.VisualStudio.Modeling.ReadOnlyAttribute(State = Microsoft.VisualStudio.Modeling.ReadOnlyAttributeValue.OnInstantiate)]
		public string Notation
		{
			get
			{
				return this.notationPropertyStorage;
			}
			set
			{
				// Routed through the Notation handler, so an unchanged string causes no write and
				// no notifications when duplicates are not allowed.
				stateActivityNotationFieldHandler.SetFieldValue(this, (string)value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}
		
		/// <summary>
		/// Created through Instance while the field is still null, in the same way as the other two
		/// handler fields.
		/// </summary>
		private static StateActivityNotationFieldHandler stateActivityNotationFieldHandler = StateActivityNotationFieldHandler.Instance;

		#endregion
		#region Bidirectional Roles
		
		/// <summary>
		/// Gets or sets the State linked to this StateActivity via StateHasActivities.
		/// </summary>
		public State State
		{
			get
			{
				// Finds the element at the State end of a StateHasActivities link in which this
				// element plays the Activities role. The as cast gives null when there is no link
				// or the player is not a State.
				return this.GetCounterpartRolePlayer(StateHasActivities.ActivitiesMetaRoleGuid, StateHasActivities.StateMetaRoleGuid, false) as State;
			}
			set
			{
				// Becomes true only when a live link already points at the same State object; in
				// that case nothing is removed or created.
				bool alreadySet = false;
				// Links in which this element plays the Activities role. The State end of each is
				// read with the meta role resolved below.
				System.Collections.IList links = this.GetElementLinks(StateHasActivities.ActivitiesMetaRoleGuid);
				if (links.Count > 0)
				{
					// Checked only in debug builds. A release build goes on with however many
					// links exist and handles only the first live one.
					System.Diagnostics.Debug.Assert(1 == links.Count); //multiplicity should be enforced on this side of the relationship
					// Resolved once, outside the loop, because every link uses the same State
					// role.
					Microsoft.VisualStudio.Modeling.MetaRoleInfo otherMetaRoleInfo = this.Partition.MetaDataDirectory.FindMetaRole(StateHasActivities.StateMetaRoleGuid);
					foreach (Microsoft.VisualStudio.Modeling.ElementLink eachLink in links)
					{
						// Links already marked removed are skipped, so they neither count as the
						// current State nor get removed again.
						if (false == eachLink.IsRemoved)
						{
							State otherEnd = eachLink.GetRolePlayer(otherMetaRoleInfo) as State;
							// Compares identity, not equality: a different State object with the
							// same content still counts as a change, so its link is dropped and a
							// new one is made.
							if ((null != otherEnd) && object.ReferenceEquals(otherEnd, value))
							{
								alreadySet = true;
							}
							else
							{
								// Any other State, or a link whose other end is not a State, is
								// unlinked before the new link is built. Example: moving this
								// activity from state A to state B removes the A link here and
								// creates a B link below. Assigning null removes the A link and
								// creates nothing.
								eachLink.Remove();
							}
							// Only the first live link is examined; any further links stay as they
							// are.
							break; //multiplicity should be enforced on this end of the relationship
						}
					}
				}
				
				// A link is created only when the value is not null and is not already the current
				// State, so assigning the same State again changes nothing.
				if(false == alreadySet && null != value)
				{
					// Each role GUID is paired with its player: the State role takes value and the
					// Activities role takes this element.
					Microsoft.VisualStudio.Modeling.RoleAssignment[] roles = new Microsoft.VisualStudio.Modeling.RoleAssignment[2];
					roles[0] = new Microsoft.VisualStudio.Modeling.RoleAssignment(StateHasActivities.StateMetaRoleGuid, value);
					roles[1] = new Microsoft.VisualStudio.Modeling.RoleAssignment(StateHasActivities.ActivitiesMetaRoleGuid, this);
					this.Partition.ElementFactory.CreateElementLink(typeof(StateHasActivities), roles);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Statement linked to this StateActivity via StatementHasStateActivities.
		/// </summary>
		public Statement Statement
		{
			get
			{
				// Same lookup as State, but across StatementHasStateActivities, with this element
				// in the StateActivities role and a cast to Statement.
				return this.GetCounterpartRolePlayer(StatementHasStateActivities.StateActivitiesMetaRoleGuid, StatementHasStateActivities.StatementMetaRoleGuid, false) as Statement;
			}
			set
			{
				bool alreadySet = false;
				// Mirrors the State setter: it fetches the links in which this element plays
				// StateActivities and resolves the Statement role once below.
				System.Collections.IList links = this.GetElementLinks(StatementHasStateActivities.StateActivitiesMetaRoleGuid);
				if (links.Count > 0)
				{
					System.Diagnostics.Debug.Assert(1 == links.Count); //multiplicity should be enforced on this side of the relationship
					Microsoft.VisualStudio.Modeling.MetaRoleInfo otherMetaRoleInfo = this.Partition.MetaDataDirectory.FindMetaRole(StatementHasStateActivities.StatementMetaRoleGuid);
					foreach (Microsoft.VisualStudio.Modeling.ElementLink eachLink in links)
					{
						if (false == eachLink.IsRemoved)
						{
							Statement otherEnd = eachLink.GetRolePlayer(otherMetaRoleInfo) as Statement;
							// Reference identity decides. The same Statement object keeps its
							// link, and any other player loses it on the next line.
							if ((null != otherEnd) && object.ReferenceEquals(otherEnd, value))
							{
								alreadySet = true;
							}
							else
							{
								// Example: switching from statement S1 to S2 removes the S1 link
								// here and creates an S2 link below. Assigning null only removes
								// it.
								eachLink.Remove();
							}
							break; //multiplicity should be enforced on this end of the relationship
						}
					}
				}
				
				// Nothing is created for null or for the Statement that is already linked.
				if(false == alreadySet && null != value)
				{
					Microsoft.VisualStudio.Modeling.RoleAssignment[] roles = new Microsoft.VisualStudio.Modeling.RoleAssignment[2];
					roles[0] = new Microsoft.VisualStudio.Modeling.RoleAssignment(StatementHasStateActivities.StatementMetaRoleGuid, value);
					roles[1] = new Microsoft.VisualStudio.Modeling.RoleAssignment(StatementHasStateActivities.StateActivitiesMetaRoleGuid, this);
					this.Partition.ElementFactory.CreateElementLink(typeof(StatementHasStateActivities), roles);
				}
			}
		}
		#endregion
		
		#region Meta/Friendly name 
		/// <summary>
		/// Allows you to modify an element's meta/friendly name(s) before defaults are generated from RootName.
		/// </summary>
		/// <param name="rootName"> Supplies the base name for the next name generation.</param>
		public override string GenerateName(string rootName)
		{
			// Seeded only while the static counter is zero. It is then set to the number of
			// StateActivity elements in this partition's directory, so with 3 listed the first
			// name ends in 3 and the counter moves to 4. With none listed, the first name uses 0
			// and the counter becomes 1. Once nonzero it is never reseeded, even for another
			// partition.
			if (count == 0)
				count = this.Partition.ElementDirectory.GetElements(StateActivity.MetaClassGuid).Count;
				
			// First source: a type named after this class's namespace plus .DomainModel_Resource
			// in the same assembly. Passing false to GetType returns null instead of throwing when
			// that type is absent.
			string resourceClassName = this.GetType().Namespace+ ".DomainModel_Resource";	//ghost resource file of partial Model file
			Type resourceType = System.Reflection.Assembly.GetAssembly(this.GetType()).GetType(resourceClassName, false);
			string name = "";
			if (resourceType != null)
			{
				// Searches public, non-public, instance and static properties. The value is then
				// read with a null target, as a static property.
				System.Reflection.PropertyInfo nameProperty = resourceType.GetProperty("NewObjectName",
								   System.Reflection.BindingFlags.Public |
								   System.Reflection.BindingFlags.NonPublic |
								   System.Reflection.BindingFlags.Instance |
								   System.Reflection.BindingFlags.Static);
				// A missing property, or a value that is not a string, leaves name null or empty,
				// so the next source is tried.
				if (nameProperty != null)
					name =  nameProperty.GetValue(null, new object[] { }) as string ;
			}

			if(string.IsNullOrEmpty(name))	//not found, use the regular Resource name
			{
				// Second source: a NewConceptName property on the namespace's Properties.Resources
				// type, looked up the same way.
				string	propertiesClassName = this.GetType().Namespace+ ".Properties.Resources";	//regular Resource file
				Type propertiesType = System.Reflection.Assembly.GetAssembly(this.GetType()).GetType(propertiesClassName, false);
				if (propertiesType != null)
				{
					System.Reflection.PropertyInfo nameProperty = propertiesType.GetProperty("NewConceptName",
									   System.Reflection.BindingFlags.Public |
									   System.Reflection.BindingFlags.NonPublic |
									   System.Reflection.BindingFlags.Instance |
									   System.Reflection.BindingFlags.Static);
					if (nameProperty != null)
						name =  nameProperty.GetValue(null, new object[] { }) as string ;
				}
			}
			
			// Last resort when neither resource gives a non-empty string.
			if(string.IsNullOrEmpty(name))	//still not found use the template
			{
				// Placeholder 0 receives rootName and placeholder 1 the counter, so with root
				// StateActivity and counter 5 this gives StateActivity 5.
				name = "{0} {1}";	//need some name
			}
			
			// count++ passes the current value and then advances the shared counter, so successive
			// calls get consecutive numbers. A resource template with a placeholder above {1}
			// makes string.Format throw a FormatException.
			return string.Format(
				System.Globalization.CultureInfo.CurrentCulture, 
				name, rootName, count++);
		}		
		
		/// <summary>
		/// Default RootName for StateActivity.
		/// </summary>
		public override string RootName
		{
			get
			{
				// Fixed base name that this type supplies as its default root for generated names.
				return "StateActivity";
			}
		}

		#endregion

		#region StateActivity FieldHandlers
		/// <summary>
		/// Handler for the Type property. The private constructor leaves Instance as the only way
		/// to get one, and the element class keeps a single shared instance.
		/// </summary>
		[CLSCompliant(false)]
		public sealed class StateActivityTypeFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<StateActivity, StateActivityType>
		{
			#region Constructors/Factories
			private StateActivityTypeFieldHandler()
			{
			}
			
			/// <summary>
			/// Gets an instance of the field handler.
			/// </summary>
			public static StateActivityTypeFieldHandler Instance
			{
				get
				{
					// Returns the shared static field once it is set. During StateActivity's
					// static initialization that field is still null, so a fresh handler is built,
					// and the field initializer stores it.
					return StateActivity.stateActivityTypeFieldHandler ?? new StateActivityTypeFieldHandler();
				}
			}
			#endregion
			
			#region Type-specific
			/// <summary>
			/// MetaAttribute Guid for StateActivity.Type.
			/// </summary>
			public sealed override System.Guid Id
			{
				get
				{
					// Binds this handler to the same GUID that the Type property's
					// MetaObjectAttribute names.
					return StateActivity.TypeMetaAttributeGuid;
				}
			}
			#endregion
			
			#region Value/Default Methods
			protected sealed override StateActivityType GetValue(StateActivity element)
			{
				// Reads the private field directly, bypassing the property, which would give the
				// same value.
				return element.typePropertyStorage;
			}
			
			protected sealed override bool SetValue(StateActivity element, StateActivityType value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref StateActivityType oldValue)
			{
				// oldValue is filled before the comparison, so the caller gets the previous value
				// whether or not a change happens.
				oldValue = element.typePropertyStorage;
				// When the value is unchanged and duplicates are not allowed, it returns false
				// with no write and no notifications. With allowDuplicates true, the same value is
				// written again and both notifications fire.
				if(allowDuplicates == false && oldValue == value)
					return false;
				// Order matters: the changing call runs while the field still holds oldValue, and
				// the changed call runs after the write, so observers of each see the matching
				// state.
				this.OnValueChanging(element, oldValue, value);
				element.typePropertyStorage = value;
				this.OnValueChanged(element, oldValue, value);
				return true;
			}
			#endregion
		}
		
		/// <summary>
		/// Handler for Activity, built the same way as the Type handler but typed on string.
		/// </summary>
		[CLSCompliant(false)]
		public sealed class StateActivityActivityFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<StateActivity, string>
		{
			#region Constructors/Factories
			private StateActivityActivityFieldHandler()
			{
			}
			
			/// <summary>
			/// Gets an instance of the field handler.
			/// </summary>
			public static StateActivityActivityFieldHandler Instance
			{
				get
				{
					// Same null-coalescing pattern: a new handler only before the shared static
					// field has been assigned.
					return StateActivity.stateActivityActivityFieldHandler ?? new StateActivityActivityFieldHandler();
				}
			}
			#endregion
			
			#region Type-specific
			/// <summary>
			/// MetaAttribute Guid for StateActivity.Activity.
			/// </summary>
			public sealed override System.Guid Id
			{
				get
				{
					return StateActivity.ActivityMetaAttributeGuid;
				}
			}
			#endregion
			
			#region Value/Default Methods
			protected sealed override string GetValue(StateActivity element)
			{
				return element.activityPropertyStorage;
			}
			
			protected sealed override bool SetValue(StateActivity element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.activityPropertyStorage;
				// The string == operator compares content, so setting an equal but distinct string
				// counts as no change. Going from empty to null counts as a change.
				if(allowDuplicates == false && oldValue == value)
					return false;
				this.OnValueChanging(element, oldValue, value);
				element.activityPropertyStorage = value;
				this.OnValueChanged(element, oldValue, value);
				return true;
			}
			#endregion
		}
		
		/// <summary>
		/// Handler for Notation, identical in shape to the Activity handler apart from the field
		/// and GUID it uses.
		/// </summary>
		[CLSCompliant(false)]
		public sealed class StateActivityNotationFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<StateActivity, string>
		{
			#region Constructors/Factories
			private StateActivityNotationFieldHandler()
			{
			}
			
			/// <summary>
			/// Gets an instance of the field handler.
			/// </summary>
			public static StateActivityNotationFieldHandler Instance
			{
				get
				{
					return StateActivity.stateActivityNotationFieldHandler ?? new StateActivityNotationFieldHandler();
				}
			}
			#endregion
			
			#region Type-specific
			/// <summary>
			/// MetaAttribute Guid for StateActivity.Notation.
			/// </summary>
			public sealed override System.Guid Id
			{
				get
				{
					// Ties this handler to the Notation meta attribute GUID declared on the
					// property above.
					return StateActivity.NotationMetaAttributeGuid;
				}
			}
			#endregion
			
			#region Value/Default Methods
			protected sealed override string GetValue(StateActivity element)
			{
				return element.notationPropertyStorage;
			}
			
			protected sealed override bool SetValue(StateActivity element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.notationPropertyStorage;
				// Content comparison as in the Activity handler. For example, replacing "x" with
				// another "x" returns false without notifications.
				if(allowDuplicates == false && oldValue == value)
					return false;
				this.OnValueChanging(element, oldValue, value);
				element.notationPropertyStorage = value;
				this.OnValueChanged(element, oldValue, value);
				return true;
			}
			#endregion
		}
		
		#endregion
	}
	#endregion

	#region StateActivityMoveableCollection
	/// <summary>
	/// MoveableCollection of StateActivity role players.
	/// </summary>
	[CLSCompliant(true)]
	public sealed class StateActivityMoveableCollection : Microsoft.VisualStudio.Modeling.IMoveableCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		#region Members
		
		/// <summary>
		/// The element whose role players this list exposes. Every operation reaches the data
		/// through it, and no items are cached here.
		/// </summary>
		private Microsoft.VisualStudio.Modeling.ModelElement counterpartMember;
		private Microsoft.VisualStudio.Modeling.MetaRoleInfo sourceRoleMember;
		private Microsoft.VisualStudio.Modeling.MetaRoleInfo targetRoleMember;
		
		#endregion
		
		#region DomainRoleInfo properties
		
		/// <summary>
		/// IMoveableCollection::Counterpart implementation.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.ModelElement Counterpart
		{
			get
			{
				return this.counterpartMember;
			}
		}
		
		/// <summary>
		/// IMoveableCollection::SourceRole implementation.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.MetaRoleInfo SourceRole
		{
			get
			{
				return this.sourceRoleMember;
			}
		}
		
		/// <summary>
		/// IMoveableCollection::TargetRole implementation.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.MetaRoleInfo TargetRole
		{
			get
			{
				return this.targetRoleMember;
			}
		}
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// StateActivityMoveableCollection Constructor
		/// </summary>
		/// <param name="counterpart">Counter part element</param>
		/// <param name="sourceMetaRoleGuid">MetaRole on this element</param>
		/// <param name="targetMetaRoleGuid">MetaRole on other end</param>
		public StateActivityMoveableCollection(Microsoft.VisualStudio.Modeling.ModelElement counterpart, Guid sourceMetaRoleGuid, Guid targetMetaRoleGuid)
		{
			this.counterpartMember = counterpart;
			// Role GUIDs are resolved to MetaRoleInfo once, through the counterpart's partition. A
			// null counterpart throws NullReferenceException here.
			this.sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(sourceMetaRoleGuid);
			this.targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(targetMetaRoleGuid);
		}
		#endregion
		
		#region ICollection
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Every member fetches the role-player list from the counterpart again, so results
			// reflect the links as they stand at the moment of the call.
			return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).GetEnumerator();
		}
		
		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).CopyTo(array, index);
		}
		
		int System.Collections.ICollection.Count
		{
			get
			{
				// Count also reads the current list on each call, so two reads can differ if links
				// change between them.
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Count;
			}
		}
		
		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsSynchronized;
			}
		}
		
		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).SyncRoot;
			}
		}
		#endregion
		
		#region IList
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsFixedSize;
			}
		}
		
		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsReadOnly;
			}
		}
		
		object System.Collections.IList.this[int index]
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index];
			}
			set
			{
				// Accepts null, StateActivity or any subclass. Any other object throws
				// InvalidCastException before the underlying list is touched.
				if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
				{
					throw new InvalidCastException();
				}
				((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index] = value;
			}
		}
		
		int System.Collections.IList.Add(object value)
		{
			// Same type check as the indexer, applied before the element is appended to the
			// counterpart's role-player list.
			if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Add(value);
		}
		
		/// <summary>
		/// Clear and RemoveAt need no type check because they take no element.
		/// </summary>
		void System.Collections.IList.Clear()
		{
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Clear();
		}
		
		bool System.Collections.IList.Contains(object value)
		{
			// Because of this check, Contains and IndexOf throw for a foreign type instead of
			// returning false or -1.
			if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Contains(value);
		}
		
		int System.Collections.IList.IndexOf(object value)
		{
			if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IndexOf(value);
		}
		
		void System.Collections.IList.Insert(int index, object value)
		{
			// The check runs before Insert, so a wrong type leaves the list unchanged.
			if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Insert(index, value);
		}
		
		void System.Collections.IList.Remove(object value)
		{
			if (false == (value == null || value.GetType() == typeof(StateActivity) || value.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Remove(value);
		}
		
		void System.Collections.IList.RemoveAt(int index)
		{
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).RemoveAt(index);
		}
		#endregion
		
		#region IMoveableCollection
		void Microsoft.VisualStudio.Modeling.IMoveableCollection.Move(Microsoft.VisualStudio.Modeling.ModelElement rolePlayer, int newPosition)
		{
			// Moves by element, with the same type check. Move by positions below needs none
			// because it takes only indexes.
			if (false == (rolePlayer == null || rolePlayer.GetType() == typeof(StateActivity) || rolePlayer.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(rolePlayer, newPosition);
		}
		
		void Microsoft.VisualStudio.Modeling.IMoveableCollection.Move(int oldPosition, int newPosition)
		{
			this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(oldPosition, newPosition);
		}
		
		void Microsoft.VisualStudio.Modeling.IMoveableCollection.ReplaceAt(int position, Microsoft.VisualStudio.Modeling.ModelElement rolePlayer)
		{
			// ReplaceAt is checked like Insert, so a wrong type throws before the slot at position
			// is touched.
			if (false == (rolePlayer == null || rolePlayer.GetType() == typeof(StateActivity) || rolePlayer.GetType().IsSubclassOf(typeof(StateActivity))))
			{
				throw new InvalidCastException();
			}
			this.Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).ReplaceAt(position, rolePlayer);
		}
		#endregion
		
		#region Public access
		/// <summary>
		/// StateActivity::CopyTo implementation.
		/// </summary>
		public void CopyTo(StateActivity[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo(array, index);
		}
		
		/// <summary>
		/// StateActivity::Count implementation.
		/// </summary>
		public int Count
		{
			get
			{
				// Typed members route through the explicit interface implementations, so the type
				// checks and the fresh list lookup apply to them as well.
				return ((System.Collections.ICollection)this).Count;
			}
		}
		
		/// <summary>
		/// StateActivity::IsReadOnly implementation.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this).IsReadOnly;
			}
		}
		
		/// <summary>
		/// StateActivity::Item(int) implementation.
		/// </summary>
		public StateActivity this[int index]
		{
			get
			{
				// The cast throws only if the underlying list holds something other than a
				// StateActivity. A null entry comes back as null.
				return (StateActivity)((System.Collections.IList)this)[index];
			}
			set
			{
				((System.Collections.IList)this)[index] = value;
			}
		}
		
		/// <summary>
		/// StateActivity::Add implementation.
		/// </summary>
		public int Add(StateActivity value)
		{
			// A StateActivity argument always passes the type check, so only the underlying list's
			// own Add rules apply.
			return ((System.Collections.IList)this).Add(value);
		}
		
		/// <summary>
		/// StateActivity::Clear implementation.
		/// </summary>
		public void Clear()
		{
			((System.Collections.IList)this).Clear();
		}
		
		/// <summary>
		/// StateActivity::Contains implementation.
		/// </summary>
		public bool Contains(StateActivity value)
		{
			return ((System.Collections.IList)this).Contains(value);
		}
		
		/// <summary>
		/// StateActivity::IndexOf implementation.
		/// </summary>
		public int IndexOf(StateActivity value)
		{
			return ((System.Collections.IList)this).IndexOf(value);
		}
		
		/// <summary>
		/// StateActivity::Insert implementation.
		/// </summary>
		public void Insert(int index, StateActivity value)
		{
			((System.Collections.IList)this).Insert(index, value);
		}
		
		/// <summary>
		/// StateActivity::Remove implementation.
		/// </summary>
		public void Remove(StateActivity value)
		{
			((System.Collections.IList)this).Remove(value);
		}
		
		/// <summary>
		/// StateActivity::RemoveAt implementation.
		/// </summary>
		public void RemoveAt(int index)
		{
			((System.Collections.IList)this).RemoveAt(index);
		}
		
		/// <summary>
		/// StateActivity::Move(StateActivity, int) implementation.
		/// </summary>
		public void Move(StateActivity rolePlayer, int newPosition)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).Move(rolePlayer, newPosition);
		}
		
		/// <summary>
		/// StateActivity::Move(int, int) implementation.
		/// </summary>
		public void Move(int oldPosition, int newPosition)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).Move(oldPosition, newPosition);
		}
		
		/// <summary>
		/// StateActivity::ReplaceAt implementation.
		/// </summary>
		public void ReplaceAt(int position, StateActivity rolePlayer)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).ReplaceAt(position, rolePlayer);
		}
		#endregion
	}
	#endregion

	#region ElementFactoryCreator for StateActivity
	/// <summary>
	/// Creator marked by attribute for StateActivity. Its Create builds elements through the
	/// partition-and-bag constructor.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.ElementFactoryCreatorForAttribute(typeof(StateActivity))]
	public sealed class StateActivityElementFactoryCreator : Microsoft.VisualStudio.Modeling.ElementFactoryCreator
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public StateActivityElementFactoryCreator()
		{ }
		#endregion
		#region Methods
		/// <summary>
		/// Method to create a new ElementFactory.
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="bag">PropertyBag for initializing properties during deserialization. Can be null.</param>
		/// <returns>The created element.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement Create(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
		{
			// Passes partition and bag straight to the constructor, which forwards both to
			// NamedElement. The bag may be null, as the constructor's documentation allows.
			return new StateActivity(partition, bag);
		}
		/// <summary>
		/// Gets an instance of the factory class.
		/// </summary>
		public static StateActivityElementFactoryCreator Instance
		{
			get
			{
				// Unlike the field handlers, this returns a new creator on every access instead of
				// a shared one.
				return new StateActivityElementFactoryCreator();
			}
		}
		#endregion
	}
	#endregion

	#endregion
}
