// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// field handlers, through which a domain attribute's value is set, recorded for undo and announced.
using System;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Reads and writes one domain attribute of elements.</summary>
	public abstract class ModelElementFieldHandler
	{
		/// <summary>The attribute's id.</summary>
		public abstract Guid Id { get; }
		/// <summary>Reads the value.</summary>
		public abstract object GetFieldValue(ModelElement element);
		/// <summary>Writes the value as the property setter does.</summary>
		public abstract void SetFieldValue(ModelElement element, object value);
	}

	/// <summary>A field handler for attributes kept in a field of the element.</summary>
	public abstract class TypedModelElementInlineFieldHandler<TElement, TValue> : ModelElementFieldHandler where TElement : ModelElement
	{
		/// <summary>Reads the field.</summary>
		protected abstract TValue GetValue(TElement element);
		/// <summary>Writes the field; returns whether it changed.</summary>
		protected abstract bool SetValue(TElement element, TValue value, CommandFactory commandFactory, bool allowDuplicates, ref TValue oldValue);

		/// <summary>Reads the value.</summary>
		public TValue GetFieldValue(TElement element) { return GetValue(element); }

		/// <summary>Sets the value inside a transaction: the change is recorded for undo and change rules fire.</summary>
		public void SetFieldValue(TElement element, TValue value, bool allowDuplicates, CommandFactory commandFactory)
		{
			element.Store.CheckInTransaction();
			TValue oldValue = default(TValue);
			SetValue(element, value, commandFactory, allowDuplicates, ref oldValue);
		}

		/// <inheritdoc/>
		public override object GetFieldValue(ModelElement element) { return GetValue((TElement)element); }
		/// <inheritdoc/>
		public override void SetFieldValue(ModelElement element, object value) { SetFieldValue((TElement)element, (TValue)value, false, TransactionManager.CommandFactory); }

		/// <summary>Called before the field is written.</summary>
		protected virtual void OnValueChanging(TElement element, TValue oldValue, TValue newValue)
		{
		}

		/// <summary>Called after the field is written: records the change and raises the change rules.</summary>
		protected virtual void OnValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			Store store = element.Store;
			if (store.Undoing) return;
			store.Record(() => { TValue ignored = default(TValue); SetValue(element, oldValue, TransactionManager.CommandFactory, true, ref ignored); });
			MetaAttributeInfo attribute = store.MetaDataDirectory.FindMetaAttribute(Id);
			store.RuleManager.AttributeChanged(element, attribute, oldValue, newValue);
		}
	}
}
