/*
 * Defines the Statement element of a modeling store and covers how instances are created in a
 * partition, how a new one gets a default display name, how its Notation text is stored through a
 * field handler, and how it links to a CodeGeneration owner and to ordered Transitions and
 * StateActivities. Creation goes through the partition's ElementFactory rather than straight
 * through the constructors. Writes to Notation go through one static handler that raises change
 * notifications around each store write. The name counter is static, so every Statement instance
 * shares it, and it is seeded from the element directory on first use.
 */
namespace EvtaTro.StateMachineDesigner.DomainModel
{
    using System;
    using System.CodeDom;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Microsoft.VisualStudio.Modeling;

    [Serializable]
	[CLSCompliant(true)]
	[MetaClassAttribute("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObjectAttribute("dc4d99f5-03a8-4088-82ca-bcf9fcff8e54", "Statement")]
	public class Statement : NamedElement
	{
		#region Constructors, Domain Class Id and Factory methods
		
		/// <summary>
		/// This id string matches the MetaObjectAttribute id; MetaClassGuid is parsed from it and
		/// GenerateName uses it to count existing Statement elements.
		/// </summary>
		public const string MetaClassGuidString = "dc4d99f5-03a8-4088-82ca-bcf9fcff8e54";
		public static readonly Guid MetaClassGuid = new Guid(global::EvtaTro.StateMachineDesigner.DomainModel.Statement.MetaClassGuidString);

		/// <summary>
		/// Initializes a new instance of Statement.
		/// </summary>
		/// <param name="store">Store in which the new instance will be created.</param>
		/// <param name="bag">ModelDataBag for new instance.</param>
		public Statement(Store store, ModelDataBag bag)
			: 
			base(store.DefaultPartition, bag)
		{
		}
		
		/// <summary>
		/// Creates a new Statement in specified store.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		public static Statement CreateStatement(Store store)
		{
			// The store overloads only pick the default partition; the partition overloads do the
			// actual creation.
			return CreateStatement(store.DefaultPartition);
		}
		
		/// <summary>
		/// Creates a new Statement using specified assignments.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="assignments">AttributeAssignments to be used in element initialization.</param>
		public static Statement CreateAndInitializeStatement(Store store, params AttributeAssignment[] assignments)
		{
			return CreateAndInitializeStatement(store.DefaultPartition, assignments);
		}
		/// <summary>
		/// Initializes a new instance of Statement.
		/// </summary>
		/// <param name="partition">Partition in which the new instance will be created.</param>
		/// <param name="bag">ModelDataBag for new instance.</param>
		public Statement(Partition partition, ModelDataBag bag)
			: 
			base(partition, bag)
		{
		}
		
		/// <summary>
		/// Creates a new Statement in specified partition using the default constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		public static Statement CreateStatement(Partition partition)
		{
			// The element factory builds the instance, and the result is cast to Statement.
			return (Statement)partition.ElementFactory.CreateElement(typeof(Statement));
		}
		
		/// <summary>
		/// Creates a new Statement using specified assignments.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="assignments">AttributeAssignments to be used in element initialization.</param>
		public static Statement CreateAndInitializeStatement(Partition partition, params AttributeAssignment[] assignments)
		{
			return (Statement)partition.ElementFactory.CreateElement(typeof(Statement), assignments);
		}
		/// <summary>
		/// MetaAttribute guids for Statement.
		/// </summary>
		public const string NotationMetaAttributeGuidString = "320c4770-4148-4ab5-9c90-efd526854720";
		public static readonly Guid NotationMetaAttributeGuid = new Guid("320c4770-4148-4ab5-9c90-efd526854720");
		#endregion
		#region Per instance fields.
		/// <summary>
		/// Because count is static, all Statements share one counter; zero means it has not been
		/// seeded yet.
		/// </summary>
		private static int count = 0;
		private string notationPropertyStorage = global::System.String.Empty;
		#endregion
		#region Properties
		#region RootName
		
		/// <summary>
		/// RootName of Statement.
		/// </summary>
		public override string RootName
		{
			get
			{
				return "Statement";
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
			// While count is zero, it is seeded with the number of Statement elements already in
			// this partition. Example: with 3 existing statements and the fallback format,
			// rootName "Statement" yields "Statement 3" and count becomes 4.
			if (count == 0)
			count = Partition.ElementDirectory.GetElements(MetaClassGuid).Count;
			string resourceTypeName = GetType().Namespace + ".DomainModel_Resource";
			Type resourcesType = System.Reflection.Assembly.GetAssembly(GetType()).GetType(resourceTypeName, false);
			// The format is looked up in this order: NewObjectName on the namespace's
			// DomainModel_Resource type, then NewConceptName on Properties.Resources, then the
			// literal "{0} {1}". A null or empty result at any stage counts as missing.
			string nameFormat = "";
			if (resourcesType != null)
			{
				System.Reflection.PropertyInfo nameProperty = resourcesType.GetProperty("NewObjectName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (nameProperty != null)
					nameFormat = nameProperty.GetValue(null, null) as string;
			}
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
				nameFormat = "{0} {1}";
			}
			
			// {0} receives the root name and {1} the counter. The post-increment gives the next
			// call the next number, and CurrentCulture governs how that number is formatted.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, nameFormat, rootName, count++);
		}
		#endregion
		#region CustomStorage handlers
		#region Notation CustomStorage handlers
		[CLSCompliant(false)]
		public sealed class StatementNotationFieldHandler : TypedModelElementInlineFieldHandler<Statement, String>
		{
		
			/// <summary>
			/// The constructor is private, so handlers come only from Instance.
			/// </summary>
			private StatementNotationFieldHandler()
				: base()
			{
			}
		
			public static StatementNotationFieldHandler Instance
			{
				get
				{
					// Once the static field is set, Instance returns it. While
					// statementNotationFieldHandler is still being initialized the field is null,
					// so a new handler is created and stored there.
					if (statementNotationFieldHandler != null)
						return statementNotationFieldHandler;
					return new StatementNotationFieldHandler();
				}
			}
		
			public sealed override Guid Id
			{
				get
				{
					return NotationMetaAttributeGuid;
				}
			}
		
			#region TypedModelElementInlineFieldHandler Members
		
			protected sealed override String GetValue(Statement element)
			{
				return element.notationPropertyStorage;
			}
		
			/// <summary>
			/// oldValue is reported even when nothing is written. The value is stored only when it
			/// differs from the current one, or when allowDuplicates is set, and the method returns
			/// true only in that case.
			/// </summary>
			protected sealed override bool SetValue(Statement element, String value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.notationPropertyStorage;
				if (allowDuplicates || oldValue != value)
				{
					// The changing and changed notifications bracket the assignment, so listeners
					// are told both before and after the field holds the new value.
					OnValueChanging(element, oldValue, value);
					element.notationPropertyStorage = value;
					OnValueChanged(element, oldValue, value);
					return true;
				}
				return false;
			}
			#endregion
		}
		
		[MetaAttributeAttribute(FieldHandlerType = typeof(Statement.StatementNotationFieldHandler))]
		[StringDomainAttribute]
		[MetaObjectAttribute("320c4770-4148-4ab5-9c90-efd526854720", "Statement.Notation")]
		public string Notation
		{
			get
			{
				return notationPropertyStorage;
			}
			set
			{
				// The getter reads the field directly, but the setter passes allowDuplicates as
				// false, so assigning the current value stores nothing and raises no
				// notifications.
				statementNotationFieldHandler.SetFieldValue(this, value, false, TransactionManager.CommandFactory);
			}
		}
		/// <summary>
		/// This field must come after the nested handler's Instance logic is usable, because
		/// Instance checks this same field.
		/// </summary>
		private static StatementNotationFieldHandler statementNotationFieldHandler = StatementNotationFieldHandler.Instance;
		#endregion
		#endregion
		#region Role/Reference Properties
		#region CodeGeneration
		public CodeGeneration CodeGeneration
		{
			get
			{
				// This follows the CodeGenerationHasStatements link from this element's Statements
				// role to the CodeGeneration role. The as cast yields null if that player is not a
				// CodeGeneration.
				return GetCounterpartRolePlayer(CodeGenerationHasStatements.StatementsMetaRoleGuid, CodeGenerationHasStatements.CodeGenerationMetaRoleGuid, false) as CodeGeneration;
			}
			set
			{
				bool foundLink = false;
				// The setter keeps at most one owner link. It looks at the first link that is not
				// already removed: if that link points to value, it is kept; otherwise it is
				// removed. Assigning the same owner changes nothing, assigning another owner
				// replaces the link, and assigning null only removes it.
				IList links = GetElementLinks(CodeGenerationHasStatements.StatementsMetaRoleGuid);
				if (links.Count > 0)
				{
					// The one-link-per-statement rule is checked only in debug builds.
					Debug.Assert(1 == links.Count);
					MetaRoleInfo targetRoleInfo = Partition.MetaDataDirectory.FindMetaRole(CodeGenerationHasStatements.CodeGenerationMetaRoleGuid);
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
								elementLink.Remove();
							}
							break;
						}
					}
				}
				if (!foundLink && (null != value))
				{
					// The new link puts value in the CodeGeneration role and this statement in the
					// Statements role, and the partition's factory creates it.
					RoleAssignment[] roleAssignments = new RoleAssignment[2];
					roleAssignments[0] = new RoleAssignment(CodeGenerationHasStatements.CodeGenerationMetaRoleGuid, value);
					roleAssignments[1] = new RoleAssignment(CodeGenerationHasStatements.StatementsMetaRoleGuid, this);
					Partition.ElementFactory.CreateElementLink(typeof(CodeGenerationHasStatements), roleAssignments);
				}
			}
		}
		#endregion // CodeGeneration
				#region Transitions
		/// <summary>
		/// Each access constructs a new TransitionMoveableCollection over the
		/// StatementHasTransitions roles, with this statement on the source side.
		/// </summary>
		public TransitionMoveableCollection Transitions
		{
			get
			{
				return new TransitionMoveableCollection(this, StatementHasTransitions.StatementMetaRoleGuid, StatementHasTransitions.TransitionsMetaRoleGuid);
			}
		}
		#endregion // Transitions
				#region StateActivities
		public StateActivityMoveableCollection StateActivities
		{
			get
			{
				// Like Transitions, each access builds a new collection, here over the
				// StatementHasStateActivities roles with this statement as the source.
				return new StateActivityMoveableCollection(this, StatementHasStateActivities.StatementMetaRoleGuid, StatementHasStateActivities.StateActivitiesMetaRoleGuid);
			}
		}
		#endregion // StateActivities
		#endregion // Role/Reference Properties
	}
}
