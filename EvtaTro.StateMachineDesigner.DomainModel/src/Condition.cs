namespace EvtaTro.StateMachineDesigner.DomainModel
{
    using System;
    using System.CodeDom;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Domain class for a guard condition; its Notation text is held in a plain field and read and
    /// written through a custom field handler so that changes raise the modeling framework's change
    /// notifications.
    /// </summary>
    [Serializable]
	[CLSCompliant(true)]
	[MetaClassAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute("0a8fdb0f-e47d-4cf1-9e76-a11083705654", "Condition")]
	public class Condition : NamedElement
	{
		#region Constructors, Domain Class Id and Factory methods
		
		/// <summary>
		/// This string must stay equal to the id in the MetaObjectAttribute above, since
		/// MetaClassGuid is parsed from it and used to look up all Condition instances in
		/// GenerateName.
		/// </summary>
		public const string MetaClassGuidString = "0a8fdb0f-e47d-4cf1-9e76-a11083705654";
		public static readonly Guid MetaClassGuid = new Guid(global::EvtaTro.StateMachineDesigner.DomainModel.Condition.MetaClassGuidString);

		/// <summary>
		/// Initializes a new instance of Condition.
		/// </summary>
		/// <param name="store">Store in which the new instance will be created.</param>
		/// <param name="bag">ModelDataBag for new instance.</param>
		public Condition(Store store, ModelDataBag bag)
			: 
			base(store.DefaultPartition, bag)
		{
		}
		
		/// <summary>
		/// Creates a new Condition in specified store.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		public static Condition CreateCondition(Store store)
		{
			return CreateCondition(store.DefaultPartition);
		}
		
		/// <summary>
		/// Creates a new Condition using specified assignments.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="assignments">AttributeAssignments to be used in element initialization.</param>
		public static Condition CreateAndInitializeCondition(Store store, params AttributeAssignment[] assignments)
		{
			return CreateAndInitializeCondition(store.DefaultPartition, assignments);
		}
		/// <summary>
		/// Initializes a new instance of Condition.
		/// </summary>
		/// <param name="partition">Partition in which the new instance will be created.</param>
		/// <param name="bag">ModelDataBag for new instance.</param>
		public Condition(Partition partition, ModelDataBag bag)
			: 
			base(partition, bag)
		{
		}
		
		/// <summary>
		/// Creates a new Condition in specified partition using the default constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		public static Condition CreateCondition(Partition partition)
		{
			// Creation goes through the partition's element factory rather than the constructor,
			// so the registered factory creator is used and the element is added to the store.
			return (Condition)partition.ElementFactory.CreateElement(typeof(Condition));
		}
		
		/// <summary>
		/// Creates a new Condition using specified assignments.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="assignments">AttributeAssignments to be used in element initialization.</param>
		public static Condition CreateAndInitializeCondition(Partition partition, params AttributeAssignment[] assignments)
		{
			return (Condition)partition.ElementFactory.CreateElement(typeof(Condition), assignments);
		}
		/// <summary>
		/// MetaAttribute guids for Condition.
		/// </summary>
		public const string NotationMetaAttributeGuidString = "7e6eb15f-9f8a-4452-841c-8f95417d2d05";
		public static readonly Guid NotationMetaAttributeGuid = new Guid("7e6eb15f-9f8a-4452-841c-8f95417d2d05");
		#endregion
		#region Per instance fields.
		/// <summary>
		/// Static, so the counter is shared by every Condition in every store of the process; zero
		/// doubles as the "not yet seeded" marker.
		/// </summary>
		private static int count = 0;
		private string notationPropertyStorage = global::System.String.Empty;
		#endregion
		#region Properties
		#region RootName
		
		/// <summary>
		/// RootName of Condition.
		/// </summary>
		public override string RootName
		{
			get
			{
				return "Condition";
			}
		}
		
		#endregion
		
		#endregion
		#region Behavior of ModelElement

		/// <summary>
		/// Generate a name for new element using provided root name.
		/// </summary>
		/// 
		/// <param name="rootName">RootName of the element.</param>
		/// <returns>Generated name.</returns>
		public override string GenerateName(string rootName)
		{
			// The counter is seeded only while it is zero, from the number of Conditions already
			// in this partition. Example: with 3 existing Conditions the next names get 3, 4, 5
			// and so on. Once nonzero it is never reseeded, so names keep counting even after
			// elements are deleted or another store is opened.
			if (count == 0)
			count = Partition.ElementDirectory.GetElements(MetaClassGuid).Count;
			string resourceTypeName = GetType().Namespace + ".DomainModel_Resource";
			// Passing false makes a missing resource type return null rather than throw, so the
			// lookup falls through to the next source.
			Type resourcesType = System.Reflection.Assembly.GetAssembly(GetType()).GetType(resourceTypeName, false);
			string nameFormat = "";
			if (resourcesType != null)
			{
				// All four binding flags are given so that the property is found whether the
				// resource class exposes it as public or internal, static or instance.
				System.Reflection.PropertyInfo nameProperty = resourcesType.GetProperty("NewObjectName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (nameProperty != null)
					nameFormat = nameProperty.GetValue(null, null) as string;
			}
			// Second source of the name format, used only when the first is absent, null or empty.
			if(string.IsNullOrEmpty(nameFormat))
			{
				string resourceProperties = GetType().Namespace + ".Properties.Resources";
				Type propertiesResourcesType = System.Reflection.Assembly.GetAssembly(GetType()).GetType(resourceProperties, false);
				if (propertiesResourcesType != null)
				{
					System.Reflection.PropertyInfo nameProperty = propertiesResourcesType.GetProperty("NewConceptName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
					if (nameProperty != null)
						nameFormat = nameProperty.GetValue(null, null) as string;
				}
			}
			if (string.IsNullOrEmpty(nameFormat))
			{
				// Final default: the root name, a space and the counter, for example "Condition
				// 3".
				nameFormat = "{0} {1}";
			}
			
			// The counter is post-incremented, so the shown number is the value before this call
			// and the next call gets one more. The format gets the root name as {0} and the
			// counter as {1}.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, nameFormat, rootName, count++);
		}
		#endregion
		#region CustomStorage handlers
		#region Notation CustomStorage handlers
		/// <summary>
		/// Handler that connects the Notation meta-attribute to the notationPropertyStorage field.
		/// </summary>
		[CLSCompliant(false)]
		public sealed class ConditionNotationFieldHandler : TypedModelElementInlineFieldHandler<Condition, String>
		{
		
			private ConditionNotationFieldHandler()
				: base()
			{
			}
		
			public static ConditionNotationFieldHandler Instance
			{
				get
				{
					// The static field is still null while it is being initialised from this
					// getter, so the first call creates the instance and later calls return the
					// cached one.
					if (conditionNotationFieldHandler != null)
						return conditionNotationFieldHandler;
					return new ConditionNotationFieldHandler();
				}
			}
		
			public sealed override Guid Id
			{
				get
				{
					// Must match the meta-attribute id on Notation so the framework links this
					// handler to that property.
					return NotationMetaAttributeGuid;
				}
			}
		
			#region TypedModelElementInlineFieldHandler Members
		
			protected sealed override String GetValue(Condition element)
			{
				return element.notationPropertyStorage;
			}
		
			protected sealed override bool SetValue(Condition element, String value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.notationPropertyStorage;
				// Assigning the same value is a no-op that returns false and raises no events,
				// unless allowDuplicates forces the write.
				if (allowDuplicates || oldValue != value)
				{
					// Changing is raised before the field is written and Changed after it, so that
					// listeners see the old and new values in that order.
					OnValueChanging(element, oldValue, value);
					element.notationPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion
		}
		
		/// <summary>
		/// The field handler type named here must be the one that stores the value, because the
		/// setter writes only through conditionNotationFieldHandler.
		/// </summary>
		[MetaAttributeAttribute(FieldHandlerType = typeof(Condition.ConditionNotationFieldHandler))]
		[MetaObjectAttribute("7e6eb15f-9f8a-4452-841c-8f95417d2d05", "Condition.Notation")]
		[StringDomainAttribute]
		public string Notation
		{
			get
			{
				return notationPropertyStorage;
			}
			set
			{
				// allowDuplicates is false, so assigning the current text changes nothing.
				conditionNotationFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}
		/// <summary>
		/// Initialised through Instance; see the null check there for how the single instance comes
		/// to exist.
		/// </summary>
		private static ConditionNotationFieldHandler conditionNotationFieldHandler = ConditionNotationFieldHandler.Instance;
		#endregion
		#endregion
		#region Role/Reference Properties
		#region CodeGeneration
		public CodeGeneration CodeGeneration
		{
			get
			{
				// Returns the one CodeGeneration linked through CodeGenerationHasConditions, or
				// null when there is none.
				return GetCounterpartRolePlayer(CodeGenerationHasConditions.ConditionsMetaRoleGuid, CodeGenerationHasConditions.CodeGenerationMetaRoleGuid, false) as CodeGeneration;
			}
			set
			{
				// The setter keeps at most one CodeGenerationHasConditions link: an existing link
				// to the same object is kept, any other link is removed, and a new link is made
				// only when a non-null value is not already linked.
				bool foundLink = false;
				IList links = GetElementLinks(CodeGenerationHasConditions.ConditionsMetaRoleGuid);
				if (links.Count > 0)
				{
					// Only one owner link is expected; this is checked only in debug builds.
					Debug.Assert(1 == links.Count);
					MetaRoleInfo targetRoleInfo = Partition.MetaDataDirectory.FindMetaRole(CodeGenerationHasConditions.CodeGenerationMetaRoleGuid);
					foreach (ElementLink elementLink in links)
					{
						if (!elementLink.IsRemoved)
						{
							CodeGeneration rolePlayer = elementLink.GetRolePlayer(targetRoleInfo) as CodeGeneration;
							if (rolePlayer != null && ReferenceEquals(rolePlayer, value))
							{
								foundLink = true;
							}
							else
							{
								// Removes a link to a different owner, or any link when value is
								// null, which clears the owner.
								elementLink.Remove();
							}
							// Only the first link that is not already removed is looked at.
							break;
						}
					}
				}
				if (!foundLink && (null != value))
				{
					RoleAssignment[] roleAssignments = new RoleAssignment[2];
					roleAssignments[0] = new RoleAssignment(CodeGenerationHasConditions.CodeGenerationMetaRoleGuid, value);
					roleAssignments[1] = new RoleAssignment(CodeGenerationHasConditions.ConditionsMetaRoleGuid, this);
					Partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasConditions), roleAssignments);
				}
			}
		}
		#endregion // CodeGeneration
				#region Transitions
		public TransitionMoveableCollection Transitions
		{
			get
			{
				// A new view over the ConditionHasTransitions links is built on each access; it
				// holds no elements of its own.
				return new TransitionMoveableCollection(this, ConditionHasTransitions.ConditionMetaRoleGuid, ConditionHasTransitions.TransitionsMetaRoleGuid);
			}
		}
		#endregion // Transitions
		#endregion // Role/Reference Properties
	}
	#region Condition MoveableCollection definition
	/// <summary>
	/// Collection class which represents target elements of Ordered Role.
	/// </summary>
	[CLSCompliant(true)]
	public sealed class ConditionMoveableCollection : IMoveableCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		#region Member Variables
		private ModelElement counterpartMember;
		private MetaRoleInfo sourceRoleMember;
		private MetaRoleInfo targetRoleMember;
		#endregion
		/// <summary>
		/// ModelElement on which the elements of this Collection were placed.
		/// </summary>
		public ModelElement Counterpart
		{
			get { return counterpartMember; }
		}
		/// <summary>
		/// MetaRoleInfo of the source role which connects the Collection to the counterpart
		/// </summary>
		public MetaRoleInfo SourceRole
		{
			get { return sourceRoleMember; }
		}
		/// <summary>
		/// MetaRoleInfo of the target role which connects the Collection to the counterpart
		/// </summary>
		public MetaRoleInfo TargetRole
		{
			get { return targetRoleMember; }
		}
		#region Constructor
		/// <summary>
		/// Initializes a new instance of ConditionMoveableCollection.
		/// </summary>
		public ConditionMoveableCollection(ModelElement counterpart, Guid sourceMetaRoleGuid, Guid targetMetaRoleGuid)
			: 
			base()
		{
			this.counterpartMember = counterpart;
			// The role infos are resolved once, from the counterpart's partition, and reused by
			// every call.
			this.sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(sourceMetaRoleGuid);
			this.targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(targetMetaRoleGuid);
		}
		#endregion // Constructor
		#region IEnumerable Implementation
		/// <summary>
		/// Returns an enumerator over the elements of the Collection.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).GetEnumerator();
		}
		#endregion
		#region ICollection Implementation
		/// <summary>
		/// Copies the entire Collection to a one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from Collection. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="ArgumentException">If number of elements in the source Collection is greater than the available space from index to the end of the destination array..</exception>
		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).CopyTo(array, index);
		}
		/// <summary>
		/// Number of elements in Collection.
		/// </summary>
		int System.Collections.ICollection.Count
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Count;
			}
		}
		/// <summary>
		/// Whether the Collection is synchronized in a multi-thread environment.
		/// </summary>
		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsSynchronized;
			}
		}
		/// <summary>
		/// Synchronization object for synchronizing access in a multi-thread environment.
		/// </summary>
		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).SyncRoot;
			}
		}
		#endregion
		#region IList Implementation
		/// <summary>
		/// Whether the Collection is fixed-size.
		/// </summary>
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsFixedSize;
			}
		}
		/// <summary>
		/// Whether the Collection is ReadOnly.
		/// </summary>
		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsReadOnly;
			}
		}
		/// <summary>
		/// Gets and sets the element at the specified index.
		/// </summary>
		object System.Collections.IList.this[int index]
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole))[index];
			}
			set
			{
				// Rejects null and any object that is not a Condition or a subclass of it, with
				// InvalidCastException, before the list is touched. The same check guards every
				// member that takes an element.
				if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
				{
					throw new System.InvalidCastException();
				}
				((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole))[index] = value;
			}
		}
		/// <summary>
		/// Adds an item to the Collection.
		/// </summary>
		/// <returns>The position into which the new element was inserted.</returns>
		int System.Collections.IList.Add(object value)
		{
			if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Add(value);
		}
		/// <summary>
		/// Clears the Collection removing all the elements.
		/// </summary>
		void System.Collections.IList.Clear()
		{
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Clear();
		}
		/// <summary>
		/// Checks for the existence of a ModelElement in the Collection.
		/// </summary>
		/// <param name="value">ModelElement that is tested for membership in the Collection.</param>
		/// <returns>true if the element is in the Collection, otherwise false.</returns>
		bool System.Collections.IList.Contains(object value)
		{
			if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Contains(value);
		}
		/// <summary>
		/// Returns the position within the Collection of the ModelElement.
		/// </summary>
		/// <param name="value">ModelElement to locate in the Collection.</param>
		/// <returns>The index of value if found in the Collection; otherwise, -1.</returns>
		int System.Collections.IList.IndexOf(object value)
		{
			if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IndexOf(value);
		}
		/// <summary>
		/// Inserts an element into the Collection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based position at which value should be inserted.</param>
		/// <param name="value">The ModelElement to insert into the Collection.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is not a valid index in the Collection.</exception>
		void System.Collections.IList.Insert(int index, object value)
		{
			if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Insert(index, value);
		}
		/// <summary>
		/// Removes a ModelElement from the Collection.
		/// </summary>
		void System.Collections.IList.Remove(object value)
		{
			if (value == null || value.GetType() != typeof(Condition) && !value.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Remove(value);
		}
		/// <summary>
		/// Removes the ModelElement at the specified position from the Collection.
		/// </summary>
		/// <param name="index">The index of the ModelElement to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is not a valid index in the Collection.</exception>
		void System.Collections.IList.RemoveAt(int index)
		{
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).RemoveAt(index);
		}
		#endregion
		#region IMoveableCollection Implementation
		/// <summary>
		/// Position the ModelElement to the newPosition in the Collection.
		/// </summary>
		/// <param name="rolePlayer">Element to be moved.</param>
		/// <param name="newPosition">New position for the element.</param>
		void IMoveableCollection.Move(ModelElement rolePlayer, int newPosition)
		{
			// Uses the same type check as the IList members, applied here to the element being
			// moved.
			if (rolePlayer == null || rolePlayer.GetType() != typeof(Condition) && !rolePlayer.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).Move(rolePlayer, newPosition);
		}
		/// <summary>
		/// Position the ModelElement to the newPosition in the Collection.
		/// </summary>
		/// <param name="oldPosition">Old position of the element to be moved.</param>
		/// <param name="newPosition">New position for the element.</param>
		void IMoveableCollection.Move(int oldPosition, int newPosition)
		{
			// Moving by position needs no type check because no new element enters the list.
			Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).Move(oldPosition, newPosition);
		}
		/// <summary>
		/// Replaces the element at the position with given element.
		/// </summary>
		/// <param name="position">Position at which to replace.</param>
		/// <param name="rolePlayer">ModelElement to replace with.</param>
		void IMoveableCollection.ReplaceAt(int position, ModelElement rolePlayer)
		{
			if (rolePlayer == null || rolePlayer.GetType() != typeof(Condition) && !rolePlayer.GetType().IsSubclassOf(typeof(Condition)))
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).ReplaceAt(position, rolePlayer);
		}
		#endregion
		#region Type Specific ICollection<Condition> Implementation
		/// <summary>
		/// Copies the entire Collection to a one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from Collection. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="ArgumentException">If number of elements in the source Collection is greater than the available space from index to the end of the destination array..</exception>
		public void	CopyTo(Condition[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo(array, index);
		}
		/// <summary>
		/// Number of elements in Collection.
		/// </summary>
		public int Count
		{
			get
			{
				return ((System.Collections.ICollection)this).Count;
			}
		}
		/// <summary>
		/// Whether the Collection is ReadOnly.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this).IsReadOnly;
			}
		}
		#endregion
		#region Type Specific IList<Condition> Implementation
		/// <summary>
		/// Gets and sets the element at the specified index.
		/// </summary>
		public Condition this[int index]
		{
			get
			{
				// This cast fails if the underlying list holds a non-Condition element.
				return (Condition)((System.Collections.IList)this)[index];
			}
			set
			{
				((System.Collections.IList)this)[index] = value;
			}
		}
		/// <summary>
		/// Adds an item to the Collection.
		/// </summary>
		/// <returns>The position into which the new element was inserted.</returns>
		public int Add(Condition value)
		{
			return ((System.Collections.IList)this).Add(value);
		}
		/// <summary>
		/// Clears the Collection removing all the elements.
		/// </summary>
		public void Clear()
		{
			((System.Collections.IList)this).Clear();
		}
		/// <summary>
		/// Checks for the existence of a Condition in the Collection.
		/// </summary>
		/// <param name="value">Condition that is tested for membership in the Collection.</param>
		/// <returns>true if the element is in the Collection, otherwise false.</returns>
		public bool Contains(Condition value)
		{
			return ((System.Collections.IList)this).Contains(value);
		}
		/// <summary>
		/// Returns the position within the Collection of the Condition.
		/// </summary>
		/// <param name="value">Condition to locate in the Collection.</param>
		/// <returns>The index of value if found in the Collection; otherwise, -1.</returns>
		public int IndexOf(Condition value)
		{
			return ((System.Collections.IList)this).IndexOf(value);
		}
		/// <summary>
		/// Inserts an element into the Collection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based position at which value should be inserted.</param>
		/// <param name="value">The Condition to insert into the Collection.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is not a valid index in the Collection.</exception>
		public void Insert(int index, Condition value)
		{
			((System.Collections.IList)this).Insert(index, value);
		}
		/// <summary>
		/// Removes a Condition from the Collection.
		/// </summary>
		public void Remove(Condition value)
		{
			((System.Collections.IList)this).Remove(value);
		}
		/// <summary>
		/// Removes the Condition at the specified position from the Collection.
		/// </summary>
		/// <param name="index">The index of the Condition to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is not a valid index in the Collection.</exception>
		public void RemoveAt(int index)
		{
			((System.Collections.IList)this).RemoveAt(index);
		}
		#endregion
		#region Type Specific IMoveableCollection<Condition> Implementation
		/// <summary>
		/// Position the ModelElement to the newPosition in the Collection.
		/// </summary>
		/// <param name="rolePlayer">Element to be moved.</param>
		/// <param name="newPosition">New position for the element.</param>
		public void Move(Condition rolePlayer, int newPosition)
		{
			((IMoveableCollection)this).Move(rolePlayer, newPosition);
		}
		/// <summary>
		/// Position the ModelElement to the newPosition in the Collection.
		/// </summary>
		/// <param name="oldPosition">Old position of the element to be moved.</param>
		/// <param name="newPosition">New position for the element.</param>
		public void Move(int oldPosition, int newPosition)
		{
			((IMoveableCollection)this).Move(oldPosition, newPosition);
		}
		/// <summary>
		/// Replaces the element at the position with given element.
		/// </summary>
		/// <param name="position">Position at which to replace.</param>
		/// <param name="rolePlayer">ModelElement to replace with.</param>
		public void ReplaceAt(int position, Condition rolePlayer)
		{
			((IMoveableCollection)this).ReplaceAt(position, rolePlayer);
		}
		#endregion
	}
	#endregion
}
