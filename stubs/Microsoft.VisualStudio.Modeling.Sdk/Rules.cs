// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// rules that react to changes, fired at their TimeToFire in ascending priority.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Base of the rules.</summary>
	public abstract class Rule
	{
	}

	/// <summary>Reacts to a new element or link.</summary>
	public abstract class AddRule : Rule
	{
		/// <summary>Called for the new element.</summary>
		public virtual void ElementAdded(ElementAddedEventArgs e) { }
	}

	/// <summary>Reacts to an element about to be removed; fires as the removal begins.</summary>
	public abstract class RemovingRule : Rule
	{
		/// <summary>Called for the element; throwing refuses the removal.</summary>
		public virtual void ElementRemoving(ElementRemovingEventArgs e) { }
	}

	/// <summary>Reacts to a removed element.</summary>
	public abstract class RemoveRule : Rule
	{
		/// <summary>Called for the removed element.</summary>
		public virtual void ElementRemoved(ElementRemovedEventArgs e) { }
	}

	/// <summary>Reacts to a changed domain attribute.</summary>
	public abstract class ChangeRule : Rule
	{
		/// <summary>Called for the change.</summary>
		public virtual void ElementAttributeChanged(ElementAttributeChangedEventArgs e) { }
	}

	/// <summary>Reacts to a link whose role player changed.</summary>
	public abstract class RolePlayerChangeRule : Rule
	{
		/// <summary>Called for the change.</summary>
		public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { }
	}

	/// <summary>An element event.</summary>
	public class ElementEventArgs : EventArgs
	{
		/// <summary>Creates the event.</summary>
		public ElementEventArgs(ModelElement element) { ModelElement = element; }
		/// <summary>The element.</summary>
		public ModelElement ModelElement { get; private set; }
	}
	/// <summary>An element was added.</summary>
	public class ElementAddedEventArgs : ElementEventArgs
	{
		/// <summary>Creates the event.</summary>
		public ElementAddedEventArgs(ModelElement element) : base(element) { }
	}
	/// <summary>An element is being removed.</summary>
	public class ElementRemovingEventArgs : ElementEventArgs
	{
		/// <summary>Creates the event.</summary>
		public ElementRemovingEventArgs(ModelElement element) : base(element) { }
	}
	/// <summary>An element was removed.</summary>
	public class ElementRemovedEventArgs : ElementEventArgs
	{
		/// <summary>Creates the event.</summary>
		public ElementRemovedEventArgs(ModelElement element) : base(element) { }
	}
	/// <summary>A domain attribute changed.</summary>
	public class ElementAttributeChangedEventArgs : ElementEventArgs
	{
		/// <summary>Creates the event.</summary>
		public ElementAttributeChangedEventArgs(ModelElement element, MetaAttributeInfo metaAttribute, object oldValue, object newValue) : base(element)
		{
			MetaAttribute = metaAttribute;
			OldValue = oldValue;
			NewValue = newValue;
		}
		/// <summary>The attribute.</summary>
		public MetaAttributeInfo MetaAttribute { get; private set; }
		/// <summary>The value before.</summary>
		public object OldValue { get; private set; }
		/// <summary>The value after.</summary>
		public object NewValue { get; private set; }
	}
	/// <summary>A role player of a link changed.</summary>
	public class RolePlayerChangedEventArgs : EventArgs
	{
		/// <summary>Creates the event.</summary>
		public RolePlayerChangedEventArgs(ElementLink link, MetaRoleInfo metaRole, ModelElement oldRolePlayer, ModelElement newRolePlayer)
		{
			ElementLink = link;
			MetaRole = metaRole;
			OldRolePlayer = oldRolePlayer;
			NewRolePlayer = newRolePlayer;
		}
		/// <summary>The link.</summary>
		public ElementLink ElementLink { get; private set; }
		/// <summary>The role.</summary>
		public MetaRoleInfo MetaRole { get; private set; }
		/// <summary>The player before.</summary>
		public ModelElement OldRolePlayer { get; private set; }
		/// <summary>The player after.</summary>
		public ModelElement NewRolePlayer { get; private set; }
	}

	/// <summary>The rules of a store, and when to fire them.</summary>
	internal sealed class RuleManager
	{
		private sealed class Binding
		{
			public Rule Rule;
			public Type On;
			public TimeToFire FireTime;
			public int Priority;
		}

		internal sealed class Pending
		{
			public int Priority;
			public ModelElement Element;
			public bool OnRemoved;
			public Action Fire;
		}

		private readonly Store store;
		private readonly List<Binding> bindings = new List<Binding>();
		private readonly HashSet<Type> known = new HashSet<Type>();

		internal RuleManager(Store store) { this.store = store; }

		internal void Add(IEnumerable<Type> ruleTypes)
		{
			foreach (Type type in ruleTypes)
			{
				if (!known.Add(type)) continue;
				Rule rule = (Rule)Activator.CreateInstance(type, true);
				foreach (RuleOnAttribute on in type.GetCustomAttributes(typeof(RuleOnAttribute), false))
				{
					bindings.Add(new Binding { Rule = rule, On = on.TypeRuleIsDefinedOn, FireTime = on.FireTime, Priority = on.Priority });
				}
			}
		}

		private void Raise<TRule>(ModelElement element, bool onRemoved, Action<TRule> fire) where TRule : Rule
		{
			if (store.Undoing || store.TransactionManager.IsSerializing) return;
			foreach (Binding binding in bindings.Where(b => b.Rule is TRule && b.On.IsInstanceOfType(element)).ToList())
			{
				TRule rule = (TRule)binding.Rule;
				Pending pending = new Pending { Priority = binding.Priority, Element = element, OnRemoved = onRemoved, Fire = () => fire(rule) };
				Transaction current = store.TransactionManager.CurrentTransaction;
				if (binding.FireTime == TimeToFire.Inline || current == null) pending.Fire();
				else if (binding.FireTime == TimeToFire.LocalCommit) current.localRules.Add(pending);
				else current.topLevelRules.Add(pending);
			}
		}

		internal void ElementAdded(ModelElement element)
		{
			Raise<AddRule>(element, false, r => r.ElementAdded(new ElementAddedEventArgs(element)));
		}

		internal void ElementRemoving(ModelElement element)
		{
			if (store.Undoing || store.TransactionManager.IsSerializing) return;
			foreach (Binding binding in bindings.Where(b => b.Rule is RemovingRule && b.On.IsInstanceOfType(element)).OrderBy(b => b.Priority).ToList())
			{
				((RemovingRule)binding.Rule).ElementRemoving(new ElementRemovingEventArgs(element));
			}
		}

		internal void ElementRemoved(ModelElement element)
		{
			Raise<RemoveRule>(element, true, r => r.ElementRemoved(new ElementRemovedEventArgs(element)));
		}

		internal void AttributeChanged(ModelElement element, MetaAttributeInfo attribute, object oldValue, object newValue)
		{
			Raise<ChangeRule>(element, false, r => r.ElementAttributeChanged(new ElementAttributeChangedEventArgs(element, attribute, oldValue, newValue)));
		}

		internal void RolePlayerChanged(ElementLink link, MetaRoleInfo role, ModelElement oldPlayer, ModelElement newPlayer)
		{
			Raise<RolePlayerChangeRule>(link, false, r => r.RolePlayerChanged(new RolePlayerChangedEventArgs(link, role, oldPlayer, newPlayer)));
		}

		internal void FireCommitRules(Transaction transaction)
		{
			while (true)
			{
				List<Pending> batch = transaction.localRules;
				if (batch.Count == 0 && transaction.Parent == null) batch = transaction.topLevelRules;
				if (batch.Count == 0) return;
				List<Pending> due = batch.OrderBy(p => p.Priority).ToList();
				batch.Clear();
				foreach (Pending pending in due)
				{
					if (pending.OnRemoved || !pending.Element.IsRemoved) pending.Fire();
				}
			}
		}
	}
}
