using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region TransitionMoveableCollection class

	/// <summary>
	/// CLI Requirement: To support CLS Compliance for public methods.
	/// </summary>
	[System.CLSCompliant(true)]
	public sealed class TransitionMoveableCollection : IMoveableCollection
	{
		#region Constructor
		/// <summary>
		/// Instantiates a moveable collection based on a many-many ElementLink .
		/// Instead of the keyword "new" use the ElementLink's GetMoveableRolePlayers method to instantiate the class.
		/// </summary>
		public TransitionMoveableCollection( ModelElement counterpart, System.Guid sourceMetaRoleGuid, System.Guid targetMetaRoleGuid )
		{
			counterpartMember = counterpart;
			// The roles are looked up once, here, in the partition's metadata directory. Both
			// GUIDs must name roles of the same relationship so that GetMoveableRolePlayers can
			// resolve the list later.
			sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole( sourceMetaRoleGuid );
			targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole( targetMetaRoleGuid );
		}
		#endregion
		#region Members
		private ModelElement counterpartMember = null;
		private MetaRoleInfo sourceRoleMember = null;
		private MetaRoleInfo targetRoleMember = null;
		/// <summary>
		/// The counterpart for this collection. This is the ModelElement from which the GetMoveableRolePlayers was called.
		/// </summary>
		public ModelElement Counterpart
		{
			get
			{
				return counterpartMember;
			}
		}
		/// <summary>
		/// MetaRoleInfo tied to this collection
		/// </summary>
		public MetaRoleInfo SourceRole
		{
			get
			{
				return sourceRoleMember;
			}
		}
		/// <summary>
		/// MetaRoleInfo tied to this collection
		/// </summary>
		public MetaRoleInfo TargetRole
		{
			get
			{
				return targetRoleMember;
			}
		}
		#endregion
		#region IEnumerable Members
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Every member fetches the live role-player list from Counterpart again instead of
			// keeping a copy, so changes made through other paths show up at once, and Count can
			// differ between two calls.
			return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).GetEnumerator();
		}
		void System.Collections.ICollection.CopyTo( System.Array array, int index )
		{
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).CopyTo( array, index );
		}
		int System.Collections.ICollection.Count
		{
			get { return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Count; }
		}
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).IsSynchronized; }
		}
		object System.Collections.ICollection.SyncRoot
		{
			get { return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).SyncRoot; }
		}
		#endregion
		#region IList Members
		bool System.Collections.IList.IsFixedSize
		{
			get { return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).IsFixedSize; }
		}
		bool System.Collections.IList.IsReadOnly
		{
			get { return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).IsReadOnly; }
		}
		object System.Collections.IList.this[int index]
		{
			get
			{
				return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole )[index];
			}
			set
			{
				// The type is checked before the list is fetched, so a wrong value throws
				// InvalidCastException without touching the model. A null value also fails the
				// 'is' test and throws the same exception.
				if( ! ( value is Transition ) )
				{
					throw new System.InvalidCastException();
				}
				Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole )[index] = value;
			}
		}
		int System.Collections.IList.Add( object value )
		{
			if( ! ( value is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Add( value );

		}
		void System.Collections.IList.Clear()
		{
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Clear();
		}
		bool System.Collections.IList.Contains( object value )
		{
			// A non-Transition argument, including null, throws here instead of returning false.
			if( ! ( value is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Contains( value );
		}
		int System.Collections.IList.IndexOf( object value )
		{
			// A non-Transition argument, including null, throws here instead of returning -1.
			if( ! ( value is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			return Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).IndexOf( value );
		}
		void System.Collections.IList.Insert( int index, object value )
		{
			if( ! ( value is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Insert( index, value );
		}
		void System.Collections.IList.Remove( object value )
		{
			if( ! ( value is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Remove( value );
		}
		void System.Collections.IList.RemoveAt( int index )
		{
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).RemoveAt( index );
		}
		#endregion
		#region IMoveableCollection Members
		void IMoveableCollection.Move( ModelElement rolePlayer, int newPosition )
		{
			// Only Transition role players may be moved. Null is rejected with
			// InvalidCastException.
			if( ! ( rolePlayer is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Move( rolePlayer, newPosition );
		}
		void IMoveableCollection.Move( int oldPosition, int newPosition )
		{
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).Move( oldPosition, newPosition );
		}
		void IMoveableCollection.ReplaceAt( int position, ModelElement rolePlayer )
		{
			if( ! ( rolePlayer is Transition ) )
			{
				throw new System.InvalidCastException();
			}
			Counterpart.GetMoveableRolePlayers( SourceRole, TargetRole ).ReplaceAt( position, rolePlayer );
		}
		#endregion
		#region Strongly Typed IList Implementation
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void CopyTo( Transition[] array, int index )
		{
			( ( System.Collections.ICollection )this ).CopyTo( array, index );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public int Count
		{
			get
			{
				// The typed members go through the explicit interface members so that the
				// Transition checks live in one place.
				return ( ( System.Collections.ICollection )this ).Count;
			}
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public bool IsReadOnly
		{
			get
			{
				return ( ( System.Collections.IList )this ).IsReadOnly;
			}
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public Transition this[int index]
		{
			get
			{
				// The cast relies on the underlying list holding only Transitions, which the
				// checked setters and Add keep true for changes made through this class.
				return ( Transition )( ( System.Collections.IList )this )[index];
			}
			set
			{
				( ( System.Collections.IList )this )[index] = value;
			}
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public int Add( Transition value )
		{
			// A Transition argument passes the type check. Null still throws InvalidCastException
			// there.
			return ( ( System.Collections.IList )this ).Add( value );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void Clear()
		{
			( ( System.Collections.IList )this ).Clear();
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public bool Contains( Transition value )
		{
			return ( ( System.Collections.IList )this ).Contains( value );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public int IndexOf( Transition value )
		{
			return ( ( System.Collections.IList )this ).IndexOf( value );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void Insert( int index, Transition value )
		{
			( ( System.Collections.IList )this ).Insert( index, value );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>
		public void Remove( Transition value )
		{
			( ( System.Collections.IList )this ).Remove( value );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void RemoveAt( int index )
		{
			( ( System.Collections.IList )this ).RemoveAt( index );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void Move( Transition rolePlayer, int newPosition )
		{
			( ( IMoveableCollection )this ).Move( rolePlayer, newPosition );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void Move( int oldPosition, int newPosition )
		{
			( ( IMoveableCollection )this ).Move( oldPosition, newPosition );
		}
		/// <summary>
		/// The strongly typed moveable list of role players.
		/// </summary>

		public void ReplaceAt( int position, Transition rolePlayer )
		{
			( ( IMoveableCollection )this ).ReplaceAt( position, rolePlayer );
		}
		#endregion
	}
	#endregion // TransitionMoveableCollection
	#region Transition ElementFactory class

	/// <summary>
	/// A class which applies to the creation of Transition instances.
	/// This binds the TransitionElementFactory to a ModelMetaData class within the Microsoft.VisualStudio.Modeling core framework.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( Transition ) )]
	public sealed class TransitionElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The TransitionElementFactoryCreator constructor.
		/// </summary>
		public TransitionElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of Transition.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			// This creator is bound to Transition by the ElementFactoryCreatorFor attribute. The
			// framework passes in the target partition and data bag.
			return new Transition( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the TransitionElementFactoryCreator class
		/// </summary>
		public static TransitionElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new TransitionElementFactoryCreator( );
			}
		}
	}

	#endregion // TransitionElementFactory
	#region StateHasActivities ElementLink class

	/// <summary>
	/// A class which provides the basic API for the StateHasActivities ElementLink.
	/// </summary>
	[System.Serializable()]
	[System.CLSCompliant( true )]
	[MetaObjectAttribute( "9e1cf3d5-bc73-4b8a-bfe7-6c2e827d9fbb", "StateHasActivities" )]
	[MetaRelationshipAttribute( "9aa673e2-1f4b-4b7c-a885-1c7c85033f4e" )]
	public class StateHasActivities : ElementLink
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public StateHasActivities( Store store, ModelDataBag bag )
			:
			 base( store.DefaultPartition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public static StateHasActivities CreateStateHasActivities( Store store, RoleAssignment[] rolePlayers )
		{
			// The Store overloads use the store's DefaultPartition. Links in other partitions need
			// the Partition overloads.
			return CreateStateHasActivities( store.DefaultPartition, rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public static StateHasActivities CreateAndInitializeStateHasActivities( Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return CreateAndInitializeStateHasActivities( store.DefaultPartition, rolePlayers, assignments );
		}
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public StateHasActivities( Partition partition, ModelDataBag bag )
			:
			 base( partition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public static StateHasActivities CreateStateHasActivities( Partition partition, RoleAssignment[] rolePlayers )
		{
			// Creation goes through the partition's element factory, which uses the creator
			// registered for this type. The cast assumes that creator returns a
			// StateHasActivities.
			return ( StateHasActivities )partition.ElementFactory.CreateElementLink( typeof( StateHasActivities ), rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateHasActivities ElementLink.
		/// </summary>
		public static StateHasActivities CreateAndInitializeStateHasActivities( Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return ( StateHasActivities )partition.ElementFactory.CreateElementLink( typeof( StateHasActivities ), rolePlayers, assignments );
		}
		#endregion // Constructor
		#region MetaClass

		/// <summary>
		/// MetaClassGuid must stay declared above MetaRelationshipGuid. Static readonly fields
		/// initialize in textual order, and a later MetaClassGuid would be read as Guid.Empty.
		/// </summary>
		public new readonly static System.Guid MetaClassGuid = new System.Guid( MetaClassGuidString );

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new readonly static System.Guid MetaRelationshipGuid = StateHasActivities.MetaClassGuid;
		/// <summary>
		/// This string must match the MetaObjectAttribute on the class. Both identify the same
		/// relationship to the modeling framework.
		/// </summary>
		public const string MetaClassGuidString = "9e1cf3d5-bc73-4b8a-bfe7-6c2e827d9fbb";

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new const string MetaRelationshipGuidString = StateHasActivities.MetaClassGuidString;
		#endregion // MetaClass
		#region ActivitiesMetaRole
		public const string ActivitiesMetaRoleGuidString = "284b7787-a1e6-40dd-afce-9c724412d934";
		/// <summary>
		/// The literal repeats ActivitiesMetaRoleGuidString and the property's MetaObjectAttribute.
		/// All three must be changed together.
		/// </summary>
		public readonly static System.Guid ActivitiesMetaRoleGuid = new System.Guid( "284b7787-a1e6-40dd-afce-9c724412d934" );

		/// <summary>
		/// StateHasActivities.Activities is a moveable, many-to-many relationship 
		/// that links a State (state) with many StateActivities (activities).
		/// </summary>
		/// A State contains 0..N StateActivities .
		/// A StateActivity is contained by a single State .
		[MetaRoleAttribute( IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = true, PropagateCopy = false, Cardinality = Cardinality.Unbounded )]
		[MetaObjectAttribute( "284b7787-a1e6-40dd-afce-9c724412d934", "StateHasActivities.Activities" )]
		public StateActivity Activities
		{
			// The role player is read by role GUID and cast, so the element in this role must be a
			// StateActivity.
			get { return ( StateActivity )GetRolePlayer( StateHasActivities.ActivitiesMetaRoleGuid ); }
			set { SetRolePlayer( StateHasActivities.ActivitiesMetaRoleGuid, value ); }
		}
		#endregion
		#region StateMetaRole
		public const string StateMetaRoleGuidString = "3639bf65-ff54-4893-82a8-c2ce1ec7cd8b";
		/// <summary>
		/// The literal repeats StateMetaRoleGuidString and the property's MetaObjectAttribute. All
		/// three must be changed together.
		/// </summary>
		public readonly static System.Guid StateMetaRoleGuid = new System.Guid( "3639bf65-ff54-4893-82a8-c2ce1ec7cd8b" );

		/// <summary>
		/// StateHasActivities.State is a moveable, many-to-many relationship 
		/// that links a State (state) with many StateActivities (activities).
		/// </summary>
		/// A State contains 0..N StateActivities .
		/// A StateActivity is contained by a single State .
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = true, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "3639bf65-ff54-4893-82a8-c2ce1ec7cd8b", "StateHasActivities.State" )]
		public State State
		{
			// The State role is marked IsAggregate, and the Activities role is marked
			// PropagateRemove. Together they mark the State as the owner of its activities.
			get { return ( State )GetRolePlayer( StateHasActivities.StateMetaRoleGuid ); }
			set { SetRolePlayer( StateHasActivities.StateMetaRoleGuid, value ); }
		}
		#endregion
	}

	#endregion // StateHasActivities ElementLink
	#region StateHasActivities ElementFactory class

	/// <summary>
	/// A class which applies to the creation of StateHasActivities instances.
	/// This binds the StateHasActivitiesElementFactory to a ModelMetaData class within the Microsoft.VisualStudio.Modeling core framework.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( StateHasActivities ) )]
	public sealed class StateHasActivitiesElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The StateHasActivitiesElementFactoryCreator constructor.
		/// </summary>
		public StateHasActivitiesElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of StateHasActivities.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new StateHasActivities( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the StateHasActivitiesElementFactoryCreator class
		/// </summary>
		public static StateHasActivitiesElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new StateHasActivitiesElementFactoryCreator( );
			}
		}
	}

	#endregion // StateHasActivitiesElementFactory
	#region StateMachineHasStartState ElementLink class

	/// <summary>
	/// A class which provides the basic API for the StateMachineHasStartState ElementLink.
	/// </summary>
	[System.Serializable()]
	[System.CLSCompliant( true )]
	[MetaObjectAttribute( "91fb4295-ca7a-4ebd-a696-53d8975a3144", "StateMachineHasStartState" )]
	[MetaRelationshipAttribute( "9aa673e2-1f4b-4b7c-a885-1c7c85033f4e" )]
	public class StateMachineHasStartState : ElementLink
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public StateMachineHasStartState( Store store, ModelDataBag bag )
			:
			 base( store.DefaultPartition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public static StateMachineHasStartState CreateStateMachineHasStartState( Store store, RoleAssignment[] rolePlayers )
		{
			return CreateStateMachineHasStartState( store.DefaultPartition, rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public static StateMachineHasStartState CreateAndInitializeStateMachineHasStartState( Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return CreateAndInitializeStateMachineHasStartState( store.DefaultPartition, rolePlayers, assignments );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public StateMachineHasStartState( Partition partition, ModelDataBag bag )
			:
			 base( partition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public static StateMachineHasStartState CreateStateMachineHasStartState( Partition partition, RoleAssignment[] rolePlayers )
		{
			// Creation goes through the partition's element factory, which uses the creator
			// registered for this type. The cast assumes that creator returns a
			// StateMachineHasStartState.
			return ( StateMachineHasStartState )partition.ElementFactory.CreateElementLink( typeof( StateMachineHasStartState ), rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasStartState ElementLink.
		/// </summary>
		public static StateMachineHasStartState CreateAndInitializeStateMachineHasStartState( Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return ( StateMachineHasStartState )partition.ElementFactory.CreateElementLink( typeof( StateMachineHasStartState ), rolePlayers, assignments );
		}
		#endregion // Constructor
		#region MetaClass

		/// <summary>
		/// MetaClassGuid must stay declared above MetaRelationshipGuid. Static readonly fields
		/// initialize in textual order, and a later MetaClassGuid would be read as Guid.Empty.
		/// </summary>
		public new readonly static System.Guid MetaClassGuid = new System.Guid( MetaClassGuidString );

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new readonly static System.Guid MetaRelationshipGuid = StateMachineHasStartState.MetaClassGuid;
		public const string MetaClassGuidString = "91fb4295-ca7a-4ebd-a696-53d8975a3144";

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new const string MetaRelationshipGuidString = StateMachineHasStartState.MetaClassGuidString;
		#endregion // MetaClass
		#region StartStateMetaRole
		public const string StartStateMetaRoleGuidString = "59555d4c-481f-4de3-a716-e513f18a1e1a";
		/// <summary>
		/// The literal repeats StartStateMetaRoleGuidString and the property's MetaObjectAttribute.
		/// All three must be changed together.
		/// </summary>
		public readonly static System.Guid StartStateMetaRoleGuid = new System.Guid( "59555d4c-481f-4de3-a716-e513f18a1e1a" );

		/// <summary>
		/// StateMachineHasStartState.StartState is a moveable, many-to-many relationship 
		/// that links a StateMachine (stateMachine) with many StartStates (startState).
		/// </summary>
		/// A StateMachine contains 1..1 StartStates .
		/// A StartState is contained by a single StateMachine .
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "59555d4c-481f-4de3-a716-e513f18a1e1a", "StateMachineHasStartState.StartState" )]
		public StartState StartState
		{
			// Neither role of this link is marked IsAggregate or PropagateRemove, so the link
			// marks no owner of the start state.
			get { return ( StartState )GetRolePlayer( StateMachineHasStartState.StartStateMetaRoleGuid ); }
			set { SetRolePlayer( StateMachineHasStartState.StartStateMetaRoleGuid, value ); }
		}
		#endregion
		#region StateMachineMetaRole
		public const string StateMachineMetaRoleGuidString = "cfb8e125-9653-4b7d-b2e7-0f88ac0ffa6f";
		/// <summary>
		/// The literal repeats StateMachineMetaRoleGuidString and the property's
		/// MetaObjectAttribute. All three must be changed together.
		/// </summary>
		public readonly static System.Guid StateMachineMetaRoleGuid = new System.Guid( "cfb8e125-9653-4b7d-b2e7-0f88ac0ffa6f" );

		/// <summary>
		/// StateMachineHasStartState.StateMachine is a moveable, many-to-many relationship 
		/// that links a StateMachine (stateMachine) with many StartStates (startState).
		/// </summary>
		/// A StateMachine contains 1..1 StartStates .
		/// A StartState is contained by a single StateMachine .
		[System.ComponentModel.Browsable( false )]
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "cfb8e125-9653-4b7d-b2e7-0f88ac0ffa6f", "StateMachineHasStartState.StateMachine" )]
		public StateMachine StateMachine
		{
			get { return ( StateMachine )GetRolePlayer( StateMachineHasStartState.StateMachineMetaRoleGuid ); }
			set { SetRolePlayer( StateMachineHasStartState.StateMachineMetaRoleGuid, value ); }
		}
		#endregion
	}

	#endregion // StateMachineHasStartState ElementLink
	#region StateMachineHasStartState ElementFactory class

	/// <summary>
	/// A class which applies to the creation of StateMachineHasStartState instances.
	/// This binds the StateMachineHasStartStateElementFactory to a ModelMetaData class within the Microsoft.VisualStudio.Modeling core framework.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( StateMachineHasStartState ) )]
	public sealed class StateMachineHasStartStateElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The StateMachineHasStartStateElementFactoryCreator constructor.
		/// </summary>
		public StateMachineHasStartStateElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of StateMachineHasStartState.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new StateMachineHasStartState( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the StateMachineHasStartStateElementFactoryCreator class
		/// </summary>
		public static StateMachineHasStartStateElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new StateMachineHasStartStateElementFactoryCreator( );
			}
		}
	}

	#endregion // StateMachineHasStartStateElementFactory
	#region StateMachineHasCodeGeneration ElementLink class

	/// <summary>
	/// A class which provides the basic API for the StateMachineHasCodeGeneration ElementLink.
	/// </summary>
	[System.Serializable()]
	[System.CLSCompliant( true )]
	[MetaObjectAttribute( "76094189-c912-4e7d-bbfe-00455b6cc12d", "StateMachineHasCodeGeneration" )]
	[MetaRelationshipAttribute( "9aa673e2-1f4b-4b7c-a885-1c7c85033f4e" )]
	public class StateMachineHasCodeGeneration : ElementLink
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public StateMachineHasCodeGeneration( Store store, ModelDataBag bag )
			:
			 base( store.DefaultPartition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public static StateMachineHasCodeGeneration CreateStateMachineHasCodeGeneration( Store store, RoleAssignment[] rolePlayers )
		{
			return CreateStateMachineHasCodeGeneration( store.DefaultPartition, rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public static StateMachineHasCodeGeneration CreateAndInitializeStateMachineHasCodeGeneration( Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return CreateAndInitializeStateMachineHasCodeGeneration( store.DefaultPartition, rolePlayers, assignments );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public StateMachineHasCodeGeneration( Partition partition, ModelDataBag bag )
			:
			 base( partition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public static StateMachineHasCodeGeneration CreateStateMachineHasCodeGeneration( Partition partition, RoleAssignment[] rolePlayers )
		{
			// Creation goes through the partition's element factory, which uses the creator
			// registered for this type. The cast assumes that creator returns a
			// StateMachineHasCodeGeneration.
			return ( StateMachineHasCodeGeneration )partition.ElementFactory.CreateElementLink( typeof( StateMachineHasCodeGeneration ), rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the StateMachineHasCodeGeneration ElementLink.
		/// </summary>
		public static StateMachineHasCodeGeneration CreateAndInitializeStateMachineHasCodeGeneration( Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return ( StateMachineHasCodeGeneration )partition.ElementFactory.CreateElementLink( typeof( StateMachineHasCodeGeneration ), rolePlayers, assignments );
		}
		#endregion // Constructor
		#region MetaClass

		/// <summary>
		/// MetaClassGuid must stay declared above MetaRelationshipGuid. Static readonly fields
		/// initialize in textual order, and a later MetaClassGuid would be read as Guid.Empty.
		/// </summary>
		public new readonly static System.Guid MetaClassGuid = new System.Guid( MetaClassGuidString );

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new readonly static System.Guid MetaRelationshipGuid = StateMachineHasCodeGeneration.MetaClassGuid;
		public const string MetaClassGuidString = "76094189-c912-4e7d-bbfe-00455b6cc12d";

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new const string MetaRelationshipGuidString = StateMachineHasCodeGeneration.MetaClassGuidString;
		#endregion // MetaClass
		#region CodeGenerationMetaRole
		public const string CodeGenerationMetaRoleGuidString = "2194d0fe-c94f-4036-8fae-f590a7ac97fe";
		/// <summary>
		/// The literal repeats CodeGenerationMetaRoleGuidString and the property's
		/// MetaObjectAttribute. All three must be changed together.
		/// </summary>
		public readonly static System.Guid CodeGenerationMetaRoleGuid = new System.Guid( "2194d0fe-c94f-4036-8fae-f590a7ac97fe" );

		/// <summary>
		/// StateMachineHasCodeGeneration.CodeGeneration is a moveable, many-to-many relationship 
		/// that links a StateMachine (stateMachine) with many CodeGenerations (codeGeneration).
		/// </summary>
		/// A StateMachine contains 1..1 CodeGenerations .
		/// A CodeGeneration is contained by a single StateMachine .
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = true, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "2194d0fe-c94f-4036-8fae-f590a7ac97fe", "StateMachineHasCodeGeneration.CodeGeneration" )]
		public CodeGeneration CodeGeneration
		{
			// The CodeGeneration role is marked PropagateRemove, and the StateMachine role is
			// marked IsAggregate, so the state machine owns its code-generation settings.
			get { return ( CodeGeneration )GetRolePlayer( StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid ); }
			set { SetRolePlayer( StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, value ); }
		}
		#endregion
		#region StateMachineMetaRole
		public const string StateMachineMetaRoleGuidString = "479f22a1-01d0-43c4-8851-a7486ce33645";
		/// <summary>
		/// The literal repeats StateMachineMetaRoleGuidString and the property's
		/// MetaObjectAttribute. All three must be changed together.
		/// </summary>
		public readonly static System.Guid StateMachineMetaRoleGuid = new System.Guid( "479f22a1-01d0-43c4-8851-a7486ce33645" );

		/// <summary>
		/// StateMachineHasCodeGeneration.StateMachine is a moveable, many-to-many relationship 
		/// that links a StateMachine (stateMachine) with many CodeGenerations (codeGeneration).
		/// </summary>
		/// A StateMachine contains 1..1 CodeGenerations .
		/// A CodeGeneration is contained by a single StateMachine .
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = true, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "479f22a1-01d0-43c4-8851-a7486ce33645", "StateMachineHasCodeGeneration.StateMachine" )]
		public StateMachine StateMachine
		{
			get { return ( StateMachine )GetRolePlayer( StateMachineHasCodeGeneration.StateMachineMetaRoleGuid ); }
			set { SetRolePlayer( StateMachineHasCodeGeneration.StateMachineMetaRoleGuid, value ); }
		}
		#endregion
	}

	#endregion // StateMachineHasCodeGeneration ElementLink
	#region StateMachineHasCodeGeneration ElementFactory class

	/// <summary>
	/// A class which applies to the creation of StateMachineHasCodeGeneration instances.
	/// This binds the StateMachineHasCodeGenerationElementFactory to a ModelMetaData class within the Microsoft.VisualStudio.Modeling core framework.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( StateMachineHasCodeGeneration ) )]
	public sealed class StateMachineHasCodeGenerationElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The StateMachineHasCodeGenerationElementFactoryCreator constructor.
		/// </summary>
		public StateMachineHasCodeGenerationElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of StateMachineHasCodeGeneration.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new StateMachineHasCodeGeneration( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the StateMachineHasCodeGenerationElementFactoryCreator class
		/// </summary>
		public static StateMachineHasCodeGenerationElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new StateMachineHasCodeGenerationElementFactoryCreator( );
			}
		}
	}

	#endregion // StateMachineHasCodeGenerationElementFactory
	#region CodeGenerationHasEvents ElementLink class

	/// <summary>
	/// A class which provides the basic API for the CodeGenerationHasEvents ElementLink.
	/// </summary>
	[System.Serializable()]
	[System.CLSCompliant( true )]
	[MetaObjectAttribute( "728d1702-4f8d-498a-8a3c-127484471d1b", "CodeGenerationHasEvents" )]
	[MetaRelationshipAttribute( "9aa673e2-1f4b-4b7c-a885-1c7c85033f4e" )]
	public class CodeGenerationHasEvents : ElementLink
	{
		#region Constructor
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public CodeGenerationHasEvents( Store store, ModelDataBag bag )
			:
			 base( store.DefaultPartition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public static CodeGenerationHasEvents CreateCodeGenerationHasEvents( Store store, RoleAssignment[] rolePlayers )
		{
			return CreateCodeGenerationHasEvents( store.DefaultPartition, rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public static CodeGenerationHasEvents CreateAndInitializeCodeGenerationHasEvents( Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return CreateAndInitializeCodeGenerationHasEvents( store.DefaultPartition, rolePlayers, assignments );
		}
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public CodeGenerationHasEvents( Partition partition, ModelDataBag bag )
			:
			 base( partition, bag )
		{
		}
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public static CodeGenerationHasEvents CreateCodeGenerationHasEvents( Partition partition, RoleAssignment[] rolePlayers )
		{
			// Creation goes through the partition's element factory, which uses the creator
			// registered for this type. The cast assumes that creator returns a
			// CodeGenerationHasEvents.
			return ( CodeGenerationHasEvents )partition.ElementFactory.CreateElementLink( typeof( CodeGenerationHasEvents ), rolePlayers );
		}
		/// <summary>
		/// Creates an instance of the CodeGenerationHasEvents ElementLink.
		/// </summary>
		public static CodeGenerationHasEvents CreateAndInitializeCodeGenerationHasEvents( Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments )
		{
			return ( CodeGenerationHasEvents )partition.ElementFactory.CreateElementLink( typeof( CodeGenerationHasEvents ), rolePlayers, assignments );
		}
		#endregion // Constructor
		#region MetaClass

		/// <summary>
		/// MetaClassGuid must stay declared above MetaRelationshipGuid. Static readonly fields
		/// initialize in textual order, and a later MetaClassGuid would be read as Guid.Empty.
		/// </summary>
		public new readonly static System.Guid MetaClassGuid = new System.Guid( MetaClassGuidString );

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new readonly static System.Guid MetaRelationshipGuid = CodeGenerationHasEvents.MetaClassGuid;
		public const string MetaClassGuidString = "728d1702-4f8d-498a-8a3c-127484471d1b";

		/// <summary>
		/// The meta relationship GUID that was specified when this DSL was loaded.
		/// </summary>
		public new const string MetaRelationshipGuidString = CodeGenerationHasEvents.MetaClassGuidString;
		#endregion // MetaClass
		#region EventsMetaRole
		public const string EventsMetaRoleGuidString = "f338b843-d397-4a3b-aea9-a2368825559c";
		/// <summary>
		/// The literal repeats EventsMetaRoleGuidString and the property's MetaObjectAttribute. All
		/// three must be changed together.
		/// </summary>
		public readonly static System.Guid EventsMetaRoleGuid = new System.Guid( "f338b843-d397-4a3b-aea9-a2368825559c" );

		/// <summary>
		/// CodeGenerationHasEvents.Events is a moveable, many-to-many relationship 
		/// that links a CodeGeneration (codeGeneration) with many Events (events).
		/// </summary>
		/// A CodeGeneration contains 0..N Events .
		/// A Event is contained by a single CodeGeneration .
		[MetaObjectAttribute( "f338b843-d397-4a3b-aea9-a2368825559c", "CodeGenerationHasEvents.Events" )]
		[MetaRoleAttribute( IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = true, PropagateCopy = false, Cardinality = Cardinality.Unbounded )]
		public Event Events
		{
			// The Events role is marked PropagateRemove, and the CodeGeneration role is marked
			// IsAggregate, so the code-generation settings own their events.
			get { return ( Event )GetRolePlayer( CodeGenerationHasEvents.EventsMetaRoleGuid ); }
			set { SetRolePlayer( CodeGenerationHasEvents.EventsMetaRoleGuid, value ); }
		}
		#endregion
		#region CodeGenerationMetaRole
		public const string CodeGenerationMetaRoleGuidString = "25ced58f-f6db-46f2-86b6-429c15e609b3";
		/// <summary>
		/// The literal repeats CodeGenerationMetaRoleGuidString and the property's
		/// MetaObjectAttribute. All three must be changed together.
		/// </summary>
		public readonly static System.Guid CodeGenerationMetaRoleGuid = new System.Guid( "25ced58f-f6db-46f2-86b6-429c15e609b3" );

		/// <summary>
		/// CodeGenerationHasEvents.CodeGeneration is a moveable, many-to-many relationship 
		/// that links a CodeGeneration (codeGeneration) with many Events (events).
		/// </summary>
		/// A CodeGeneration contains 0..N Events .
		/// A Event is contained by a single CodeGeneration .
		[MetaRoleAttribute( IsOptional = false, IsOrdered = true, IsAggregate = true, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Cardinality.One )]
		[MetaObjectAttribute( "25ced58f-f6db-46f2-86b6-429c15e609b3", "CodeGenerationHasEvents.CodeGeneration" )]
		public CodeGeneration CodeGeneration
		{
			get { return ( CodeGeneration )GetRolePlayer( CodeGenerationHasEvents.CodeGenerationMetaRoleGuid ); }
			set { SetRolePlayer( CodeGenerationHasEvents.CodeGenerationMetaRoleGuid, value ); }
		}
		#endregion
	}

	#endregion // CodeGenerationHasEvents ElementLink
	#region CodeGenerationHasEvents ElementFactory class

	/// <summary>
	/// A class which applies to the creation of CodeGenerationHasEvents instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( CodeGenerationHasEvents ) )]
	public sealed class CodeGenerationHasEventsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The CodeGenerationHasEventsElementFactoryCreator constructor.
		/// </summary>
		public CodeGenerationHasEventsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of CodeGenerationHasEvents.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new CodeGenerationHasEvents( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the CodeGenerationHasEventsElementFactoryCreator class
		/// </summary>
		public static CodeGenerationHasEventsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new CodeGenerationHasEventsElementFactoryCreator( );
			}
		}
	}

	#endregion // CodeGenerationHasEventsElementFactory
}
