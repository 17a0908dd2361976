// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// transactions, nested, that undo every change they made when they are not committed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Passed to field handlers; this stand-in records changes in the current transaction instead.</summary>
	public sealed class CommandFactory
	{
		internal static readonly CommandFactory Instance = new CommandFactory();
		private CommandFactory() { }
	}

	/// <summary>Begins and tracks the transactions of a store.</summary>
	public class TransactionManager
	{
		private readonly Stack<Transaction> open = new Stack<Transaction>();

		internal TransactionManager(Store store) { Store = store; }

		/// <summary>The command factory field handlers are given.</summary>
		public static CommandFactory CommandFactory { get { return CommandFactory.Instance; } }

		/// <summary>The store.</summary>
		public Store Store { get; private set; }
		/// <summary>Whether a transaction is open.</summary>
		public bool InTransaction { get { return open.Count > 0; } }
		/// <summary>The innermost open transaction, or null.</summary>
		public Transaction CurrentTransaction { get { return open.Count > 0 ? open.Peek() : null; } }
		/// <summary>Whether an open transaction reads a model from a file (no rules fire).</summary>
		public bool IsSerializing { get { return open.Any(t => t.IsSerializing); } }

		/// <summary>Begins a transaction, nested in the current one if any.</summary>
		public Transaction BeginTransaction(string name)
		{
			return BeginTransaction(name, false);
		}
		/// <summary>Begins a transaction; a serializing one fires no rules.</summary>
		public Transaction BeginTransaction(string name, bool isSerializing)
		{
			Transaction transaction = new Transaction(this, name, isSerializing, CurrentTransaction);
			open.Push(transaction);
			return transaction;
		}

		internal void End(Transaction transaction)
		{
			if (open.Count == 0 || open.Peek() != transaction)
			{
				throw new InvalidOperationException("Transaction " + transaction.Name + " is not the innermost one.");
			}
			open.Pop();
		}
	}

	/// <summary>The transaction manager of a store, as its elements reach it.</summary>
	public sealed class StoreTransactionManager : TransactionManager
	{
		internal StoreTransactionManager(Store store) : base(store) { }

		/// <summary>The command factory field handlers are given.</summary>
		public new CommandFactory CommandFactory { get { return CommandFactory.Instance; } }
	}

	/// <summary>A unit of change; disposing it before <see cref="Commit"/> undoes its changes.</summary>
	public sealed class Transaction : IDisposable
	{
		private readonly TransactionManager manager;
		internal readonly List<Action> undo = new List<Action>();
		internal readonly List<RuleManager.Pending> localRules = new List<RuleManager.Pending>();
		internal readonly List<RuleManager.Pending> topLevelRules = new List<RuleManager.Pending>();

		internal Transaction(TransactionManager manager, string name, bool isSerializing, Transaction parent)
		{
			this.manager = manager;
			Name = name;
			IsSerializing = isSerializing;
			Parent = parent;
		}

		/// <summary>The name.</summary>
		public string Name { get; private set; }
		/// <summary>Whether it reads a model from a file.</summary>
		public bool IsSerializing { get; private set; }
		/// <summary>The enclosing transaction, or null.</summary>
		public Transaction Parent { get; private set; }
		/// <summary>Whether it has been committed or rolled back.</summary>
		public bool IsActive { get; private set; } = true;
		/// <summary>Whether it has been committed.</summary>
		public bool HasCommitted { get; private set; }

		/// <summary>Fires the rules due now; then hands the changes to the enclosing transaction, or keeps them.</summary>
		public void Commit()
		{
			if (!IsActive) throw new InvalidOperationException("Transaction " + Name + " has ended.");
			try
			{
				manager.Store.RuleManager.FireCommitRules(this);
			}
			catch
			{
				Rollback();
				throw;
			}
			manager.End(this);
			IsActive = false;
			HasCommitted = true;
			if (Parent != null)
			{
				Parent.undo.AddRange(undo);
				Parent.topLevelRules.AddRange(topLevelRules);
			}
		}

		/// <summary>Undoes every change made in it.</summary>
		public void Rollback()
		{
			if (!IsActive) return;
			Store store = manager.Store;
			bool wasUndoing = store.Undoing;
			store.Undoing = true;
			try
			{
				for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
			}
			finally
			{
				store.Undoing = wasUndoing;
			}
			undo.Clear();
			manager.End(this);
			IsActive = false;
		}

		/// <summary>Rolls back when not committed.</summary>
		public void Dispose()
		{
			if (IsActive) Rollback();
		}
	}
}
