namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region StatementHasStateActivities relationship

	/// <summary>
	/// MetaRelationship StatementHasStateActivities.
	/// </summary>
	[System.Serializable()]
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.MetaObject("d73c0f4a-6b59-431f-876a-9a221cdc06c3", "StatementHasStateActivities")]
	[Microsoft.VisualStudio.Modeling.MetaRelationship("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	public class StatementHasStateActivities : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// StatementHasStateActivities Constructor.
		/// </summary>
		public StatementHasStateActivities(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// Creates an instance of the relationship.
		/// </summary>
		/// <param name="store">Store in which the element is to be created.</param>
		/// <param name="rolePlayers">A set of role assignments indicating the elements to be related by the new link.</param>
		/// <returns>New StatementHasStateActivities.</returns>
		public static StatementHasStateActivities CreateStatementHasStateActivities(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers)
		{
			// Store overloads forward to the partition overloads using the store's default
			// partition, so links created this way never land in another partition of the same
			// store.
			return CreateStatementHasStateActivities(store.DefaultPartition, rolePlayers);
		}

		/// <summary>
		/// Creates an instance of the relationship.
		/// </summary>
		/// <param name="store">Store in which the element is to be created.</param>
		/// <param name="rolePlayers">A set of role assignments indicating the elements to be related by the new link.</param>
		/// <param name="assignments">A set of property assignments for the new element. May be empty.</param> 
		/// <returns>New StatementHasStateActivities.</returns>
		public static StatementHasStateActivities CreateAndInitializeStatementHasStateActivities(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Forwards to the partition overload on the default partition, keeping one creation
			// path for both store and partition callers.
			return CreateAndInitializeStatementHasStateActivities(store.DefaultPartition, rolePlayers, assignments);
		}

		/// <summary>
		/// StatementHasStateActivities Constructor.
		/// </summary>
		public StatementHasStateActivities(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag)
			: base(partition, bag)
		{
		}

		/// <summary>
		/// Creates an instance of the relationship.
		/// </summary>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <param name="rolePlayers">A set of role assignments indicating the elements to be related by the new link.</param>
		/// <returns>New StatementHasStateActivities.</returns>
		public static StatementHasStateActivities CreateStatementHasStateActivities(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers)
		{
			// The element factory builds the link from its type and the role assignments; the cast
			// holds because typeof(StatementHasStateActivities) is passed, so the factory is asked
			// for exactly this type.
			return (StatementHasStateActivities)partition.ElementFactory.CreateElementLink(typeof(StatementHasStateActivities), rolePlayers);
		}

		/// <summary>
		/// Creates an instance of the relationship.
		/// </summary>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <param name="rolePlayers">A set of role assignments indicating the elements to be related by the new link.</param>
		/// <param name="assignments">A set of property assignments for the new element. May be empty.</param> 
		/// <returns>New StatementHasStateActivities.</returns>
		public static StatementHasStateActivities CreateAndInitializeStatementHasStateActivities(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] rolePlayers, Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			// Same as the two-argument overload, but property assignments are applied while the
			// link is created; an empty assignments array yields the same result as the overload
			// without it.
			return (StatementHasStateActivities)partition.ElementFactory.CreateElementLink(typeof(StatementHasStateActivities), rolePlayers, assignments);
		}

		#endregion

		#region MetaData

		/// <summary>
		/// MetaRelationship guid.
		/// </summary>
		public static readonly System.Guid MetaClassGuid = new System.Guid(MetaClassGuidString);

		/// <summary>
		/// MetaRelationship guid.
		/// </summary>
		public static readonly System.Guid MetaRelationshipGuid = MetaClassGuid;

		/// <summary>
		/// StateActivities MetaRole guid.
		/// </summary>
		public static readonly System.Guid StateActivitiesMetaRoleGuid = new System.Guid(StateActivitiesMetaRoleGuidString);

		/// <summary>
		/// Statement MetaRole guid.
		/// </summary>
		public static readonly System.Guid StatementMetaRoleGuid = new System.Guid(StatementMetaRoleGuidString);

		/// <summary>
		/// MetaRelationship Id.
		/// </summary>
		public const string MetaClassGuidString = "d73c0f4a-6b59-431f-876a-9a221cdc06c3";

		/// <summary>
		/// MetaRelationship Id.
		/// </summary>
		public const string MetaRelationshipGuidString = "d73c0f4a-6b59-431f-876a-9a221cdc06c3";

		/// <summary>
		/// StateActivities MetaRole Id.
		/// </summary>
		public const string StateActivitiesMetaRoleGuidString = "27aacb88-ec8e-4263-b5da-2274d6696636";

		/// <summary>
		/// Statement MetaRole Id.
		/// </summary>
		public const string StatementMetaRoleGuidString = "f4636f5e-e8bb-45ce-947f-1e745bda32a8";

		#endregion

		#region Properties

		/// <summary>
		/// Links to StateActivity.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.MetaRoleAttribute(IsOptional = true, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Microsoft.VisualStudio.Modeling.Cardinality.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.MetaObject("27aacb88-ec8e-4263-b5da-2274d6696636", "StatementHasStateActivities.StateActivities")]
		public StateActivity StateActivities
		{
			// No type check happens beyond the cast in the getter; assigning an element of another
			// class fails through the modeling framework's role-player checks, not here.
			get
			{
				// The cast assumes the player of the StateActivities role is a StateActivity; the
				// role is optional with ZeroMany cardinality, so this getter can return null while
				// no activity is assigned.
				return (StateActivity)GetRolePlayer(StatementHasStateActivities.StateActivitiesMetaRoleGuid);
			}
			set
			{
				// Uses the same role guid as the getter, which must match the MetaObject id on
				// this property; changing one without the other makes reads and writes address
				// different roles.
				SetRolePlayer(StatementHasStateActivities.StateActivitiesMetaRoleGuid, value);
			}
		}

		/// <summary>
		/// Links to Statement.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[Microsoft.VisualStudio.Modeling.MetaRoleAttribute(IsOptional = false, IsOrdered = true, IsAggregate = false, IsNavigableFrom = false, PropagateRemove = false, PropagateCopy = false, Cardinality = Microsoft.VisualStudio.Modeling.Cardinality.One)]
		[Microsoft.VisualStudio.Modeling.MetaObject("f4636f5e-e8bb-45ce-947f-1e745bda32a8", "StatementHasStateActivities.Statement")]
		public Statement Statement
		{
			// Marked non-browsable, so this role is hidden from the property grid while still
			// reachable in code.
			get
			{
				// The Statement role is declared with Cardinality One and IsOptional false, so a
				// complete link is expected to always carry a Statement here; the cast relies on
				// the role player being a Statement.
				return (Statement)GetRolePlayer(StatementHasStateActivities.StatementMetaRoleGuid);
			}
			set
			{
				// The role guid here must stay equal to the MetaObject id on this property, or the
				// getter and setter drift apart from the declared role.
				SetRolePlayer(StatementHasStateActivities.StatementMetaRoleGuid, value);
			}
		}

		#endregion
	}
	#endregion
	#region StatementHasStateActivities ElementFactory class

	/// <summary>
	/// A class which applies to the creation of StatementHasStateActivities instances.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.ElementFactoryCreatorFor( typeof( StatementHasStateActivities ) )]
	public sealed class StatementHasStateActivitiesElementFactoryCreator : Microsoft.VisualStudio.Modeling.ElementFactoryCreator
	{
		/// <summary>
		/// The StatementHasStateActivitiesElementFactoryCreator constructor.
		/// </summary>
		public StatementHasStateActivitiesElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of StatementHasStateActivities.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement Create( Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.ModelDataBag bag )
		{
			return new StatementHasStateActivities( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the StatementHasStateActivitiesElementFactoryCreator class
		/// </summary>
		public static StatementHasStateActivitiesElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new StatementHasStateActivitiesElementFactoryCreator( );
			}
		}
	}

	#endregion // StatementHasStateActivitiesElementFactory
}
namespace EvtaTro.StateMachineDesigner.DomainModel.Validation
{
	using System.Linq;
	using Microsoft.CodeAnalysis;
	using Microsoft.CodeAnalysis.CSharp;

	/// <summary>
	/// Judges the C# text of a model's code generation settings with the C# parser (parse only, no compilation).
	/// </summary>
	public static class Artefacts
	{
		private static readonly SyntaxKind[] ClassModifiers = { SyntaxKind.PublicKeyword, SyntaxKind.ProtectedKeyword, SyntaxKind.InternalKeyword, SyntaxKind.PrivateKeyword,
			SyntaxKind.AbstractKeyword, SyntaxKind.SealedKeyword, SyntaxKind.StaticKeyword, SyntaxKind.PartialKeyword, SyntaxKind.NewKeyword, SyntaxKind.UnsafeKeyword };
		private static readonly SyntaxKind[] MethodModifiers = { SyntaxKind.PublicKeyword, SyntaxKind.ProtectedKeyword, SyntaxKind.InternalKeyword, SyntaxKind.PrivateKeyword,
			SyntaxKind.AbstractKeyword, SyntaxKind.SealedKeyword, SyntaxKind.StaticKeyword, SyntaxKind.PartialKeyword, SyntaxKind.NewKeyword, SyntaxKind.UnsafeKeyword,
			SyntaxKind.VirtualKeyword, SyntaxKind.OverrideKeyword, SyntaxKind.ExternKeyword, SyntaxKind.AsyncKeyword };

		private static bool IsIdentifier(string text)
		{
			return SyntaxFacts.IsValidIdentifier(text) && SyntaxFacts.GetKeywordKind(text) == SyntaxKind.None;
		}

		private static bool AreModifiers(string text, SyntaxKind[] allowed)
		{
			string[] words = text.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			return words.All(w => allowed.Contains(SyntaxFacts.GetKeywordKind(w)) || allowed.Contains(SyntaxFacts.GetContextualKeywordKind(w))) && words.Distinct().Count() == words.Length;
		}

		public static bool CheckNamespaceName(string namespaceName, CodeGeneration codeGeneration)
		{
			return namespaceName.Split('.').All(IsIdentifier);
		}

		public static bool CheckClassModifiers(string classModifiers, CodeGeneration codeGeneration)
		{
			return AreModifiers(classModifiers, ClassModifiers);
		}

		public static bool CheckClassName(string className, CodeGeneration codeGeneration)
		{
			return IsIdentifier(className);
		}

		public static bool CheckMethodModifiers(string methodModifiers, CodeGeneration codeGeneration)
		{
			return AreModifiers(methodModifiers, MethodModifiers);
		}

		public static bool CheckMethodName(string methodName, CodeGeneration codeGeneration)
		{
			return IsIdentifier(methodName);
		}

		public static bool CheckStateMachine(string stateMachineExpression, CodeGeneration codeGeneration)
		{
			return true;
		}
		
		/// <summary>
		/// False when a guard of the group is empty or two guards are the same expression, white space aside.
		/// </summary>
		public static bool CheckOrthogonalConditions(System.Collections.Generic.List<string> conditions, CodeGeneration codeGeneration)
		{
			if (conditions.Any(c => string.IsNullOrWhiteSpace(c)))
				return false;
			System.Collections.Generic.List<string> tokens = conditions.Select(c => string.Join(" ", SyntaxFactory.ParseTokens(c).Select(t => t.Text))).ToList();
			return tokens.Distinct().Count() == tokens.Count;
		}
		
		public static bool CheckCondition(string expression, CodeGeneration codeGeneration)
		{
			return !SyntaxFactory.ParseExpression(expression).GetDiagnostics().Any();
		}

		public static bool CheckReturn(string returnType, CodeGeneration codeGeneration)
		{
			return true;
		}

		public static bool CheckEventAccess(string eventExpression, CodeGeneration codeGeneration)
		{
			return IsIdentifier(eventExpression);
		}

		public static bool CheckParams(string parameters, CodeGeneration codeGeneration)
		{
			return !SyntaxFactory.ParseParameterList("(" + parameters + ")").GetDiagnostics().Any();
		}

		/// <summary>
		/// C# statements as a transition activity is written, without the final ";" that the code generation template adds.
		/// </summary>
		public static bool CheckStatement(string statement, CodeGeneration codeGeneration)
		{
			return !SyntaxFactory.ParseStatement("{" + statement + ";}").GetDiagnostics().Any();
		}
	}
}
namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region StateActivityType enum

	/// <summary>
	/// Enumeration StateActivityType
	/// </summary>
	public enum StateActivityType
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// Entry.
		/// </summary>
		Entry = 1,
		
		/// <summary>
		/// Include.
		/// </summary>
		Include = 2,
		
		/// <summary>
		/// Exit.
		/// </summary>
		Exit = 3,
	}
	#endregion

	#region Synchronization enum

	/// <summary>
	/// Enumeration Synchronization
	/// </summary>
	public enum Synchronization
	{
		/// <summary>
		/// Sync_NoThread.
		/// </summary>
		Sync_NoThread = 0,
		
		/// <summary>
		/// Async_OwnThread.
		/// </summary>
		Async_OwnThread = 1,
	}
	#endregion

}
