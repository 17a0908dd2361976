// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// model elements, links between them, named elements and the live lists of role players.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>An element of a store.</summary>
	public abstract class ModelElement
	{
		private readonly Dictionary<Guid, List<ElementLink>> links = new Dictionary<Guid, List<ElementLink>>();

		/// <summary>Makes the element and adds it to the partition; only inside a transaction.</summary>
		protected ModelElement(Partition partition, ModelDataBag bag)
		{
			Partition = partition;
			Id = bag == null ? Guid.NewGuid() : bag.Id;
			partition.ElementDirectory.Add(this, -1);
		}

		/// <summary>The id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The partition.</summary>
		public Partition Partition { get; private set; }
		/// <summary>The store.</summary>
		public Store Store { get { return Partition.Store; } }
		/// <summary>The store's transaction manager.</summary>
		public StoreTransactionManager TransactionManager { get { return Store.TransactionManager; } }
		/// <summary>The domain class.</summary>
		public MetaClassInfo MetaClass { get { return Partition.MetaDataDirectory.FindMetaClass(GetType()); } }
		/// <summary>Whether the element was removed.</summary>
		public bool IsRemoved { get; internal set; }
		/// <summary>Whether the element is being removed.</summary>
		public bool IsRemoving { get; internal set; }

		/// <summary>The links in which this element plays the given role, in order.</summary>
		public IList GetElementLinks(Guid roleId)
		{
			List<ElementLink> list;
			return links.TryGetValue(roleId, out list) ? new ArrayList(list) : new ArrayList();
		}
		/// <summary>The links in which this element plays the given role, in order.</summary>
		public IList GetElementLinks(MetaRoleInfo role)
		{
			return GetElementLinks(role.Id);
		}
		/// <summary>Every link in which this element plays a role.</summary>
		public IList<ElementLink> GetAllElementLinks()
		{
			return links.Values.SelectMany(l => l).ToList();
		}
		/// <summary>The player of the target role of the first link in which this element plays the source role, or null.</summary>
		public ModelElement GetCounterpartRolePlayer(Guid sourceRoleId, Guid targetRoleId, bool throwIfMissing)
		{
			foreach (ElementLink link in GetElementLinks(sourceRoleId))
			{
				if (!link.IsRemoved) return link.GetRolePlayer(targetRoleId);
			}
			if (throwIfMissing) throw new InvalidOperationException("No counterpart in role " + targetRoleId);
			return null;
		}
		/// <summary>A live list of the players of the target role, across the links in which this element plays the source role.</summary>
		public IMoveableCollection GetMoveableRolePlayers(MetaRoleInfo sourceRole, MetaRoleInfo targetRole)
		{
			return new RolePlayerCollection(this, sourceRole, targetRole);
		}

		internal List<ElementLink> LinkList(Guid roleId, bool create)
		{
			List<ElementLink> list;
			if (!links.TryGetValue(roleId, out list) && create)
			{
				list = new List<ElementLink>();
				links.Add(roleId, list);
			}
			return list;
		}

		/// <summary>Removes the element, with what the models' remove closures take with it, and every link it plays a role in.</summary>
		public void Remove()
		{
			if (IsRemoved || IsRemoving) return;
			Store.CheckInTransaction();
			List<ModelElement> closure = RemoveClosure(new ModelElement[] { this });
			try
			{
				foreach (ModelElement element in closure) element.IsRemoving = true;
				foreach (ModelElement element in closure) Store.RuleManager.ElementRemoving(element);
				foreach (ModelElement element in closure.AsEnumerable().Reverse())
				{
					ElementLink link = element as ElementLink;
					if (link != null) link.DetachAll();
					element.Partition.ElementDirectory.Remove(element);
				}
			}
			finally
			{
				foreach (ModelElement element in closure) element.IsRemoving = false;
			}
			foreach (ModelElement element in closure) Store.RuleManager.ElementRemoved(element);
		}

		internal static List<ModelElement> RemoveClosure(ICollection<ModelElement> roots)
		{
			Store store = roots.First().Store;
			IElementVisitorFilter filter = store.RemoveClosureFilter((ICollection)roots);
			ElementWalker walker = new ElementWalker(filter);
			List<ModelElement> closure = new List<ModelElement>(roots);
			HashSet<ModelElement> seen = new HashSet<ModelElement>(roots);
			for (int i = 0; i < closure.Count; i++)
			{
				ModelElement element = closure[i];
				foreach (KeyValuePair<Guid, List<ElementLink>> entry in element.links.ToList())
				{
					MetaRoleInfo sourceRole = store.MetaDataDirectory.FindMetaRole(entry.Key);
					foreach (ElementLink link in entry.Value.ToList())
					{
						filter.ShouldVisitRelationship(walker, element, sourceRole, link.MetaRelationship, link);
						if (seen.Add(link)) closure.Add(link);
					}
				}
				ElementLink removedLink = element as ElementLink;
				if (removedLink == null) continue;
				foreach (MetaRoleInfo targetRole in removedLink.MetaRelationship.MetaRoles)
				{
					ModelElement player = removedLink.GetRolePlayer(targetRole);
					ModelElement source = removedLink.GetRolePlayer(targetRole.OppositeMetaRole) ?? removedLink;
					if (player != null && !seen.Contains(player)
						&& filter.ShouldVisitRolePlayer(walker, source, removedLink, targetRole, player) == VisitorFilterResult.Yes)
					{
						seen.Add(player);
						closure.Add(player);
					}
				}
			}
			return closure;
		}

		/// <summary>Whether an element of a group prototype may be merged in as a child of this element.</summary>
		protected virtual bool CanAddChildElement(ElementGroupPrototype elementGroupPrototype, ProtoElementBase protoElement)
		{
			return false;
		}
		/// <summary>Whether every root of the prototype may be merged in as a child of this element.</summary>
		public bool CanMerge(ElementGroupPrototype elementGroupPrototype)
		{
			return elementGroupPrototype != null && elementGroupPrototype.RootProtoElements.All(p => CanAddChildElement(elementGroupPrototype, p));
		}
		/// <summary>Relates an element merged in from a group to this element.</summary>
		public virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
		}
		/// <summary>Copies the prototype's elements into this element's store and relates its roots to this element.</summary>
		public ElementGroup Merge(ElementGroupPrototype elementGroupPrototype)
		{
			if (!CanMerge(elementGroupPrototype)) throw new InvalidOperationException("The element cannot take these children.");
			ElementGroup group = elementGroupPrototype.CreateElements(Partition);
			foreach (ModelElement root in group.RootElements) MergeRelate(root, group);
			return group;
		}
		/// <summary>Writes state kept outside domain attributes into the element's XML.</summary>
		internal protected virtual void WriteState(System.Xml.Linq.XElement item) { }
		/// <summary>Reads state kept outside domain attributes from the element's XML.</summary>
		internal protected virtual void ReadState(System.Xml.Linq.XElement item) { }
		/// <inheritdoc/>
		public override string ToString()
		{
			NamedElement named = this as NamedElement;
			return named != null ? named.Name : GetType().Name;
		}
	}

	/// <summary>A link between elements: an instance of a domain relationship.</summary>
	public abstract class ElementLink : ModelElement
	{
		private readonly Dictionary<Guid, ModelElement> players = new Dictionary<Guid, ModelElement>();

		/// <summary>Makes the link; its role players are set by the element factory.</summary>
		protected ElementLink(Partition partition, ModelDataBag bag) : base(partition, bag) { }

		/// <summary>The relationship.</summary>
		public MetaRelationshipInfo MetaRelationship { get { return (MetaRelationshipInfo)MetaClass; } }

		/// <summary>The player of a role.</summary>
		public ModelElement GetRolePlayer(Guid roleId)
		{
			ModelElement player;
			return players.TryGetValue(roleId, out player) ? player : null;
		}
		/// <summary>The player of a role.</summary>
		public ModelElement GetRolePlayer(MetaRoleInfo role)
		{
			return GetRolePlayer(role.Id);
		}
		/// <summary>Every role player, in the order of the relationship's roles.</summary>
		public IList<ModelElement> LinkedElements
		{
			get { return MetaRelationship.MetaRoles.Select(r => GetRolePlayer(r)).ToList(); }
		}
		/// <summary>Puts another element into a role of this link.</summary>
		public void SetRolePlayer(Guid roleId, ModelElement rolePlayer)
		{
			Store.CheckInTransaction();
			MetaRoleInfo role = Partition.MetaDataDirectory.FindMetaRole(roleId);
			ModelElement old = GetRolePlayer(roleId);
			if (old == rolePlayer) return;
			int index = -1;
			if (old != null)
			{
				index = old.LinkList(roleId, true).IndexOf(this);
				Detach(role);
			}
			if (rolePlayer != null) Attach(role, rolePlayer, -1);
			if (old != null) Store.RuleManager.RolePlayerChanged(this, role, old, rolePlayer);
		}
		/// <summary>Puts another element into a role of this link.</summary>
		public void SetRolePlayer(MetaRoleInfo role, ModelElement rolePlayer)
		{
			SetRolePlayer(role.Id, rolePlayer);
		}

		internal void Attach(MetaRoleInfo role, ModelElement player, int index)
		{
			Store.CheckInTransaction();
			if (!role.RolePlayerType.IsInstanceOfType(player))
			{
				throw new InvalidCastException(player.GetType().Name + " cannot play role " + role.Name);
			}
			players[role.Id] = player;
			List<ElementLink> list = player.LinkList(role.Id, true);
			if (index < 0 || index > list.Count) index = list.Count;
			list.Insert(index, this);
			Store.Record(() => Detach(role));
		}

		internal void Detach(MetaRoleInfo role)
		{
			ModelElement player = GetRolePlayer(role.Id);
			if (player == null) return;
			List<ElementLink> list = player.LinkList(role.Id, true);
			int index = list.IndexOf(this);
			list.Remove(this);
			players.Remove(role.Id);
			Store.Record(() => Attach(role, player, index));
		}

		/// <summary>Takes a removed link out of its players' lists; the link still knows its players, as rules on removal need.</summary>
		internal void DetachAll()
		{
			foreach (KeyValuePair<Guid, ModelElement> player in players)
			{
				List<ElementLink> list = player.Value.LinkList(player.Key, true);
				int index = list.IndexOf(this);
				if (index < 0) continue;
				list.RemoveAt(index);
				Store.Record(() => list.Insert(index, this));
			}
		}
	}

	/// <summary>An element with a name; a new one is named through <see cref="GenerateName"/>.</summary>
	[MetaObject("4c5b9e31-3121-458d-834f-2dc0769ce683", "NamedElement")]
	[MetaClass(CoreMetaModel.MetaModelGuidString)]
	public abstract class NamedElement : ModelElement
	{
		/// <summary>The id of the Name attribute.</summary>
		public static readonly Guid NameMetaAttributeGuid = new Guid("ab09bbe1-3121-458d-834f-2dc0769ce683");
		private static int count;
		private string nameStorage = string.Empty;

		/// <summary>Makes the element.</summary>
		protected NamedElement(Partition partition, ModelDataBag bag) : base(partition, bag) { }

		/// <summary>The name.</summary>
		[MetaObject("ab09bbe1-3121-458d-834f-2dc0769ce683", "NamedElement.Name")]
		[MetaAttribute(FieldHandlerType = typeof(NamedElementNameFieldHandler))]
		[StringDomain]
		public string Name
		{
			get { return nameStorage; }
			set { NamedElementNameFieldHandler.Instance.SetFieldValue(this, value, false, TransactionManager.CommandFactory); }
		}
		/// <summary>The root of generated names.</summary>
		public virtual string RootName { get { return GetType().Name; } }
		/// <summary>A name built on the root name.</summary>
		public virtual string GenerateName(string rootName)
		{
			return rootName + " " + (++count);
		}

		internal void InitializeName()
		{
			nameStorage = GenerateName(RootName);
		}

		/// <summary>Stores <see cref="Name"/>.</summary>
		public sealed class NamedElementNameFieldHandler : TypedModelElementInlineFieldHandler<NamedElement, string>
		{
			/// <summary>The handler.</summary>
			public static NamedElementNameFieldHandler Instance { get { return instance; } }
			private static readonly NamedElementNameFieldHandler instance = new NamedElementNameFieldHandler();
			/// <inheritdoc/>
			public override Guid Id { get { return NameMetaAttributeGuid; } }
			/// <inheritdoc/>
			protected override string GetValue(NamedElement element) { return element.nameStorage; }
			/// <inheritdoc/>
			protected override bool SetValue(NamedElement element, string value, CommandFactory commandFactory, bool allowDuplicates, ref string oldValue)
			{
				oldValue = element.nameStorage;
				if (!allowDuplicates && oldValue == value) return false;
				OnValueChanging(element, oldValue, value);
				element.nameStorage = value;
				OnValueChanged(element, oldValue, value);
				return true;
			}
		}
	}

	/// <summary>A live, ordered list of role players that makes, removes and reorders links.</summary>
	public interface IMoveableCollection : IList
	{
		/// <summary>Moves a player to a new position.</summary>
		void Move(ModelElement rolePlayer, int newPosition);
		/// <summary>Moves the player at one position to another.</summary>
		void Move(int oldPosition, int newPosition);
		/// <summary>Puts another player into the link at a position.</summary>
		void ReplaceAt(int position, ModelElement rolePlayer);
	}

	internal sealed class RolePlayerCollection : IMoveableCollection
	{
		private readonly ModelElement counterpart;
		private readonly MetaRoleInfo sourceRole;
		private readonly MetaRoleInfo targetRole;

		internal RolePlayerCollection(ModelElement counterpart, MetaRoleInfo sourceRole, MetaRoleInfo targetRole)
		{
			this.counterpart = counterpart;
			this.sourceRole = sourceRole;
			this.targetRole = targetRole;
		}

		private List<ElementLink> Links
		{
			get { return (counterpart.LinkList(sourceRole.Id, false) ?? new List<ElementLink>()).Where(l => !l.IsRemoved).ToList(); }
		}
		private List<ModelElement> Players { get { return Links.Select(l => l.GetRolePlayer(targetRole)).ToList(); } }

		public object this[int index]
		{
			get { return Players[index]; }
			set { ReplaceAt(index, (ModelElement)value); }
		}
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public int Count { get { return Links.Count; } }
		public object SyncRoot { get { return this; } }
		public bool IsSynchronized { get { return false; } }

		public int Add(object value)
		{
			counterpart.Partition.ElementFactory.CreateElementLink(sourceRole.MetaRelationship.ImplementationClass,
				new RoleAssignment(sourceRole.Id, counterpart), new RoleAssignment(targetRole.Id, (ModelElement)value));
			return Count - 1;
		}
		public void Clear()
		{
			foreach (ElementLink link in Links) link.Remove();
		}
		public bool Contains(object value) { return Players.Contains(value); }
		public int IndexOf(object value) { return Players.IndexOf((ModelElement)value); }
		public void Insert(int index, object value)
		{
			Add(value);
			Move(Count - 1, index);
		}
		public void Remove(object value)
		{
			int index = IndexOf(value);
			if (index >= 0) RemoveAt(index);
		}
		public void RemoveAt(int index) { Links[index].Remove(); }
		public void CopyTo(Array array, int index) { ((ICollection)Players).CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return Players.GetEnumerator(); }

		public void Move(ModelElement rolePlayer, int newPosition)
		{
			int index = IndexOf(rolePlayer);
			if (index < 0) throw new ArgumentException("The element is not in the list.");
			Move(index, newPosition);
		}
		public void Move(int oldPosition, int newPosition)
		{
			counterpart.Store.CheckInTransaction();
			List<ElementLink> list = counterpart.LinkList(sourceRole.Id, true);
			ElementLink link = Links[oldPosition];
			ElementLink before = Links[newPosition];
			int from = list.IndexOf(link);
			int to = list.IndexOf(before);
			if (from == to) return;
			list.RemoveAt(from);
			list.Insert(to, link);
			counterpart.Store.Record(() => { list.Remove(link); list.Insert(from, link); });
		}
		public void ReplaceAt(int position, ModelElement rolePlayer)
		{
			Links[position].SetRolePlayer(targetRole, rolePlayer);
		}
	}
}
