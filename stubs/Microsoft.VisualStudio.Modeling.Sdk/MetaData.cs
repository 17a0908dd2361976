// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// metadata of the loaded domain models, read from their classes' attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Metadata of a domain class.</summary>
	public class MetaClassInfo
	{
		internal readonly List<MetaAttributeInfo> attributes = new List<MetaAttributeInfo>();

		internal MetaClassInfo(Guid id, string name, Type implementationClass)
		{
			Id = id;
			Name = name;
			ImplementationClass = implementationClass;
		}
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>The class that implements it.</summary>
		public Type ImplementationClass { get; private set; }
		/// <summary>The base domain class, or null.</summary>
		public MetaClassInfo BaseMetaClass { get; internal set; }
		/// <summary>The model that defines it.</summary>
		public SubStore MetaModel { get; internal set; }
		/// <summary>Domain attributes, inherited ones included.</summary>
		public IList<MetaAttributeInfo> MetaAttributes
		{
			get
			{
				List<MetaAttributeInfo> all = BaseMetaClass == null ? new List<MetaAttributeInfo>() : new List<MetaAttributeInfo>(BaseMetaClass.MetaAttributes);
				all.AddRange(attributes);
				return all;
			}
		}
		/// <summary>Whether this class is the given one or derives from it.</summary>
		public bool IsDerivedFrom(MetaClassInfo other)
		{
			for (MetaClassInfo c = this; c != null; c = c.BaseMetaClass)
			{
				if (c == other) return true;
			}
			return false;
		}
		/// <inheritdoc/>
		public override string ToString() { return Name; }
	}

	/// <summary>Metadata of a domain relationship.</summary>
	public class MetaRelationshipInfo : MetaClassInfo
	{
		internal readonly List<MetaRoleInfo> roles = new List<MetaRoleInfo>();

		internal MetaRelationshipInfo(Guid id, string name, Type implementationClass) : base(id, name, implementationClass)
		{
		}
		/// <summary>The roles of the relationship, source first.</summary>
		public IList<MetaRoleInfo> MetaRoles
		{
			get
			{
				if (roles.Count == 0 && BaseMetaClass is MetaRelationshipInfo)
				{
					return ((MetaRelationshipInfo)BaseMetaClass).MetaRoles;
				}
				return roles;
			}
		}
	}

	/// <summary>Metadata of a role of a relationship.</summary>
	public class MetaRoleInfo
	{
		internal MetaRoleInfo(Guid id, string name, MetaRelationshipInfo relationship, PropertyInfo property, MetaRoleAttribute attribute)
		{
			Id = id;
			Name = name;
			MetaRelationship = relationship;
			Property = property;
			IsAggregate = attribute.IsAggregate;
			IsOrdered = attribute.IsOrdered;
			IsOptional = attribute.IsOptional;
			PropagateRemove = attribute.PropagateRemove;
			PropagateCopy = attribute.PropagateCopy;
			Cardinality = attribute.Cardinality;
		}
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>The relationship.</summary>
		public MetaRelationshipInfo MetaRelationship { get; private set; }
		/// <summary>The class of the elements that play this role.</summary>
		public Type RolePlayerType { get { return Property.PropertyType; } }
		/// <summary>The property of the link that holds the player.</summary>
		public PropertyInfo Property { get; private set; }
		/// <summary>Whether this end embeds the other.</summary>
		public bool IsAggregate { get; private set; }
		/// <summary>Whether the links are kept in order.</summary>
		public bool IsOrdered { get; private set; }
		/// <summary>Whether the role may be left without player.</summary>
		public bool IsOptional { get; private set; }
		/// <summary>Whether removing the other end removes this end's player.</summary>
		public bool PropagateRemove { get; private set; }
		/// <summary>Whether copying the other end copies this end's player.</summary>
		public bool PropagateCopy { get; private set; }
		/// <summary>The cardinality.</summary>
		public Cardinality Cardinality { get; private set; }
		/// <summary>The other role of the relationship.</summary>
		public MetaRoleInfo OppositeMetaRole
		{
			get { return MetaRelationship.MetaRoles.First(r => r != this); }
		}
		/// <inheritdoc/>
		public override string ToString() { return Name; }
	}

	/// <summary>Metadata of a domain attribute.</summary>
	public class MetaAttributeInfo
	{
		internal MetaAttributeInfo(Guid id, string name, MetaClassInfo metaClass, PropertyInfo property, ModelElementFieldHandler fieldHandler)
		{
			Id = id;
			Name = name;
			MetaClass = metaClass;
			Property = property;
			FieldHandler = fieldHandler;
			ReadOnlyAttribute readOnly = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property, typeof(ReadOnlyAttribute));
			ReadOnlyState = readOnly == null ? ReadOnlyAttributeValue.ReadWrite : readOnly.State;
		}
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The name (the property's name).</summary>
		public string Name { get; private set; }
		/// <summary>The class that declares it.</summary>
		public MetaClassInfo MetaClass { get; private set; }
		/// <summary>The property.</summary>
		public PropertyInfo Property { get; private set; }
		/// <summary>The type of its values.</summary>
		public Type Type { get { return Property.PropertyType; } }
		/// <summary>The field handler that stores it.</summary>
		public ModelElementFieldHandler FieldHandler { get; private set; }
		/// <summary>Whether, and when, the user may not edit it.</summary>
		public ReadOnlyAttributeValue ReadOnlyState { get; private set; }
		/// <summary>Reads the value of an element.</summary>
		public object GetValue(ModelElement element) { return FieldHandler.GetFieldValue(element); }
		/// <summary>Sets the value of an element, as its property setter does.</summary>
		public void SetValue(ModelElement element, object value) { FieldHandler.SetFieldValue(element, value); }
		/// <inheritdoc/>
		public override string ToString() { return Name; }
	}

	/// <summary>A domain attribute as a domain model lists it.</summary>
	public sealed class MetaFieldInfo
	{
		/// <summary>Creates the entry.</summary>
		public MetaFieldInfo(Type implementationClass, string name, Guid id, Type fieldHandlerType)
		{
			ImplementationClass = implementationClass;
			Name = name;
			Id = id;
			FieldHandlerType = fieldHandlerType;
		}
		/// <summary>The class.</summary>
		public Type ImplementationClass { get; private set; }
		/// <summary>The property name.</summary>
		public string Name { get; private set; }
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The field handler's type.</summary>
		public Type FieldHandlerType { get; private set; }
	}

	/// <summary>A role as a domain model lists it.</summary>
	public sealed class MetaRolePlayerInfo
	{
		/// <summary>Creates the entry.</summary>
		public MetaRolePlayerInfo(Type implementationClass, string name, Guid id)
		{
			ImplementationClass = implementationClass;
			Name = name;
			Id = id;
		}
		/// <summary>The relationship class.</summary>
		public Type ImplementationClass { get; private set; }
		/// <summary>The property name.</summary>
		public string Name { get; private set; }
		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
	}

	/// <summary>The metadata of every domain model loaded into a store.</summary>
	public sealed class MetaDataDirectory
	{
		private readonly Dictionary<Guid, MetaClassInfo> classes = new Dictionary<Guid, MetaClassInfo>();
		private readonly Dictionary<Type, MetaClassInfo> classesByType = new Dictionary<Type, MetaClassInfo>();
		private readonly Dictionary<Guid, MetaRoleInfo> roles = new Dictionary<Guid, MetaRoleInfo>();
		private readonly Dictionary<Guid, MetaAttributeInfo> attributes = new Dictionary<Guid, MetaAttributeInfo>();
		internal readonly Dictionary<Type, ElementFactoryCreator> creators = new Dictionary<Type, ElementFactoryCreator>();

		/// <summary>Finds a domain class or relationship by id, or null.</summary>
		public MetaClassInfo FindMetaClass(Guid id)
		{
			MetaClassInfo info;
			return classes.TryGetValue(id, out info) ? info : null;
		}
		/// <summary>Finds a domain class or relationship by its implementation class, or null.</summary>
		public MetaClassInfo FindMetaClass(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				MetaClassInfo info;
				if (classesByType.TryGetValue(type, out info)) return info;
			}
			return null;
		}
		/// <summary>Finds a domain relationship by id, or null.</summary>
		public MetaRelationshipInfo FindMetaRelationship(Guid id)
		{
			return FindMetaClass(id) as MetaRelationshipInfo;
		}
		/// <summary>Finds a role by id, or null.</summary>
		public MetaRoleInfo FindMetaRole(Guid id)
		{
			MetaRoleInfo info;
			return roles.TryGetValue(id, out info) ? info : null;
		}
		/// <summary>Finds a domain attribute by id, or null.</summary>
		public MetaAttributeInfo FindMetaAttribute(Guid id)
		{
			MetaAttributeInfo info;
			return attributes.TryGetValue(id, out info) ? info : null;
		}
		/// <summary>Every domain class and relationship.</summary>
		public ICollection<MetaClassInfo> MetaClasses { get { return classes.Values; } }

		internal void Add(SubStore model, IEnumerable<Type> types)
		{
			foreach (Type type in types.Where(t => typeof(ModelElement).IsAssignableFrom(t)).OrderBy(Depth))
			{
				MetaObjectAttribute identity = (MetaObjectAttribute)Attribute.GetCustomAttribute(type, typeof(MetaObjectAttribute), false);
				if (identity == null || classes.ContainsKey(identity.Id)) continue;
				MetaClassInfo info = typeof(ElementLink).IsAssignableFrom(type)
					? new MetaRelationshipInfo(identity.Id, identity.Name, type)
					: new MetaClassInfo(identity.Id, identity.Name, type);
				info.MetaModel = model;
				info.BaseMetaClass = FindMetaClass(type.BaseType);
				classes.Add(info.Id, info);
				classesByType.Add(type, info);
				foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					MetaObjectAttribute member = (MetaObjectAttribute)Attribute.GetCustomAttribute(property, typeof(MetaObjectAttribute));
					if (member == null) continue;
					MetaRoleAttribute role = (MetaRoleAttribute)Attribute.GetCustomAttribute(property, typeof(MetaRoleAttribute));
					MetaAttributeAttribute attribute = (MetaAttributeAttribute)Attribute.GetCustomAttribute(property, typeof(MetaAttributeAttribute));
					if (role != null && info is MetaRelationshipInfo)
					{
						MetaRoleInfo roleInfo = new MetaRoleInfo(member.Id, property.Name, (MetaRelationshipInfo)info, property, role);
						((MetaRelationshipInfo)info).roles.Add(roleInfo);
						roles[roleInfo.Id] = roleInfo;
					}
					else if (attribute != null)
					{
						ModelElementFieldHandler handler = (ModelElementFieldHandler)attribute.FieldHandlerType
							.GetProperty("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
						MetaAttributeInfo attributeInfo = new MetaAttributeInfo(member.Id, property.Name, info, property, handler);
						info.attributes.Add(attributeInfo);
						attributes[attributeInfo.Id] = attributeInfo;
					}
				}
			}
			foreach (Type type in types)
			{
				ElementFactoryCreatorForAttribute creatorFor = (ElementFactoryCreatorForAttribute)Attribute.GetCustomAttribute(type, typeof(ElementFactoryCreatorForAttribute));
				if (creatorFor != null && !creators.ContainsKey(creatorFor.ElementType))
				{
					creators.Add(creatorFor.ElementType, (ElementFactoryCreator)Activator.CreateInstance(type));
				}
			}
		}

		private static int Depth(Type type)
		{
			int depth = 0;
			for (; type != null; type = type.BaseType) depth++;
			return depth;
		}
	}
}
