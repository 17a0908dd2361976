namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region CodeGenerationElementFactoryCreator class
	/// <summary>
	/// ElementFactoryCreator designed to create elements of type CodeGeneration.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.ElementFactoryCreatorForAttribute(typeof(CodeGeneration))]
	public sealed class CodeGenerationElementFactoryCreator : Microsoft.VisualStudio.Modeling.ElementFactoryCreator
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CodeGenerationElementFactoryCreator"/> class.
		/// </summary>
		public CodeGenerationElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// Creates an element in the specified partition, using the values provided in bag, which is set through the ModelElement constructor.
		/// </summary>
		/// <param name="partition">Partition that the newly created element should be placed in.</param>
		/// <param name="bag">DataBag to be passed to the ModelElement constructor.</param>
		/// <returns>A new CodeGeneration.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement Create(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
		{
			// The partition and bag are passed straight to the CodeGeneration constructor. The
			// partition decides where the new element lives.
			return new global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration(partition, bag);
		}

		/// <summary>
		/// Gets an instance of the <see cref="CodeGenerationElementFactoryCreator"/> class.
		/// </summary>
		public static CodeGenerationElementFactoryCreator Instance
		{
			get
			{
				// This creates a new creator on every access rather than returning a shared one.
				return new global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationElementFactoryCreator();
			}
		}
	}
	#endregion CodeGenerationElementFactoryCreator class

	#region EventMoveableCollection class
	/// <summary>
	/// Represents an IMoveableCollection that is typed for use with the CodeGeneration.Events role.
	/// </summary>
	[System.CLSCompliant(true)]
	public sealed class EventMoveableCollection : Microsoft.VisualStudio.Modeling.IMoveableCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		#region Instance members

		private Microsoft.VisualStudio.Modeling.ModelElement counterpartMember;
		private Microsoft.VisualStudio.Modeling.MetaRoleInfo sourceRoleMember;
		private Microsoft.VisualStudio.Modeling.MetaRoleInfo targetRoleMember;

		/// <summary>
		/// Gets the model element on which the role is defined that owns the collection.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.ModelElement Counterpart
		{
			get
			{
				return this.counterpartMember;
			}
		}

		/// <summary>
		/// Gets the source role of the ElementLink that backs the collection.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.MetaRoleInfo SourceRole
		{
			get
			{
				return this.sourceRoleMember;
			}
		}

		/// <summary>
		/// Gets the target role of the ElementLink that backs the collection.
		/// </summary>
		public Microsoft.VisualStudio.Modeling.MetaRoleInfo TargetRole
		{
			get
			{
				return this.targetRoleMember;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EventMoveableCollection"/> class.
		/// </summary>
		/// <param name="counterpart">The role player for the role on which this collection is implemented.</param>
		/// <param name="sourceMetaRoleGuid">Metarole guid for the source of the link.</param>
		/// <param name="targetMetaRoleGuid">Metarole guid for the target of the link.</param>
		public EventMoveableCollection(Microsoft.VisualStudio.Modeling.ModelElement counterpart, System.Guid sourceMetaRoleGuid, System.Guid targetMetaRoleGuid)
		{
			// The roles are resolved once, here. The guids must name roles known to the
			// counterpart's partition metadata, or every later member works with those lookup
			// results.
			this.counterpartMember = counterpart;
			this.sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(sourceMetaRoleGuid);
			this.targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(targetMetaRoleGuid);
		}

		#endregion Instance members

		#region IEnumerable methods

		/// <summary>
		/// Every member asks the counterpart for its role players again. The collection is a live
		/// view over the links, with no cache, so Count and indexes change as soon as links are
		/// added or removed.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).GetEnumerator();
		}

		#endregion IEnumerable methods

		#region ICollection methods

		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).CopyTo(array, index);
		}

		int System.Collections.ICollection.Count
		{
			get
			{
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Count;
			}
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).SyncRoot;
			}
		}

		#endregion ICollection methods

		#region IList methods
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsFixedSize;
			}
		}

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IsReadOnly;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole))[index];
			}
			set
			{
				// A value is accepted only if it is an Event or a subclass of it. Null is rejected
				// with InvalidCastException rather than an argument exception. The same rule
				// guards Add, Contains, IndexOf, Insert, Remove, Move and ReplaceAt.
				if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
				((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole))[index] = value;
			}
		}

		int System.Collections.IList.Add(object value)
		{
			if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Add(value);
		}

		void System.Collections.IList.Clear()
		{
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Clear();
		}

		bool System.Collections.IList.Contains(object value)
		{
			// Contains and IndexOf throw for null or foreign types instead of returning false or
			// -1.
			if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Contains(value);
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			return ((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).IndexOf(value);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Insert(index, value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if (value == null || (value.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !value.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).Remove(value);
		}

		void System.Collections.IList.RemoveAt(int index)
		{
			((System.Collections.IList)this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole)).RemoveAt(index);
		}

		#endregion IList methods

		#region IMoveableCollection methods

		void Microsoft.VisualStudio.Modeling.IMoveableCollection.Move(Microsoft.VisualStudio.Modeling.ModelElement rolePlayer, int newPosition)
		{
			// Moving by element goes through the same type check. Moving by position, just below,
			// does no type check.
			if (rolePlayer == null || (rolePlayer.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !rolePlayer.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).Move(rolePlayer, newPosition);
		}

		void Microsoft.VisualStudio.Modeling.IMoveableCollection.Move(int oldPosition, int newPosition)
		{
			this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).Move(oldPosition, newPosition);
		}

		void Microsoft.VisualStudio.Modeling.IMoveableCollection.ReplaceAt(int position, Microsoft.VisualStudio.Modeling.ModelElement rolePlayer)
		{
			if (rolePlayer == null || (rolePlayer.GetType() != typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event) && !rolePlayer.GetType().IsSubclassOf(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.Event)))) throw new System.InvalidCastException();
			this.Counterpart.GetMoveableRolePlayers(this.SourceRole, this.TargetRole).ReplaceAt(position, rolePlayer);
		}
		#endregion IMoveableCollection methods

		#region Helper methods
		/// <summary>Copies the elements of the <see cref="EventMoveableCollection"/> into an Array, starting at a particular <see cref="System.Array"/> index.</summary>
		/// <param name="array">The one-dimensional <see cref="System.Array"/> that is the destination of the elements copied from <see cref="EventMoveableCollection"/>. The <see cref="System.Array"/> must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(global::EvtaTro.StateMachineDesigner.DomainModel.Event[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo((System.Array)array, index);
		}

		/// <summary>Gets the number of elements contained in the <see cref="EventMoveableCollection"/>.</summary>
		public int Count
		{
			get
			{
				return ((System.Collections.ICollection)this).Count;
			}
		}

		/// <summary>Gets a value indicating whether the <see cref="EventMoveableCollection"/> is read-only.</summary>
		public bool IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this).IsReadOnly;
			}
		}

		/// <summary>Gets or sets the element at the specified index.</summary>
		public global::EvtaTro.StateMachineDesigner.DomainModel.Event this[int index]
		{
			get
			{
				// The cast cannot fail for items added through this wrapper, because the type
				// check admits only Event and its subclasses.
				return (global::EvtaTro.StateMachineDesigner.DomainModel.Event)((System.Collections.IList)this)[index];
			}
			set
			{
				((System.Collections.IList)this)[index] = value;
			}
		}

		/// <summary>Adds an item to the <see cref="EventMoveableCollection"/>.</summary>
		/// <param name="value">The object to add to the <see cref="EventMoveableCollection"/>.</param>
		public int Add(global::EvtaTro.StateMachineDesigner.DomainModel.Event value)
		{
			// The typed helpers route through the explicit interface members, so the type check
			// and the live lookup are applied in one place only.
			return ((System.Collections.IList)this).Add(value);
		}

		/// <summary>Removes all elements from the <see cref="EventMoveableCollection"/>.</summary>
		public void Clear()
		{
			((System.Collections.IList)this).Clear();
		}

		/// <summary>Determines whether the <see cref="EventMoveableCollection"/> contains a specific element.</summary>
		/// <param name="value">The object to locate in the <see cref="EventMoveableCollection"/>.</param>
		public bool Contains(global::EvtaTro.StateMachineDesigner.DomainModel.Event value)
		{
			return ((System.Collections.IList)this).Contains(value);
		}

		/// <summary>Determines the index of a specific element in the <see cref="EventMoveableCollection"/>.</summary>
		/// <param name="value">The object to locate in the <see cref="EventMoveableCollection"/>.</param>
		public int IndexOf(global::EvtaTro.StateMachineDesigner.DomainModel.Event value)
		{
			return ((System.Collections.IList)this).IndexOf(value);
		}

		/// <summary>Inserts an item to the <see cref="EventMoveableCollection"/> at the specified index.</summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The object to insert into the <see cref="EventMoveableCollection"/>.</param>
		public void Insert(int index, global::EvtaTro.StateMachineDesigner.DomainModel.Event value)
		{
			((System.Collections.IList)this).Insert(index, value);
		}

		/// <summary>Removes the first occurrence of a specific object from the <see cref="EventMoveableCollection"/>.</summary>
		/// <param name="value">The object to remove from the <see cref="EventMoveableCollection"/>.</param>
		public void Remove(global::EvtaTro.StateMachineDesigner.DomainModel.Event value)
		{
			((System.Collections.IList)this).Remove(value);
		}

		/// <summary>Removes the element at the specified index of the <see cref="EventMoveableCollection"/>.</summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public void RemoveAt(int index)
		{
			((System.Collections.IList)this).RemoveAt(index);
		}

		/// <summary>Moves the specified rolePlayer to the new position in the collection.</summary>
		/// <param name="rolePlayer">The role player being moved.</param>
		/// <param name="newPosition">The new ordinal position of the rolePlayer in the collection.</param>
		public void Move(global::EvtaTro.StateMachineDesigner.DomainModel.Event rolePlayer, int newPosition)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).Move(rolePlayer, newPosition);
		}

		/// <summary>Moves the element at the specified oldPosition to the new position in the collection.</summary>
		/// <param name="oldPosition">The current position in the collection of the rolePlayer.</param>
		/// <param name="newPosition">The new ordinal position of the rolePlayer in the collection.</param>
		public void Move(int oldPosition, int newPosition)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).Move(oldPosition, newPosition);
		}

		/// <summary>Replaces an element at the specified position in the collection, with a different element.</summary>
		/// <param name="position">The ordinal position of the element.</param>
		/// <param name="rolePlayer">The element that should be placed at the specified position.</param>
		public void ReplaceAt(int position, global::EvtaTro.StateMachineDesigner.DomainModel.Event rolePlayer)
		{
			((Microsoft.VisualStudio.Modeling.IMoveableCollection)this).ReplaceAt(position, rolePlayer);
		}
		#endregion Helper methods

	}
	#endregion EventMoveableCollection class

	#region EventElementFactoryCreator class
	/// <summary>
	/// ElementFactoryCreator designed to create elements of type Event.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.ElementFactoryCreatorForAttribute(typeof(Event))]
	public sealed class EventElementFactoryCreator : Microsoft.VisualStudio.Modeling.ElementFactoryCreator
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EventElementFactoryCreator"/> class.
		/// </summary>
		public EventElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// Creates an element in the specified partition, using the values provided in bag, which is set through the ModelElement constructor.
		/// </summary>
		/// <param name="partition">Partition that the newly created element should be placed in.</param>
		/// <param name="bag">DataBag to be passed to the ModelElement constructor.</param>
		/// <returns>A new Event.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement Create(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
		{
			// The partition and bag are passed straight to the Event constructor. The partition
			// decides where the new element lives.
			return new global::EvtaTro.StateMachineDesigner.DomainModel.Event(partition, bag);
		}

		/// <summary>
		/// Gets an instance of the <see cref="EventElementFactoryCreator"/> class.
		/// </summary>
		public static EventElementFactoryCreator Instance
		{
			get
			{
				// This creates a new creator on every access rather than returning a shared one.
				return new global::EvtaTro.StateMachineDesigner.DomainModel.EventElementFactoryCreator();
			}
		}
	}
	#endregion EventElementFactoryCreator class

	#region Event class
	/// <summary>
	/// DomainClass Event.
	/// </summary>
	[System.Serializable]
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.MetaObjectAttribute("771967b1-aeb1-48bb-9a25-8588a5a3a6dc", "Event")]
	[Microsoft.VisualStudio.Modeling.MetaClassAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	public class Event : Microsoft.VisualStudio.Modeling.NamedElement
	{
		#region Constructor, domain class id
		/// <summary>
		/// Initializes a new instance of <see cref="Event"/>.
		/// </summary>
		/// <param name="store">Store that the new element will be a member of.</param>
		/// <param name="bag">Serialization constructor information.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
		public Event(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// The MetaClass guid string that this class represents.
		/// </summary>
		public const string MetaClassGuidString = "771967b1-aeb1-48bb-9a25-8588a5a3a6dc";

		/// <summary>
		/// The MetaClass guid that this class represents.
		/// </summary>
		public static readonly System.Guid MetaClassGuid = new System.Guid(0x771967b1U, 0xaeb1, 0x48bb, 0x9a, 0x25, 0x85, 0x88, 0xa5, 0xa3, 0xa6, 0xdc);

		#endregion Constructor, domain class id

		#region Shortcut creators

		/// <summary>
		/// Creates a new element in the default partition for the model that is represented by the specified DSL Store.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <returns>A new instance of Event.</returns>
		public static Event CreateEvent(Microsoft.VisualStudio.Modeling.Store store)
		{
			// The store overloads always target the store's default partition.
			return Event.CreateEvent(store.DefaultPartition);
		}

		/// <summary>
		/// Creates a new element in the default partition for the model that is represented by the specified DSL Store.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="assignments">An array of AttributeAssignment giving the property values for the new Event.</param>
		/// <returns>A new instance of Event.</returns>
		public static Event CreateAndInitializeEvent(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			return Event.CreateAndInitializeEvent(store.DefaultPartition, assignments);
		}
		#endregion Shortcut creators

		#region Constructor, using partition

		/// <summary>
		/// Initializes a new instance of <see cref="Event"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="bag">Serialization constructor information.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
		public Event(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(partition, bag)
		{
		}

		#endregion Constructor, using partition

		#region Shortcut creators

		/// <summary>
		/// Creates a new element in the specified partition for the model that is represented by the specified DSL Store.
		/// This shortcut method is most often used by partial classes that implement factory methods for MetaClasses.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <returns>A new instance of Event.</returns>
		public static Event CreateEvent(Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The element is created through the partition's element factory rather than by
			// calling the constructor directly. This lets the factory registered for Event,
			// through its ElementFactoryCreator attribute, supply the instance.
			return (Event)partition.ElementFactory.CreateElement(typeof(Event));
		}

		/// <summary>
		/// Creates a new element in the specified partition for the model that is represented by the specified DSL Store.
		/// This shortcut method is most often used by partial classes that implement factory methods for MetaClasses.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="assignments">An array of AttributeAssignment giving the property values for the new Event.</param>
		/// <returns>A new instance of Event.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
		public static Event CreateAndInitializeEvent(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// The assignments are applied by the factory as part of creation, rather than through
			// the property setters afterwards.
			return (Event)partition.ElementFactory.CreateElement(typeof(Event), assignments);
		}

		#endregion Shortcut creators

		#region MetaAttribute properties
		/// <summary>
		/// MetaAttribute 'Return'.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("d602fa70-0b1e-449e-b9c2-a42bc88bfaea", "Event.Return")]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(Event.EventReturnFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		public string Return
		{
			get
			{
				return this.returnPropertyStorage;
			}

			set
			{
				// The value is set through the field handler so that change events and undo/redo
				// commands are produced. Writing returnPropertyStorage directly would bypass both.
				eventReturnFieldHandler.SetFieldValue(this, value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// MetaAttribute 'Access'.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(Event.EventAccessFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("c864f4fe-b0d6-47e0-877e-5624467f7487", "Event.Access")]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		public string Access
		{
			get
			{
				return this.accessPropertyStorage;
			}

			set
			{
				// The setter goes through the handler for the same reason as Return: writing the
				// storage field directly skips events and undo.
				eventAccessFieldHandler.SetFieldValue(this, value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// MetaAttribute 'Parameters'.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(Event.EventParametersFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("191aa10c-e0ed-4dd5-ae74-878a56fcb466", "Event.Parameters")]
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		public string Parameters
		{
			get
			{
				return this.parametersPropertyStorage;
			}

			set
			{
				// The setter goes through the handler for the same reason as Return: writing the
				// storage field directly skips events and undo.
				eventParametersFieldHandler.SetFieldValue(this, value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// MetaAttribute 'Notation'.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.StringDomainAttribute()]
		[global::Microsoft.VisualStudio.Modeling.MetaAttributeAttribute(FieldHandlerType = typeof(Event.EventNotationFieldHandler))]
		[global::Microsoft.VisualStudio.Modeling.MetaObjectAttribute("dccc3841-b699-43b8-8c00-fbb0c6779261", "Event.Notation")]
		public string Notation
		{
			get
			{
				return this.notationPropertyStorage;
			}

			set
			{
				// The setter goes through the handler for the same reason as Return: writing the
				// storage field directly skips events and undo.
				eventNotationFieldHandler.SetFieldValue(this, value, false, Microsoft.VisualStudio.Modeling.TransactionManager.CommandFactory);
			}
		}

		/// <summary>
		/// The guid string of the Return attribute.
		/// </summary>
		public const string ReturnMetaAttributeGuidString = "d602fa70-0b1e-449e-b9c2-a42bc88bfaea";
		/// <summary>
		/// Property to access the <see cref="Event.ReturnMetaAttributeGuid"/> attribute.
		/// </summary>
		public static readonly System.Guid ReturnMetaAttributeGuid = new System.Guid(0xd602fa70U, 0x0b1e, 0x449e, 0xb9, 0xc2, 0xa4, 0x2b, 0xc8, 0x8b, 0xfa, 0xea);
		/// <summary>
		/// Field handler object.
		/// </summary>
		private static EventReturnFieldHandler eventReturnFieldHandler = EventReturnFieldHandler.Instance;
		/// <summary>
		/// Storage for the value of the attribute.
		/// </summary>
		private string returnPropertyStorage = string.Empty;
		/// <summary>
		/// Provides the implementation for storage and events for the Return MetaAttribute.
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed class EventReturnFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Event, string>
		{
			#region Constructor
			private EventReturnFieldHandler()
				: base()
			{
			}
			#endregion Constructor

			/// <summary>
			/// Singleton instance of this field handler.
			/// </summary>
			public static EventReturnFieldHandler Instance
			{
				get
				{
					// This returns the handler stored in Event's static field once that field is
					// set. Before then, during Event's static initialization, it builds a new
					// handler, and that handler becomes the stored one.
					return eventReturnFieldHandler ?? new EventReturnFieldHandler();
				}
			}


			
			/// <summary>
			/// Gets the unique identifier applicable to this field handler.
			/// </summary>
			public override System.Guid Id
			{
				get
				{
					// The Id ties this handler to the Return attribute guid declared on the
					// property. The two must stay equal.
					return Event.ReturnMetaAttributeGuid;
				}
			}

			#region Getter

			/// <summary>
			/// Gets the 'Return' property value using this field handler.
			/// </summary>
			/// <param name="element">The element from which to retrieve the value from.</param>
			/// <returns>The property value.</returns>
			protected override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element)
			{
				return element.returnPropertyStorage;
			}
			#endregion Getter

			#region Setter

			/// <summary>
			/// Sets the 'Return' property value using this field handler.
			/// </summary>
			/// <param name="element">The element on which to set the value on.</param>
			/// <param name="value">The property value.</param>
			/// <param name="commandFactory">The command factory that handles the undo/redo commands.</param>
			/// <param name="allowDuplicates">Whether to allow duplicates (used primarily by asynchronous transactions.</param>
			/// <param name="oldValue">The previous property value.</param>
			/// <returns>True if the value was actually set (the passed value was different).</returns>
			protected override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.returnPropertyStorage;
				// When allowDuplicates is true, the change events fire even if the value is equal.
				// Otherwise an equal value is a no-op that returns false and raises no events.
				// String equality here is ordinal and by value.
				if (allowDuplicates || oldValue != value)
				{
					// The order matters: listeners see the old value still stored during the
					// changing event, and the new value during the changed event.
					OnValueChanging(element, oldValue, value);
					element.returnPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion Setter

		}


		/// <summary>
		/// The guid string of the Access attribute.
		/// </summary>
		public const string AccessMetaAttributeGuidString = "c864f4fe-b0d6-47e0-877e-5624467f7487";
		/// <summary>
		/// Property to access the <see cref="Event.AccessMetaAttributeGuid"/> attribute.
		/// </summary>
		public static readonly System.Guid AccessMetaAttributeGuid = new System.Guid(0xc864f4feU, 0xb0d6, 0x47e0, 0x87, 0x7e, 0x56, 0x24, 0x46, 0x7f, 0x74, 0x87);
		/// <summary>
		/// Field handler object.
		/// </summary>
		private static EventAccessFieldHandler eventAccessFieldHandler = EventAccessFieldHandler.Instance;
		/// <summary>
		/// Storage for the value of the attribute.
		/// </summary>
		private string accessPropertyStorage = string.Empty;
		/// <summary>
		/// Provides the implementation for storage and events for the Access MetaAttribute.
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed class EventAccessFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Event, string>
		{
			#region Constructor
			private EventAccessFieldHandler()
				: base()
			{
			}
			#endregion Constructor

			/// <summary>
			/// Singleton instance of this field handler.
			/// </summary>
			public static EventAccessFieldHandler Instance
			{
				get
				{
					return eventAccessFieldHandler ?? new EventAccessFieldHandler();
				}
			}


			
			/// <summary>
			/// Gets the unique identifier applicable to this field handler.
			/// </summary>
			public override System.Guid Id
			{
				get
				{
					return Event.AccessMetaAttributeGuid;
				}
			}

			#region Getter

			/// <summary>
			/// Gets the 'Access' property value using this field handler.
			/// </summary>
			/// <param name="element">The element from which to retrieve the value from.</param>
			/// <returns>The property value.</returns>
			protected override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element)
			{
				return element.accessPropertyStorage;
			}
			#endregion Getter

			#region Setter

			/// <summary>
			/// Sets the 'Access' property value using this field handler.
			/// </summary>
			/// <param name="element">The element on which to set the value on.</param>
			/// <param name="value">The property value.</param>
			/// <param name="commandFactory">The command factory that handles the undo/redo commands.</param>
			/// <param name="allowDuplicates">Whether to allow duplicates (used primarily by asynchronous transactions.</param>
			/// <param name="oldValue">The previous property value.</param>
			/// <returns>True if the value was actually set (the passed value was different).</returns>
			protected override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.accessPropertyStorage;
				// This follows the same rule as the Return handler: an equal value is a no-op
				// unless allowDuplicates is set.
				if (allowDuplicates || oldValue != value)
				{
					OnValueChanging(element, oldValue, value);
					element.accessPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion Setter

		}


		/// <summary>
		/// The guid string of the Parameters attribute.
		/// </summary>
		public const string ParametersMetaAttributeGuidString = "191aa10c-e0ed-4dd5-ae74-878a56fcb466";
		/// <summary>
		/// Property to access the <see cref="Event.ParametersMetaAttributeGuid"/> attribute.
		/// </summary>
		public static readonly System.Guid ParametersMetaAttributeGuid = new System.Guid(0x191aa10cU, 0xe0ed, 0x4dd5, 0xae, 0x74, 0x87, 0x8a, 0x56, 0xfc, 0xb4, 0x66);
		/// <summary>
		/// Field handler object.
		/// </summary>
		private static EventParametersFieldHandler eventParametersFieldHandler = EventParametersFieldHandler.Instance;
		/// <summary>
		/// Storage for the value of the attribute.
		/// </summary>
		private string parametersPropertyStorage = string.Empty;
		/// <summary>
		/// Provides the implementation for storage and events for the Parameters MetaAttribute.
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed class EventParametersFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Event, string>
		{
			#region Constructor
			private EventParametersFieldHandler()
				: base()
			{
			}
			#endregion Constructor

			/// <summary>
			/// Singleton instance of this field handler.
			/// </summary>
			public static EventParametersFieldHandler Instance
			{
				get
				{
					return eventParametersFieldHandler ?? new EventParametersFieldHandler();
				}
			}


			
			/// <summary>
			/// Gets the unique identifier applicable to this field handler.
			/// </summary>
			public override System.Guid Id
			{
				get
				{
					return Event.ParametersMetaAttributeGuid;
				}
			}

			#region Getter

			/// <summary>
			/// Gets the 'Parameters' property value using this field handler.
			/// </summary>
			/// <param name="element">The element from which to retrieve the value from.</param>
			/// <returns>The property value.</returns>
			protected override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element)
			{
				return element.parametersPropertyStorage;
			}
			#endregion Getter

			#region Setter

			/// <summary>
			/// Sets the 'Parameters' property value using this field handler.
			/// </summary>
			/// <param name="element">The element on which to set the value on.</param>
			/// <param name="value">The property value.</param>
			/// <param name="commandFactory">The command factory that handles the undo/redo commands.</param>
			/// <param name="allowDuplicates">Whether to allow duplicates (used primarily by asynchronous transactions.</param>
			/// <param name="oldValue">The previous property value.</param>
			/// <returns>True if the value was actually set (the passed value was different).</returns>
			protected override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.parametersPropertyStorage;
				// This follows the same rule as the Return handler: an equal value is a no-op
				// unless allowDuplicates is set.
				if (allowDuplicates || oldValue != value)
				{
					OnValueChanging(element, oldValue, value);
					element.parametersPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion Setter

		}


		/// <summary>
		/// The guid string of the Notation attribute.
		/// </summary>
		public const string NotationMetaAttributeGuidString = "dccc3841-b699-43b8-8c00-fbb0c6779261";
		/// <summary>
		/// Property to access the <see cref="Event.NotationMetaAttributeGuid"/> attribute.
		/// </summary>
		public static readonly System.Guid NotationMetaAttributeGuid = new System.Guid(0xdccc3841U, 0xb699, 0x43b8, 0x8c, 0x00, 0xfb, 0xb0, 0xc6, 0x77, 0x92, 0x61);
		/// <summary>
		/// Field handler object.
		/// </summary>
		private static EventNotationFieldHandler eventNotationFieldHandler = EventNotationFieldHandler.Instance;
		/// <summary>
		/// Storage for the value of the attribute.
		/// </summary>
		private string notationPropertyStorage = string.Empty;
		/// <summary>
		/// Provides the implementation for storage and events for the Notation MetaAttribute.
		/// </summary>
		[global::System.CLSCompliant(false)]
		public sealed class EventNotationFieldHandler : Microsoft.VisualStudio.Modeling.TypedModelElementInlineFieldHandler<global::EvtaTro.StateMachineDesigner.DomainModel.Event, string>
		{
			#region Constructor
			private EventNotationFieldHandler()
				: base()
			{
			}
			#endregion Constructor

			/// <summary>
			/// Singleton instance of this field handler.
			/// </summary>
			public static EventNotationFieldHandler Instance
			{
				get
				{
					return eventNotationFieldHandler ?? new EventNotationFieldHandler();
				}
			}


			
			/// <summary>
			/// Gets the unique identifier applicable to this field handler.
			/// </summary>
			public override System.Guid Id
			{
				get
				{
					return Event.NotationMetaAttributeGuid;
				}
			}

			#region Getter

			/// <summary>
			/// Gets the 'Notation' property value using this field handler.
			/// </summary>
			/// <param name="element">The element from which to retrieve the value from.</param>
			/// <returns>The property value.</returns>
			protected override string GetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element)
			{
				return element.notationPropertyStorage;
			}
			#endregion Getter

			#region Setter

			/// <summary>
			/// Sets the 'Notation' property value using this field handler.
			/// </summary>
			/// <param name="element">The element on which to set the value on.</param>
			/// <param name="value">The property value.</param>
			/// <param name="commandFactory">The command factory that handles the undo/redo commands.</param>
			/// <param name="allowDuplicates">Whether to allow duplicates (used primarily by asynchronous transactions.</param>
			/// <param name="oldValue">The previous property value.</param>
			/// <returns>True if the value was actually set (the passed value was different).</returns>
			protected override bool SetValue(global::EvtaTro.StateMachineDesigner.DomainModel.Event element, string value, Microsoft.VisualStudio.Modeling.CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.notationPropertyStorage;
				// This follows the same rule as the Return handler: an equal value is a no-op
				// unless allowDuplicates is set.
				if (allowDuplicates || oldValue != value)
				{
					OnValueChanging(element, oldValue, value);
					element.notationPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion Setter

		}

		#endregion MetaAttribute properties

		#region Role, embedding and reference properties

		/// <summary>
		/// Gets the element that is referenced by this element through the CodeGenerationHasEvents reference link. 
		/// </summary>
		public global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration CodeGeneration
		{
			get
			{
				// The getter returns null when no link exists or when the counterpart is not a
				// CodeGeneration.
				return this.GetCounterpartRolePlayer(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.EventsMetaRoleGuid, global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.CodeGenerationMetaRoleGuid, false) as global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration;
			}
			set
			{
				// This stays false unless an existing link already points at the requested
				// CodeGeneration. In that case no new link is created.
				global::System.Boolean sameRolePlayer = false;
				// Remove any existing links that don't match
				global::System.Collections.IList existingLinks = this.GetElementLinks(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.EventsMetaRoleGuid);
				// An event is expected to have at most one CodeGenerationHasEvents link. The
				// assert checks this in debug builds only.
				if (existingLinks.Count > 0)
				{
					global::System.Diagnostics.Debug.Assert(existingLinks.Count == 1);
					global::Microsoft.VisualStudio.Modeling.MetaRoleInfo remainingRole = this.Partition.MetaDataDirectory.FindMetaRole(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.CodeGenerationMetaRoleGuid);
					foreach (global::Microsoft.VisualStudio.Modeling.ElementLink existingLink in existingLinks)
					{
						// Links already removed in the current transaction are skipped. Only the
						// first live link is examined, because of the break below.
						if (!existingLink.IsRemoved)
						{
							global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration existingTarget = existingLink.GetRolePlayer(remainingRole) as global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration;
							// Identity is compared by reference, not by equality. Assigning the
							// current owner again keeps the existing link, so no remove and re-add
							// events are raised.
							if (existingTarget != null && global::System.Object.ReferenceEquals(existingTarget, value))
							{
								// Link is going to the same object, we don't need to change anything
								sameRolePlayer = true;
							}
							else
							{
								// Any other owner, or a null value, drops the existing link.
								// Setting null therefore detaches the event and creates nothing.
								existingLink.Remove();
							}
							break;
						}
					}
				}
				// create link for new object
				if (!sameRolePlayer && value != null)
				{
					// The role order in this array follows the link's roles: the CodeGeneration
					// side first, then this event.
					global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new global::Microsoft.VisualStudio.Modeling.RoleAssignment[2];
					roleAssignments[0] = new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.CodeGenerationMetaRoleGuid, value);
					roleAssignments[1] = new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents.EventsMetaRoleGuid, this);
					this.Partition.ElementFactory.CreateElementLink(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents), roleAssignments);
				}
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="EvtaTro.StateMachineDesigner.DomainModel.Transition">Transitions</see> in the 'Transitions' role. 
		/// </summary>
		public global::EvtaTro.StateMachineDesigner.DomainModel.TransitionMoveableCollection Transitions
		{
			get
			{
				// A new wrapper is returned on each call. It holds no items of its own, so every
				// access reflects the current links.
				return new global::EvtaTro.StateMachineDesigner.DomainModel.TransitionMoveableCollection(this, global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.EventMetaRoleGuid, global::EvtaTro.StateMachineDesigner.DomainModel.EventHasTransitions.TransitionsMetaRoleGuid);
			}
		}
		#endregion Role, embedding and reference properties

		#region Namer
		/// <summary>
		/// Counter used to number newly named elements.
		/// </summary>
		private static int count = 0;
		/// <summary>
		/// Gets the root of the names given to new elements.
		/// </summary>
		public override global::System.String RootName
		{
			get
			{
				// This root is passed to GenerateName as {0}, which gives names such as "Event 0"
				// with the default format.
				return "Event";
			}
		}
		/// <summary>
		/// Gets a name like RootName+Number for naming a new element.
		/// </summary>
		/// <param name="rootName">Root part of the name (will not have any number or spaces)</param>
		/// <returns>A name created by appending a number to the root name.</returns>
		public override global::System.String GenerateName(global::System.String rootName)
		{
			// The counter is static, so every Event in the process shares it. It is seeded only
			// while it is zero, from the number of Event elements already in this element's
			// partition. For example, with 5 existing events the first name gets number 5. After
			// that the counter only grows, even if elements are deleted or other partitions are
			// used.
			if (count == 0)
				count = this.Partition.ElementDirectory.GetElements(MetaClassGuid).Count;
			global::System.String baseName;
			global::System.Reflection.BindingFlags lookupFlags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
			global::System.Reflection.PropertyInfo nameProperty;
			// Name override from a string resource in our DomainModel_Resource class
			global::System.Type domainResourceType = global::System.Reflection.Assembly.GetAssembly(this.GetType()).GetType(this.GetType().Namespace + ".DomainModel_Resource", false);
			// This starts empty so that the checks below can tell when no override was found.
			baseName = "";
			if (domainResourceType != null)
			{
				// A resource string found here takes precedence over the project resource below.
				// The binding flags allow the property to be non-public.
				nameProperty = domainResourceType.GetProperty("NewObjectName", lookupFlags);
				if (nameProperty != null)
					baseName = nameProperty.GetValue(null, new object[0]) as string;
			}
			// The project resource is consulted only when the domain resource is absent, has no
			// such property, or yields null or an empty string.
			if (string.IsNullOrEmpty(baseName))
			{
				// Name override from the project's resources
				global::System.Type projectResourceType = global::System.Reflection.Assembly.GetAssembly(this.GetType()).GetType(this.GetType().Namespace + ".Properties.Resources", false);
				if (projectResourceType != null)
				{
					nameProperty = projectResourceType.GetProperty("NewConceptName", lookupFlags);
					if (nameProperty != null)
						baseName = nameProperty.GetValue(null, new object[0]) as string;
				}
			}
			// This is the final fallback. Any override must also use {0} for the root and {1} for
			// the number.
			if (string.IsNullOrEmpty(baseName))
			{
				baseName = "{0} {1}";
			}
			// The format receives the root name as {0} and the counter as {1}, and the counter is
			// incremented after it is read. With the default format, root "Event" and count 3, the
			// result is "Event 3" and count becomes 4. A resource string without {1} still
			// advances the counter. The current culture is used to format the number.
			return global::System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, baseName, rootName, count++);
		}
		#endregion Namer
	}
	#endregion Event class
}
