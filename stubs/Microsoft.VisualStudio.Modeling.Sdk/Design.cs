// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling.Design) of Visual Studio 2005:
// the property descriptors through which the Properties window shows and edits domain attributes.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Design
{
	/// <summary>A domain attribute of an element as the Properties window sees it.</summary>
	public class ElementPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyInfo property;

		/// <summary>Describes an attribute of an element.</summary>
		public ElementPropertyDescriptor(ModelElement element, MetaAttributeInfo metaAttribute) : this(element, metaAttribute.Property)
		{
			MetaAttributeInfo = metaAttribute;
		}

		/// <summary>Describes a plain property of an element, set through its setter.</summary>
		public ElementPropertyDescriptor(ModelElement element, PropertyInfo property)
			: base(property.Name, property.GetCustomAttributes(false).OfType<Attribute>().ToArray())
		{
			ModelElement = element;
			this.property = property;
		}

		/// <summary>The element.</summary>
		public ModelElement ModelElement { get; private set; }
		/// <summary>The attribute.</summary>
		public MetaAttributeInfo MetaAttributeInfo { get; private set; }

		/// <summary>The properties of an element: its domain attributes, and its other browsable public properties that can be set.</summary>
		public static PropertyDescriptorCollection GetProperties(ModelElement element)
		{
			IList<MetaAttributeInfo> attributes = element.MetaClass.MetaAttributes;
			IEnumerable<PropertyDescriptor> plain = element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanWrite && p.GetSetMethod() != null && (p.PropertyType == typeof(string) || p.PropertyType.IsEnum || p.PropertyType.IsPrimitive)
					&& !attributes.Any(a => a.Name == p.Name) && (p.GetCustomAttribute<BrowsableAttribute>() == null || p.GetCustomAttribute<BrowsableAttribute>().Browsable))
				.Select(p => (PropertyDescriptor)new ElementPropertyDescriptor(element, p));
			return new PropertyDescriptorCollection(attributes.Select(a => (PropertyDescriptor)new ElementPropertyDescriptor(element, a)).Concat(plain).ToArray());
		}

		/// <inheritdoc/>
		public override Type ComponentType { get { return property.DeclaringType; } }
		/// <inheritdoc/>
		public override Type PropertyType { get { return property.PropertyType; } }
		/// <summary>Read-only when the model marks the attribute so.</summary>
		public override bool IsReadOnly { get { return MetaAttributeInfo != null && MetaAttributeInfo.ReadOnlyState != ReadOnlyAttributeValue.ReadWrite; } }
		/// <inheritdoc/>
		public override bool CanResetValue(object component) { return false; }
		/// <inheritdoc/>
		public override void ResetValue(object component) { }
		/// <inheritdoc/>
		public override bool ShouldSerializeValue(object component) { return true; }
		/// <inheritdoc/>
		public override object GetValue(object component) { return property.GetValue(ModelElement, null); }

		/// <summary>Sets the value in a transaction of its own; refused when read-only.</summary>
		public override void SetValue(object component, object value)
		{
			if (IsReadOnly) throw new InvalidOperationException("Property " + Name + " is read-only.");
			using (Transaction transaction = ModelElement.Store.TransactionManager.BeginTransaction("Set " + Name))
			{
				property.SetValue(ModelElement, value, null);
				transaction.Commit();
			}
		}
	}
}
