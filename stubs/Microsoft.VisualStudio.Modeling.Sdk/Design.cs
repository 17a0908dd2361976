// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling.Design) of Visual Studio 2005:
// the property descriptors through which the Properties window shows and edits domain attributes.
using System;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Design
{
	/// <summary>A domain attribute of an element as the Properties window sees it.</summary>
	public class ElementPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>Describes an attribute of an element.</summary>
		public ElementPropertyDescriptor(ModelElement element, MetaAttributeInfo metaAttribute)
			: base(metaAttribute.Name, metaAttribute.Property.GetCustomAttributes(false).OfType<Attribute>().ToArray())
		{
			ModelElement = element;
			MetaAttributeInfo = metaAttribute;
		}

		/// <summary>The element.</summary>
		public ModelElement ModelElement { get; private set; }
		/// <summary>The attribute.</summary>
		public MetaAttributeInfo MetaAttributeInfo { get; private set; }

		/// <summary>The properties of an element: one per domain attribute.</summary>
		public static PropertyDescriptorCollection GetProperties(ModelElement element)
		{
			return new PropertyDescriptorCollection(element.MetaClass.MetaAttributes
				.Select(a => (PropertyDescriptor)new ElementPropertyDescriptor(element, a)).ToArray());
		}

		/// <inheritdoc/>
		public override Type ComponentType { get { return MetaAttributeInfo.MetaClass.ImplementationClass; } }
		/// <inheritdoc/>
		public override Type PropertyType { get { return MetaAttributeInfo.Type; } }
		/// <summary>Read-only when the model marks the attribute so.</summary>
		public override bool IsReadOnly { get { return MetaAttributeInfo.ReadOnlyState != ReadOnlyAttributeValue.ReadWrite; } }
		/// <inheritdoc/>
		public override bool CanResetValue(object component) { return false; }
		/// <inheritdoc/>
		public override void ResetValue(object component) { }
		/// <inheritdoc/>
		public override bool ShouldSerializeValue(object component) { return true; }
		/// <inheritdoc/>
		public override object GetValue(object component) { return MetaAttributeInfo.GetValue(ModelElement); }

		/// <summary>Sets the value in a transaction of its own; refused when read-only.</summary>
		public override void SetValue(object component, object value)
		{
			if (IsReadOnly) throw new InvalidOperationException("Property " + Name + " is read-only.");
			using (Transaction transaction = ModelElement.Store.TransactionManager.BeginTransaction("Set " + Name))
			{
				MetaAttributeInfo.SetValue(ModelElement, value);
				transaction.Commit();
			}
		}
	}
}
