using System;
using Microsoft.VisualStudio.Modeling;

#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region StateMachineHasStates


	/// <summary>
	/// DomainRelationship StateMachineHasStates.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaObject(StateMachineHasStates.MetaClassGuidString, "StateMachineHasStates")]
	[MetaRelationship("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	public class StateMachineHasStates : ElementLink
	{
		/// <summary>
		/// The class and relationship GUID strings hold the same value, so MetaRelationshipGuid
		/// equals MetaClassGuid. Changing one string without the other makes the two identities
		/// differ.
		/// </summary>
		public const string MetaClassGuidString = "daef4eed-9dfd-4cc8-bde7-72120d17228d";
		public static readonly Guid MetaClassGuid = new Guid(StateMachineHasStates.MetaClassGuidString);
		public const string MetaRelationshipGuidString = "daef4eed-9dfd-4cc8-bde7-72120d17228d";
		public static readonly Guid MetaRelationshipGuid = StateMachineHasStates.MetaClassGuid;
		public const string StatesMetaRoleGuidString = "ff961551-d96c-4e6f-9af7-f3e4b7fdff0d";
		public static readonly Guid StatesMetaRoleGuid = new Guid(StateMachineHasStates.StatesMetaRoleGuidString);
		public const string StateMachineMetaRoleGuidString = "85906c81-67aa-4c56-8e31-fc57db43b80f";
		public static readonly Guid StateMachineMetaRoleGuid = new Guid(StateMachineHasStates.StateMachineMetaRoleGuidString);


		#region Role players

		/// <summary>
		/// Gets or sets the state end of the relationship.
		/// </summary>
		[MetaRole(IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = true, PropagateCopy = false, Cardinality = Cardinality.Many)]
		[MetaObject(StateMachineHasStates.StatesMetaRoleGuidString, "StateMachineHasStates.States")]
		public BaseState States
		{
			get
			{
				// The cast throws InvalidCastException if the role player is not a BaseState.
				return (BaseState)GetRolePlayer(StatesMetaRoleGuid);
			}
			set
			{
				SetRolePlayer(StatesMetaRoleGuid, value);
			}
		}

		/// <summary>
		/// Gets or sets the state machine end of the relationship.
		/// </summary>
		[MetaObject(StateMachineHasStates.StateMachineMetaRoleGuidString, "StateMachineHasStates.StateMachine")]
		[MetaRole(IsOptional = false, IsOrdered = true, IsAggregate = true, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One)]
		public StateMachine StateMachine
		{
			get
			{
				return (StateMachine)GetRolePlayer(StateMachineMetaRoleGuid);
			}
			set
			{
				SetRolePlayer(StateMachineMetaRoleGuid, value);
			}
		}

		#endregion

		#region Constructors and Domain Class Factory methods

	
		/// <summary>
		/// StateMachineHasStates Domain Relationship instance constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="bag">PropertyBag for initialization.</param>
		public StateMachineHasStates(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
		
		/// <summary>
		/// Factory method for StateMachineHasStates
		/// </summary>
		/// <param name="store">Store where new relationship is to be Created.</param>
		/// <param name="rolePlayers">RolePlayers to be used for instantiating the new StateMachineHasStates relationship.</param>
		/// <returns></returns>
		public static StateMachineHasStates CreateStateMachineHasStates(Store store, RoleAssignment[] rolePlayers)
		{
			return (StateMachineHasStates)(store.DefaultPartition.ElementFactory.CreateElementLink(typeof(StateMachineHasStates), rolePlayers));
		}

		/// <summary>
		/// Factory method for StateMachineHasStates
		/// </summary>
		/// <param name="store">Store where new relationship is to be Created.</param>
		/// <param name="rolePlayers">RolePlayers to be used for instantiating the new StateMachineHasStates relationship.</param>
		/// <param name="assignments">Initial attribute values to be assigned to the new relationship instance.</param>
		/// <returns></returns>
		public static StateMachineHasStates CreateAndInitializeStateMachineHasStates(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			return (StateMachineHasStates)(store.DefaultPartition.ElementFactory.CreateElementLink(typeof(StateMachineHasStates), rolePlayers, assignments));
		}

		/// <summary>
		/// StateMachineHasStates Domain Relationship instance constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="bag">PropertyBag for initialization.</param>
		public StateMachineHasStates(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Factory method for StateMachineHasStates
		/// </summary>
		/// <param name="partition">Partition where new relationship is to be Created.</param>
		/// <param name="rolePlayers">RolePlayers to be used for instantiating the new StateMachineHasStates relationship.</param>
		/// <returns></returns>
		public static StateMachineHasStates CreateStateMachineHasStates(Partition partition, RoleAssignment[] rolePlayers)
		{
			return (StateMachineHasStates)(partition.ElementFactory.CreateElementLink(typeof(StateMachineHasStates), rolePlayers));
		}

		/// <summary>
		/// Factory method for StateMachineHasStates
		/// </summary>
		/// <param name="partition">Partition where new relationship is to be Created.</param>
		/// <param name="rolePlayers">RolePlayers to be used for instantiating the new StateMachineHasStates relationship.</param>
		/// <param name="assignments">Initial attribute values to be assigned to the new relationship instance.</param>
		/// <returns></returns>
		public static StateMachineHasStates CreateAndInitializeStateMachineHasStates(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			return (StateMachineHasStates)(partition.ElementFactory.CreateElementLink(typeof(StateMachineHasStates), rolePlayers, assignments));
		}

		#endregion
	}

	#region Domain Class ElementFactoryCreator for StateMachineHasStates
	/// <summary>
	/// Defines the ElementFactoryCreator for StateMachineHasStates
	/// </summary>
	[ElementFactoryCreatorFor(typeof(StateMachineHasStates))]
	public sealed class StateMachineHasStatesElementFactoryCreator : ElementFactoryCreator
	{
		public StateMachineHasStatesElementFactoryCreator()
		{
		}

		/// <summary>
		/// Creates a new element.
		/// </summary>
		/// <param name="partition">The partition where the element will be created.</param>
		/// <param name="bag">A property bag holding the initial values for the element.</param>
		/// <returns>A new element.</returns>
		override public ModelElement Create(Partition partition, ModelDataBag bag)
		{
			// The factory creator is the only place the element factory gets new instances of this
			// link. It must use the partition overload so the caller's partition is kept.
			return new StateMachineHasStates(partition, bag);
		}
		
		
		/// <summary>
		/// Gets an instance of the <see cref="StateMachineHasStatesElementFactoryCreator"/>.
		/// </summary>
		public static StateMachineHasStatesElementFactoryCreator Instance
		{
			get
			{
				// A new creator is returned on every access. The creator holds no state, so
				// separate instances behave the same.
				return new StateMachineHasStatesElementFactoryCreator();
			}
		}
	}
	#endregion
	#endregion
	#region Statement

	#region Domain Class ElementFactoryCreator for Statement
	/// <summary>
	/// Defines the ElementFactoryCreator for Statement
	/// </summary>
	[ElementFactoryCreatorFor(typeof(Statement))]
	public sealed class StatementElementFactoryCreator : ElementFactoryCreator
	{
		public StatementElementFactoryCreator()
		{
		}

		/// <summary>
		/// Creates a new element.
		/// </summary>
		/// <param name="partition">The partition where the element will be created.</param>
		/// <param name="bag">A property bag holding the initial values for the element.</param>
		/// <returns>A new element.</returns>
		override public ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new Statement(partition, bag);
		}
		
		
		/// <summary>
		/// Gets an instance of the <see cref="StatementElementFactoryCreator"/>.
		/// </summary>
		public static StatementElementFactoryCreator Instance
		{
			get
			{
				// A new creator is returned on every access. The creator holds no state.
				return new StatementElementFactoryCreator();
			}
		}
	}
	#endregion
	#region Statement moveable relationship collection

	/// <summary>
	/// DomainRelationship Statement Collection.
	/// </summary>
	[CLSCompliant(true)]
	public sealed class StatementMoveableCollection : IMoveableCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		#region Private members

		private ModelElement counterpartMember;
		private MetaRoleInfo sourceRoleMember;
		private MetaRoleInfo targetRoleMember;

		#endregion

		#region Constructor

		/// <summary>
		/// The counterpart must not be null, because its partition is read here. The roles are
		/// looked up once, so the GUIDs must name roles in that partition's metadata directory.
		/// </summary>
		public StatementMoveableCollection(ModelElement counterpart, Guid sourceMetaRoleGuid, Guid targetMetaRoleGuid)
		{
			counterpartMember = counterpart;
			sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(sourceMetaRoleGuid);
			targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(targetMetaRoleGuid);
		}

		#endregion

		#region Public properties
		
		/// <summary>
		/// Gets the element whose role players the collection holds.
		/// </summary>
		public ModelElement Counterpart
		{
			get
			{
				return counterpartMember;
			}
		}

		/// <summary>
		/// Gets the source role of the relationship.
		/// </summary>
		public MetaRoleInfo SourceRole
		{
			get
			{
				return sourceRoleMember;
			}
		}

		/// <summary>
		/// Gets the target role of the relationship.
		/// </summary>
		public MetaRoleInfo TargetRole
		{
			get
			{
				return targetRoleMember;
			}
		}
	
		#endregion

		#region IEnumerable methods

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Enumeration runs over the list fetched at this moment. Changing the model while
			// enumerating is subject to that list's own rules.
			return ((System.Collections.IEnumerable)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).GetEnumerator();
		}
		
		#endregion
		
		#region ICollection methods

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).CopyTo(array, index);
		}

		int System.Collections.ICollection.Count
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Count;
			}
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsSynchronized;
			}
		}

		Object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ((System.Collections.ICollection)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).SyncRoot;
			}
		}
		
		#endregion 

		#region IList methods

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsFixedSize;
			}
		}

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IsReadOnly;
			}
		}

		Object System.Collections.IList.this[int index]
		{
			get
			{
				return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index];
			}
			set
			{
				// An exact-type match or a subclass passes, so derived statements are allowed. The
				// typed indexer setter sends null here as well, so it gets InvalidCastException
				// rather than an argument exception.
				if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
				{
					throw new InvalidCastException();
				}
				((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index] = value;
			}
		}

		int System.Collections.IList.Add(Object value)
		{
			if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Add(value);
		}

		void System.Collections.IList.Clear()
		{
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Clear();
		}

		/// <summary>
		/// Contains and IndexOf throw rather than return false or -1 when given null or a
		/// non-statement.
		/// </summary>
		bool System.Collections.IList.Contains(Object value)
		{
			if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Contains(value);
		}

		int System.Collections.IList.IndexOf(Object value)
		{
			if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).IndexOf(value);
		}

		void System.Collections.IList.Insert(int index, Object value)
		{
			if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Insert(index, value);
		}

		void System.Collections.IList.Remove(Object value)
		{
			if(value == null || !(value.GetType() == typeof(Statement) || value.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).Remove(value);
		}

		/// <summary>
		/// RemoveAt, Clear and Move by positions do no type check, because they take no element.
		/// Index range errors come from the underlying list.
		/// </summary>
		void System.Collections.IList.RemoveAt(int index)
		{
			((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole)).RemoveAt(index);
		}

		#endregion
		
		#region IMoveableCollection methods
		
		void IMoveableCollection.Move(ModelElement rolePlayer, int newPosition)
		{
			// rolePlayer must already be in the collection for the move to succeed. Only its type
			// is checked here.
			if(rolePlayer == null || !(rolePlayer.GetType() == typeof(Statement) || rolePlayer.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(rolePlayer, newPosition);
		}

		void IMoveableCollection.Move(int oldPosition, int newPosition)
		{
			Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(oldPosition, newPosition);
		}
		
		/// <summary>
		/// position must point at an existing entry. The new role player must be a Statement.
		/// </summary>
		void IMoveableCollection.ReplaceAt(int position, ModelElement rolePlayer)
		{
			if(rolePlayer == null || !(rolePlayer.GetType() == typeof(Statement) || rolePlayer.GetType().IsSubclassOf(typeof(Statement))))
			{
				throw new InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).ReplaceAt(position, rolePlayer);
		}

		#endregion
		#region Typed methods
		
		#region Methods

		/// <summary>
		/// This goes through the untyped ICollection.CopyTo, so array sizing and index rules are
		/// those of the underlying list.
		/// </summary>
		public void CopyTo(Statement[] array, int index)
		{ ((System.Collections.ICollection)this).CopyTo(array, index);}
		
		#endregion
		
		#region Typed Properties
		
		public int Count
		{
			get
			{
				return ((System.Collections.ICollection)this).Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return ((System.Collections.IList)this).IsReadOnly;
			}
		}

		public Statement this[int index]
		{
			get
			{
				// The cast cannot fail for entries added through this wrapper, because every
				// insertion path type-checks them.
				return ((Statement)(((System.Collections.IList)this)[index]));
			}
			set
			{
				((System.Collections.IList)this)[index] = value;
			}
		}
		
		#endregion

		#region Typed Methods

		public int Add(Statement value)
		{
			return ((System.Collections.IList)this).Add((Object)value);
		}
			
		public void Clear()
		{
			((System.Collections.IList)this).Clear();
		}

		public bool Contains(Statement value)
		{
			return ((System.Collections.IList)this).Contains((Object)value);
		}

		public int IndexOf(Statement value)
		{
			return ((System.Collections.IList)this).IndexOf((Object)value);
		}

		public void Insert(int index, Statement value)
		{
			((System.Collections.IList)this).Insert(index, (Object)value);
		}

		public void Remove(Statement value)
		{
			((System.Collections.IList)this).Remove((Object)value);
		}

		public void RemoveAt(int index)
		{
			((System.Collections.IList)this).RemoveAt(index);
		}

		/// <summary>
		/// This routes through the explicit interface member so the Statement type check still
		/// applies.
		/// </summary>
		public void Move(Statement rolePlayer, int newPosition)
		{
			((IMoveableCollection)this).Move(rolePlayer, newPosition);
		}

		public void Move(int oldPosition, int newPosition)
		{
			((IMoveableCollection)this).Move(oldPosition, newPosition);
		}
		
		public void ReplaceAt(int position, Statement rolePlayer)
		{
			((IMoveableCollection)this).ReplaceAt(position, rolePlayer);
		}

		#endregion
		#endregion
	}
	#endregion Statement moveable relationship collection
	#endregion
}
#pragma warning restore 1591
