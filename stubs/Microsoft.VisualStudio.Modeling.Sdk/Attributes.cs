// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// the attributes and enumerations that describe a domain model's metadata.
using System;
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Microsoft.VisualStudio.Modeling.Sdk.Diagrams")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Microsoft.VisualStudio.Modeling.Sdk.Utilities")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Microsoft.VisualStudio.Modeling.Sdk.Shell")]

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Identity (id and name) of a domain model, class, relationship, role or attribute.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class MetaObjectAttribute : Attribute
	{
		/// <summary>Creates the identity.</summary>
		public MetaObjectAttribute(string id, string name) { Id = new Guid(id); Name = name; }
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
	}

	/// <summary>Marks a domain class of the model with the given id.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MetaClassAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public MetaClassAttribute(string metaModelId) { MetaModelId = new Guid(metaModelId); }
		/// <summary>The model's id.</summary>
		public Guid MetaModelId { get; private set; }
	}

	/// <summary>Marks a domain relationship of the model with the given id.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MetaRelationshipAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public MetaRelationshipAttribute(string metaModelId) { MetaModelId = new Guid(metaModelId); }
		/// <summary>The model's id.</summary>
		public Guid MetaModelId { get; private set; }
	}

	/// <summary>Marks a property of a relationship as one of its roles.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class MetaRoleAttribute : Attribute
	{
		/// <summary>Whether the role may be left without player.</summary>
		public bool IsOptional { get; set; }
		/// <summary>Whether the links are kept in order.</summary>
		public bool IsOrdered { get; set; }
		/// <summary>Whether this end embeds the other.</summary>
		public bool IsAggregate { get; set; }
		/// <summary>Whether the relationship is navigable from this end.</summary>
		public bool IsNavigableFrom { get; set; }
		/// <summary>Whether removing the other end removes this end's player.</summary>
		public bool PropagateRemove { get; set; }
		/// <summary>Whether copying the other end copies this end's player.</summary>
		public bool PropagateCopy { get; set; }
		/// <summary>How many links may meet at this end.</summary>
		public Cardinality Cardinality { get; set; }
	}

	/// <summary>Marks a property as a domain attribute stored through a field handler.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class MetaAttributeAttribute : Attribute
	{
		/// <summary>The type of the field handler.</summary>
		public Type FieldHandlerType { get; set; }
	}

	/// <summary>Names a model that this model builds on.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class InheritBaseModelAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public InheritBaseModelAttribute(string baseModelId) { BaseModelId = new Guid(baseModelId); }
		/// <summary>The base model's id.</summary>
		public Guid BaseModelId { get; private set; }
	}

	/// <summary>A string domain attribute.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class StringDomainAttribute : Attribute
	{
		/// <summary>The default value.</summary>
		public string DefaultString { get; set; }
	}

	/// <summary>An enumeration domain attribute.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class EnumerationDomainAttribute : Attribute
	{
		/// <summary>The enumeration.</summary>
		public Type EnumerationType { get; set; }
		/// <summary>The name of the default value.</summary>
		public string DefaultEnumerationValueName { get; set; }
	}

	/// <summary>When a domain attribute may not be edited.</summary>
	public enum ReadOnlyAttributeValue
	{
		/// <summary>Always editable.</summary>
		ReadWrite,
		/// <summary>Set once, when the element is made.</summary>
		OnInstantiate,
		/// <summary>Calculated from other values.</summary>
		Calculated,
	}

	/// <summary>Marks a domain attribute as read-only for the user.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ReadOnlyAttribute : Attribute
	{
		/// <summary>When it is read-only.</summary>
		public ReadOnlyAttributeValue State { get; set; }
	}

	/// <summary>Binds an element factory creator to the class it creates.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ElementFactoryCreatorForAttribute : Attribute
	{
		/// <summary>Creates the binding.</summary>
		public ElementFactoryCreatorForAttribute(Type elementType) { ElementType = elementType; }
		/// <summary>The class created.</summary>
		public Type ElementType { get; private set; }
	}

	/// <summary>How many links may meet at a role.</summary>
	public enum Cardinality
	{
		/// <summary>Zero or one.</summary>
		ZeroOne,
		/// <summary>Exactly one.</summary>
		One,
		/// <summary>Zero or more.</summary>
		ZeroMany,
		/// <summary>Zero or more.</summary>
		ZeroToMany = ZeroMany,
		/// <summary>One or more.</summary>
		Many,
		/// <summary>Any number.</summary>
		Unbounded = ZeroMany,
	}

	/// <summary>When a rule fires.</summary>
	public enum TimeToFire
	{
		/// <summary>As the change is made.</summary>
		Inline,
		/// <summary>When the transaction that made the change commits.</summary>
		LocalCommit,
		/// <summary>When the outermost transaction commits.</summary>
		TopLevelCommit,
	}

	/// <summary>Binds a rule to the domain class whose changes it handles.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RuleOnAttribute : Attribute
	{
		/// <summary>Creates the binding.</summary>
		public RuleOnAttribute(Type typeRuleIsDefinedOn) { TypeRuleIsDefinedOn = typeRuleIsDefinedOn; FireTime = TimeToFire.TopLevelCommit; }
		/// <summary>The domain class.</summary>
		public Type TypeRuleIsDefinedOn { get; private set; }
		/// <summary>When the rule fires.</summary>
		public TimeToFire FireTime { get; set; }
		/// <summary>Lower priorities fire first.</summary>
		public int Priority { get; set; }
	}
}

