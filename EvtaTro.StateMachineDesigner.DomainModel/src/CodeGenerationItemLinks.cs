using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	/// <summary>
	/// Defines a CodeGeneration instance contains zero or more Conditions instances through a CodeGenerationHasConditions relationship instance.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute(MetaClassGuidString, "CodeGenerationHasConditions")]
	public class CodeGenerationHasConditions : ElementLink
	{
		#region Constructors, etc.
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeGenerationHasConditions(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasConditions"/> link.
		/// </summary>
		public static CodeGenerationHasConditions CreateCodeGenerationHasConditions(Store store, RoleAssignment[] rolePlayers)
		{
			// The Store overloads always target DefaultPartition. Call the Partition overload to
			// place a link in any other partition.
			return CreateCodeGenerationHasConditions(store.DefaultPartition, rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasConditions"/> link with attributes.
		/// </summary>
		public static CodeGenerationHasConditions CreateAndInitializeCodeGenerationHasConditions(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This always targets DefaultPartition, like the plain Store overload above.
			return CreateAndInitializeCodeGenerationHasConditions(store.DefaultPartition, rolePlayers, assignments);
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeGenerationHasConditions(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasConditions"/> link.
		/// </summary>
		public static CodeGenerationHasConditions CreateCodeGenerationHasConditions(Partition partition, RoleAssignment[] rolePlayers)
		{
			// The factory is keyed by typeof, so the object it returns must be of this exact link
			// type for the cast to succeed. The rolePlayers entries must name this class's role
			// guids.
			return (CodeGenerationHasConditions)partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasConditions), rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasConditions"/> link with attributes.
		/// </summary>
		public static CodeGenerationHasConditions CreateAndInitializeCodeGenerationHasConditions(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This works the same as the plain factory, but the assignments set attribute values
			// on the new link. This relationship declares no attributes of its own here.
			return (CodeGenerationHasConditions)partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasConditions), rolePlayers, assignments);
		}
		#endregion
	
		#region MetaData
		/// <summary>
		/// The MetaClassGuidString constant.
		/// </summary>
		public const String MetaClassGuidString = "ef9b24ff-39c6-4438-9f9d-69c9e78496ac";
	
		/// <summary>
		/// The MetaClassGuid instance.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	
		/// <summary>
		/// The MetaRelationshipGuidString constant.
		/// </summary>
		public const String MetaRelationshipGuidString = "ef9b24ff-39c6-4438-9f9d-69c9e78496ac";
	
		/// <summary>
		/// The MetaRelationshipGuid instance.
		/// </summary>
		public static readonly Guid MetaRelationshipGuid = MetaClassGuid;
	
		/// <summary>
		/// The guid for the role instance pointing to the related Conditions, accessed through the Conditions role.
		/// </summary>
		public const string ConditionsMetaRoleGuidString = "96710d9c-f9cb-4e52-92eb-a3fac42e8d0c";
		/// <summary>
		/// The guid for the role instance pointing to the related Conditions, accessed through the Conditions role.
		/// </summary>
		public static readonly Guid ConditionsMetaRoleGuid = new Guid(ConditionsMetaRoleGuidString);
		/// <summary>
		/// The guid for the role instance pointing to the related CodeGeneration, accessed through the CodeGeneration role.
		/// </summary>
		public const string CodeGenerationMetaRoleGuidString = "ad65d85b-53e1-4511-bbec-f0d0f1a82e51";
		/// <summary>
		/// The guid for the role instance pointing to the related CodeGeneration, accessed through the CodeGeneration role.
		/// </summary>
		public static readonly Guid CodeGenerationMetaRoleGuid = new Guid(CodeGenerationMetaRoleGuidString);
	
		/// <summary>
		/// Accessor for the Conditions instance assigned to the Conditions role.
		/// </summary>
		[MetaObjectAttribute("96710d9c-f9cb-4e52-92eb-a3fac42e8d0c", "CodeGenerationHasConditions.Conditions")]
		[MetaRoleAttribute(@IsOptional=true, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=true, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)Int32.MaxValue)]
		public Condition Conditions
		{
			get
			{
				// The cast uses the role guid, which must match the guid in this property's
				// MetaObjectAttribute. If the two drift apart, the lookup reads a different role
				// or none. A null role player casts to null, and that null is returned as is.
				return (Condition)this.GetRolePlayer(ConditionsMetaRoleGuid);
			}
			set
			{
				// This role has PropagateRemove=true, so removing this link also removes the
				// Condition it points to. Reassigning the player here is a different operation
				// from deleting the link.
				this.SetRolePlayer(ConditionsMetaRoleGuid, value);
			}
		}
	
		/// <summary>
		/// Accessor for the CodeGeneration instance assigned to the CodeGeneration role.
		/// </summary>
		[MetaObjectAttribute("ad65d85b-53e1-4511-bbec-f0d0f1a82e51", "CodeGenerationHasConditions.CodeGeneration")]
		[MetaRoleAttribute(@IsOptional=false, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=true, @Cardinality = (Cardinality)1)]
		public CodeGeneration CodeGeneration
		{
			get
			{
				// A null role player yields null.
				return (CodeGeneration)this.GetRolePlayer(CodeGenerationMetaRoleGuid);
			}
			set
			{
				// The CodeGeneration role is the aggregating end (IsAggregate=true) and is not
				// optional. Each link therefore needs exactly one CodeGeneration, and several
				// links may share it, because the opposite cardinality is Int32.MaxValue.
				this.SetRolePlayer(CodeGenerationMetaRoleGuid, value);
			}
		}
	
		#endregion
	}

	#region CodeGenerationHasConditions ElementFactory class

	/// <summary>
	/// A class which applies to the creation of CodeGenerationHasConditions instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( CodeGenerationHasConditions ) )]
	public sealed class CodeGenerationHasConditionsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The CodeGenerationHasConditionsElementFactoryCreator constructor.
		/// </summary>
		public CodeGenerationHasConditionsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of CodeGenerationHasConditions.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new CodeGenerationHasConditions( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the CodeGenerationHasConditionsElementFactoryCreator class
		/// </summary>
		public static CodeGenerationHasConditionsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new CodeGenerationHasConditionsElementFactoryCreator( );
			}
		}
	}

	#endregion // CodeGenerationHasConditionsElementFactory

	/// <summary>
	/// Defines a CodeGeneration instance contains zero or more Statements instances through a CodeGenerationHasStatements relationship instance.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute(MetaClassGuidString, "CodeGenerationHasStatements")]
	public class CodeGenerationHasStatements : ElementLink
	{
		#region Constructors, etc.
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeGenerationHasStatements(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasStatements"/> link.
		/// </summary>
		public static CodeGenerationHasStatements CreateCodeGenerationHasStatements(Store store, RoleAssignment[] rolePlayers)
		{
			// The Store overload always targets DefaultPartition.
			return CreateCodeGenerationHasStatements(store.DefaultPartition, rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasStatements"/> link with attributes.
		/// </summary>
		public static CodeGenerationHasStatements CreateAndInitializeCodeGenerationHasStatements(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This always targets DefaultPartition.
			return CreateAndInitializeCodeGenerationHasStatements(store.DefaultPartition, rolePlayers, assignments);
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public CodeGenerationHasStatements(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasStatements"/> link.
		/// </summary>
		public static CodeGenerationHasStatements CreateCodeGenerationHasStatements(Partition partition, RoleAssignment[] rolePlayers)
		{
			// The cast relies on the factory creating an instance of
			// typeof(CodeGenerationHasStatements). The rolePlayers must use this class's role
			// guids, not those of CodeGenerationHasConditions.
			return (CodeGenerationHasStatements)partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasStatements), rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="CodeGenerationHasStatements"/> link with attributes.
		/// </summary>
		public static CodeGenerationHasStatements CreateAndInitializeCodeGenerationHasStatements(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// The assignments are applied to the new link when it is created, and the link is
			// otherwise the same as the one made by the plain factory.
			return (CodeGenerationHasStatements)partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasStatements), rolePlayers, assignments);
		}
		#endregion
	
		#region MetaData
		/// <summary>
		/// The MetaClassGuidString constant.
		/// </summary>
		public const String MetaClassGuidString = "02689381-baf9-4c8b-b822-b645fa457f40";
	
		/// <summary>
		/// The MetaClassGuid instance.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	
		/// <summary>
		/// The MetaRelationshipGuidString constant.
		/// </summary>
		public const String MetaRelationshipGuidString = "02689381-baf9-4c8b-b822-b645fa457f40";
	
		/// <summary>
		/// The MetaRelationshipGuid instance.
		/// </summary>
		public static readonly Guid MetaRelationshipGuid = MetaClassGuid;
	
		/// <summary>
		/// The guid for the role instance pointing to the related Statements, accessed through the Statements role.
		/// </summary>
		public const string StatementsMetaRoleGuidString = "88c11872-2eaf-4712-ae4b-edda6d1fe2a3";
		/// <summary>
		/// The guid for the role instance pointing to the related Statements, accessed through the Statements role.
		/// </summary>
		public static readonly Guid StatementsMetaRoleGuid = new Guid(StatementsMetaRoleGuidString);
		/// <summary>
		/// The guid for the role instance pointing to the related CodeGeneration, accessed through the CodeGeneration role.
		/// </summary>
		public const string CodeGenerationMetaRoleGuidString = "99372a91-ba7c-4720-9747-6393296c758d";
		/// <summary>
		/// The guid for the role instance pointing to the related CodeGeneration, accessed through the CodeGeneration role.
		/// </summary>
		public static readonly Guid CodeGenerationMetaRoleGuid = new Guid(CodeGenerationMetaRoleGuidString);
	
		/// <summary>
		/// Accessor for the Statements instance assigned to the Statements role.
		/// </summary>
		[MetaObjectAttribute("88c11872-2eaf-4712-ae4b-edda6d1fe2a3", "CodeGenerationHasStatements.Statements")]
		[MetaRoleAttribute(@IsOptional=true, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=true, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)Int32.MaxValue)]
		public Statement Statements
		{
			get
			{
				// A null role player yields null. The guid must match this property's
				// MetaObjectAttribute.
				return (Statement)this.GetRolePlayer(StatementsMetaRoleGuid);
			}
			set
			{
				// As with Conditions, the Statements role has PropagateRemove=true. Deleting this
				// link takes the Statement with it, so move a Statement by reassigning rather than
				// by deleting and recreating the link.
				this.SetRolePlayer(StatementsMetaRoleGuid, value);
			}
		}
	
		/// <summary>
		/// Accessor for the CodeGeneration instance assigned to the CodeGeneration role.
		/// </summary>
		[MetaObjectAttribute("99372a91-ba7c-4720-9747-6393296c758d", "CodeGenerationHasStatements.CodeGeneration")]
		[MetaRoleAttribute(@IsOptional=false, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=true, @Cardinality = (Cardinality)1)]
		public CodeGeneration CodeGeneration
		{
			get
			{
				// A null role player yields null.
				return (CodeGeneration)this.GetRolePlayer(CodeGenerationMetaRoleGuid);
			}
			set
			{
				// This is the aggregating, mandatory end with cardinality 1. Its role guid differs
				// from the one in CodeGenerationHasConditions even though the property name is the
				// same, so the two constants are not interchangeable.
				this.SetRolePlayer(CodeGenerationMetaRoleGuid, value);
			}
		}
	
		#endregion
	}

	#region CodeGenerationHasStatements ElementFactory class

	/// <summary>
	/// A class which applies to the creation of CodeGenerationHasStatements instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( CodeGenerationHasStatements ) )]
	public sealed class CodeGenerationHasStatementsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The CodeGenerationHasStatementsElementFactoryCreator constructor.
		/// </summary>
		public CodeGenerationHasStatementsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of CodeGenerationHasStatements.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new CodeGenerationHasStatements( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the CodeGenerationHasStatementsElementFactoryCreator class
		/// </summary>
		public static CodeGenerationHasStatementsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new CodeGenerationHasStatementsElementFactoryCreator( );
			}
		}
	}

	#endregion // CodeGenerationHasStatementsElementFactory

	/// <summary>
	/// Defines a Condition instance contains zero or more Transitions instances through a ConditionHasTransitions relationship instance.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute(MetaClassGuidString, "ConditionHasTransitions")]
	public class ConditionHasTransitions : ElementLink
	{
		#region Constructors, etc.
		/// <summary>
		/// Constructor.
		/// </summary>
		public ConditionHasTransitions(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="ConditionHasTransitions"/> link.
		/// </summary>
		public static ConditionHasTransitions CreateConditionHasTransitions(Store store, RoleAssignment[] rolePlayers)
		{
			// The Store overload always targets DefaultPartition.
			return CreateConditionHasTransitions(store.DefaultPartition, rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="ConditionHasTransitions"/> link with attributes.
		/// </summary>
		public static ConditionHasTransitions CreateAndInitializeConditionHasTransitions(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This always targets DefaultPartition.
			return CreateAndInitializeConditionHasTransitions(store.DefaultPartition, rolePlayers, assignments);
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public ConditionHasTransitions(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="ConditionHasTransitions"/> link.
		/// </summary>
		public static ConditionHasTransitions CreateConditionHasTransitions(Partition partition, RoleAssignment[] rolePlayers)
		{
			// The rolePlayers must supply ConditionMetaRoleGuid and TransitionsMetaRoleGuid from
			// this class.
			return (ConditionHasTransitions)partition.ElementFactory.CreateElementLink(typeof(ConditionHasTransitions), rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="ConditionHasTransitions"/> link with attributes.
		/// </summary>
		public static ConditionHasTransitions CreateAndInitializeConditionHasTransitions(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// The assignments are applied to the new link when it is created.
			return (ConditionHasTransitions)partition.ElementFactory.CreateElementLink(typeof(ConditionHasTransitions), rolePlayers, assignments);
		}
		#endregion
	
		#region MetaData
		/// <summary>
		/// The MetaClassGuidString constant.
		/// </summary>
		public const String MetaClassGuidString = "d4d56faf-4710-4425-ba36-68ff53fd040f";
	
		/// <summary>
		/// The MetaClassGuid instance.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	
		/// <summary>
		/// The MetaRelationshipGuidString constant.
		/// </summary>
		public const String MetaRelationshipGuidString = "d4d56faf-4710-4425-ba36-68ff53fd040f";
	
		/// <summary>
		/// The MetaRelationshipGuid instance.
		/// </summary>
		public static readonly Guid MetaRelationshipGuid = MetaClassGuid;
	
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public const string TransitionsMetaRoleGuidString = "3b190619-520e-4195-8fbe-0f1398e2c93c";
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public static readonly Guid TransitionsMetaRoleGuid = new Guid(TransitionsMetaRoleGuidString);
		/// <summary>
		/// The guid for the role instance pointing to the related Condition, accessed through the Condition role.
		/// </summary>
		public const string ConditionMetaRoleGuidString = "7e7a0e4b-5f1d-4e43-a089-53257969362b";
		/// <summary>
		/// The guid for the role instance pointing to the related Condition, accessed through the Condition role.
		/// </summary>
		public static readonly Guid ConditionMetaRoleGuid = new Guid(ConditionMetaRoleGuidString);
	
		/// <summary>
		/// Accessor for the Transitions instance assigned to the Transitions role.
		/// </summary>
		[MetaObjectAttribute("3b190619-520e-4195-8fbe-0f1398e2c93c", "ConditionHasTransitions.Transitions")]
		[MetaRoleAttribute(@IsOptional=true, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)Int32.MaxValue)]
		public Transition Transitions
		{
			get
			{
				// A null role player yields null. The guid must match this property's
				// MetaObjectAttribute.
				return (Transition)this.GetRolePlayer(TransitionsMetaRoleGuid);
			}
			set
			{
				// Unlike the CodeGeneration links, both ends here have PropagateRemove=false.
				// Removing this link leaves both the Transition and the Condition in the store.
				this.SetRolePlayer(TransitionsMetaRoleGuid, value);
			}
		}
	
		/// <summary>
		/// Accessor for the Condition instance assigned to the Condition role.
		/// </summary>
		[MetaObjectAttribute("7e7a0e4b-5f1d-4e43-a089-53257969362b", "ConditionHasTransitions.Condition")]
		[MetaRoleAttribute(@IsOptional=false, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)1)]
		[Browsable(false)]
		public Condition Condition
		{
			get
			{
				// A null role player yields null.
				return (Condition)this.GetRolePlayer(ConditionMetaRoleGuid);
			}
			set
			{
				// The Condition role is mandatory with cardinality 1 and is hidden from the
				// property grid by Browsable(false). A link must have its Condition assigned
				// before it is valid.
				this.SetRolePlayer(ConditionMetaRoleGuid, value);
			}
		}
	
		#endregion
	}

	/// <summary>
	/// Defines a Event instance contains zero or more Transitions instances through a EventHasTransitions relationship instance.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute(MetaClassGuidString, "EventHasTransitions")]
	public class EventHasTransitions : ElementLink
	{
		#region Constructors, etc.
		/// <summary>
		/// Constructor.
		/// </summary>
		public EventHasTransitions(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="EventHasTransitions"/> link.
		/// </summary>
		public static EventHasTransitions CreateEventHasTransitions(Store store, RoleAssignment[] rolePlayers)
		{
			// The Store overload always targets DefaultPartition.
			return CreateEventHasTransitions(store.DefaultPartition, rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="EventHasTransitions"/> link with attributes.
		/// </summary>
		public static EventHasTransitions CreateAndInitializeEventHasTransitions(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This always targets DefaultPartition.
			return CreateAndInitializeEventHasTransitions(store.DefaultPartition, rolePlayers, assignments);
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public EventHasTransitions(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="EventHasTransitions"/> link.
		/// </summary>
		public static EventHasTransitions CreateEventHasTransitions(Partition partition, RoleAssignment[] rolePlayers)
		{
			// The rolePlayers must supply EventMetaRoleGuid and TransitionsMetaRoleGuid from this
			// class.
			return (EventHasTransitions)partition.ElementFactory.CreateElementLink(typeof(EventHasTransitions), rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="EventHasTransitions"/> link with attributes.
		/// </summary>
		public static EventHasTransitions CreateAndInitializeEventHasTransitions(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// The assignments are applied to the new link when it is created.
			return (EventHasTransitions)partition.ElementFactory.CreateElementLink(typeof(EventHasTransitions), rolePlayers, assignments);
		}
		#endregion
	
		#region MetaData
		/// <summary>
		/// The MetaClassGuidString constant.
		/// </summary>
		public const String MetaClassGuidString = "141d0e6f-1d66-4cfb-93da-2a05958e0740";
	
		/// <summary>
		/// The MetaClassGuid instance.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	
		/// <summary>
		/// The MetaRelationshipGuidString constant.
		/// </summary>
		public const String MetaRelationshipGuidString = "141d0e6f-1d66-4cfb-93da-2a05958e0740";
	
		/// <summary>
		/// The MetaRelationshipGuid instance.
		/// </summary>
		public static readonly Guid MetaRelationshipGuid = MetaClassGuid;
	
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public const string TransitionsMetaRoleGuidString = "f969236d-aa8b-4f3d-b69b-7cec772b85b7";
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public static readonly Guid TransitionsMetaRoleGuid = new Guid(TransitionsMetaRoleGuidString);
		/// <summary>
		/// The guid for the role instance pointing to the related Event, accessed through the Event role.
		/// </summary>
		public const string EventMetaRoleGuidString = "312fe122-a6f2-4aaf-9a0f-5a06d327fb3f";
		/// <summary>
		/// The guid for the role instance pointing to the related Event, accessed through the Event role.
		/// </summary>
		public static readonly Guid EventMetaRoleGuid = new Guid(EventMetaRoleGuidString);
	
		/// <summary>
		/// Accessor for the Transitions instance assigned to the Transitions role.
		/// </summary>
		[MetaObjectAttribute("f969236d-aa8b-4f3d-b69b-7cec772b85b7", "EventHasTransitions.Transitions")]
		[MetaRoleAttribute(@IsOptional=true, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)Int32.MaxValue)]
		public Transition Transitions
		{
			get
			{
				// A null role player yields null. The guid must match this property's
				// MetaObjectAttribute.
				return (Transition)this.GetRolePlayer(TransitionsMetaRoleGuid);
			}
			set
			{
				// Both ends have PropagateRemove=false, so deleting the link leaves the Event and
				// the Transition in place.
				this.SetRolePlayer(TransitionsMetaRoleGuid, value);
			}
		}
	
		/// <summary>
		/// Accessor for the Event instance assigned to the Event role.
		/// </summary>
		[MetaObjectAttribute("312fe122-a6f2-4aaf-9a0f-5a06d327fb3f", "EventHasTransitions.Event")]
		[MetaRoleAttribute(@IsOptional=false, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)1)]
		[Browsable(false)]
		public Event Event
		{
			get
			{
				// A null role player yields null.
				return (Event)this.GetRolePlayer(EventMetaRoleGuid);
			}
			set
			{
				// The Event role is mandatory with cardinality 1 and is hidden from the property
				// grid by Browsable(false).
				this.SetRolePlayer(EventMetaRoleGuid, value);
			}
		}
	
		#endregion
	}

	/// <summary>
	/// Defines a Statement instance contains zero or more Transitions instances through a StatementHasTransitions relationship instance.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[MetaRelationshipAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute(MetaClassGuidString, "StatementHasTransitions")]
	public class StatementHasTransitions : ElementLink
	{
		#region Constructors, etc.
		/// <summary>
		/// Constructor.
		/// </summary>
		public StatementHasTransitions(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="StatementHasTransitions"/> link.
		/// </summary>
		public static StatementHasTransitions CreateStatementHasTransitions(Store store, RoleAssignment[] rolePlayers)
		{
			// The Store overload always targets DefaultPartition.
			return CreateStatementHasTransitions(store.DefaultPartition, rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="StatementHasTransitions"/> link with attributes.
		/// </summary>
		public static StatementHasTransitions CreateAndInitializeStatementHasTransitions(Store store, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// This always targets DefaultPartition.
			return CreateAndInitializeStatementHasTransitions(store.DefaultPartition, rolePlayers, assignments);
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public StatementHasTransitions(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
	
		/// <summary>
		/// Create a <see cref="StatementHasTransitions"/> link.
		/// </summary>
		public static StatementHasTransitions CreateStatementHasTransitions(Partition partition, RoleAssignment[] rolePlayers)
		{
			// The rolePlayers must supply StatementMetaRoleGuid and TransitionsMetaRoleGuid from
			// this class.
			return (StatementHasTransitions)partition.ElementFactory.CreateElementLink(typeof(StatementHasTransitions), rolePlayers);
		}
	
		/// <summary>
		/// Create a <see cref="StatementHasTransitions"/> link with attributes.
		/// </summary>
		public static StatementHasTransitions CreateAndInitializeStatementHasTransitions(Partition partition, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			// The assignments are applied to the new link when it is created.
			return (StatementHasTransitions)partition.ElementFactory.CreateElementLink(typeof(StatementHasTransitions), rolePlayers, assignments);
		}
		#endregion
	
		#region MetaData
		/// <summary>
		/// The MetaClassGuidString constant.
		/// </summary>
		public const String MetaClassGuidString = "f2a9a2b9-e9ac-4bb4-86e5-646f85d5bc4e";
	
		/// <summary>
		/// The MetaClassGuid instance.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	
		/// <summary>
		/// The MetaRelationshipGuidString constant.
		/// </summary>
		public const String MetaRelationshipGuidString = "f2a9a2b9-e9ac-4bb4-86e5-646f85d5bc4e";
	
		/// <summary>
		/// The MetaRelationshipGuid instance.
		/// </summary>
		public static readonly Guid MetaRelationshipGuid = MetaClassGuid;
	
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public const string TransitionsMetaRoleGuidString = "8207a7d3-5821-4937-b8d1-e5987b15add2";
		/// <summary>
		/// The guid for the role instance pointing to the related Transitions, accessed through the Transitions role.
		/// </summary>
		public static readonly Guid TransitionsMetaRoleGuid = new Guid(TransitionsMetaRoleGuidString);
		/// <summary>
		/// The guid for the role instance pointing to the related Statement, accessed through the Statement role.
		/// </summary>
		public const string StatementMetaRoleGuidString = "3b89563e-fe92-4591-ba3c-dec2743793fe";
		/// <summary>
		/// The guid for the role instance pointing to the related Statement, accessed through the Statement role.
		/// </summary>
		public static readonly Guid StatementMetaRoleGuid = new Guid(StatementMetaRoleGuidString);
	
		/// <summary>
		/// Accessor for the Transitions instance assigned to the Transitions role.
		/// </summary>
		[MetaObjectAttribute("8207a7d3-5821-4937-b8d1-e5987b15add2", "StatementHasTransitions.Transitions")]
		[MetaRoleAttribute(@IsOptional=true, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)Int32.MaxValue)]
		public Transition Transitions
		{
			get
			{
				// A null role player yields null. The guid must match this property's
				// MetaObjectAttribute.
				return (Transition)this.GetRolePlayer(TransitionsMetaRoleGuid);
			}
			set
			{
				// Both ends have PropagateRemove=false, so deleting the link leaves the Statement
				// and the Transition in place.
				this.SetRolePlayer(TransitionsMetaRoleGuid, value);
			}
		}
	
		/// <summary>
		/// Accessor for the Statement instance assigned to the Statement role.
		/// </summary>
		[MetaObjectAttribute("3b89563e-fe92-4591-ba3c-dec2743793fe", "StatementHasTransitions.Statement")]
		[MetaRoleAttribute(@IsOptional=false, IsOrdered=true, IsNavigableFrom=false, PropagateRemove=false, PropagateCopy=false, @IsAggregate=false, @Cardinality = (Cardinality)1)]
		[Browsable(false)]
		public Statement Statement
		{
			get
			{
				// A null role player yields null.
				return (Statement)this.GetRolePlayer(StatementMetaRoleGuid);
			}
			set
			{
				// The Statement role is mandatory with cardinality 1 and is hidden from the
				// property grid by Browsable(false).
				this.SetRolePlayer(StatementMetaRoleGuid, value);
			}
		}
	
		#endregion
	}
}
