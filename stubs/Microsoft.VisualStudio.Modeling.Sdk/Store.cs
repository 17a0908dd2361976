// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// the store, its partition, element directory and element factory, and the domain model base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Holds the elements of the loaded domain models, with their metadata, transactions and rules.</summary>
	public class Store : IDisposable
	{
		private readonly Dictionary<Guid, SubStore> subStores = new Dictionary<Guid, SubStore>();
		internal readonly RuleManager RuleManager;
		internal bool Undoing;

		/// <summary>Creates a store holding the core model.</summary>
		public Store()
		{
			MetaDataDirectory = new MetaDataDirectory();
			TransactionManager = new StoreTransactionManager(this);
			RuleManager = new RuleManager(this);
			DefaultPartition = new Partition(this);
			new CoreMetaModel(this);
		}

		/// <summary>Creates a store holding the core model and the given domain models.</summary>
		public Store(params Type[] metaModelTypes) : this()
		{
			LoadMetaModels(metaModelTypes);
		}

		/// <summary>Loads domain models (classes derived from <see cref="SubStore"/>) not loaded yet.</summary>
		public void LoadMetaModels(params Type[] metaModelTypes)
		{
			foreach (Type type in metaModelTypes)
			{
				if (!subStores.Values.Any(s => s.GetType() == type))
				{
					Activator.CreateInstance(type, this);
				}
			}
		}

		internal void Load(SubStore model)
		{
			if (subStores.ContainsKey(model.Id)) return;
			subStores.Add(model.Id, model);
			List<Type> types = new List<Type>(model.MetaModelTypes());
			types.AddRange(model.GetType().Assembly.GetTypes().Where(t => t.IsDefined(typeof(RuleOnAttribute), false) || BelongsTo(t, model.Id)));
			types = types.Distinct().ToList();
			MetaDataDirectory.Add(model, types);
			RuleManager.Add(types.Where(t => typeof(Rule).IsAssignableFrom(t) && !t.IsAbstract));
		}

		private static bool BelongsTo(Type type, Guid modelId)
		{
			MetaClassAttribute metaClass = (MetaClassAttribute)Attribute.GetCustomAttribute(type, typeof(MetaClassAttribute), false);
			MetaRelationshipAttribute metaRelationship = (MetaRelationshipAttribute)Attribute.GetCustomAttribute(type, typeof(MetaRelationshipAttribute), false);
			return (metaClass != null && metaClass.MetaModelId == modelId) || (metaRelationship != null && metaRelationship.MetaModelId == modelId);
		}

		/// <summary>The loaded domain models by id.</summary>
		public IDictionary<Guid, SubStore> SubStores { get { return subStores; } }
		/// <summary>The partition elements go to by default.</summary>
		public Partition DefaultPartition { get; private set; }
		/// <summary>The default partition's elements.</summary>
		public ElementDirectory ElementDirectory { get { return DefaultPartition.ElementDirectory; } }
		/// <summary>The metadata of the loaded domain models.</summary>
		public MetaDataDirectory MetaDataDirectory { get; private set; }
		/// <summary>The transactions of this store.</summary>
		public StoreTransactionManager TransactionManager { get; private set; }
		/// <summary>Whether the store was disposed.</summary>
		public bool Disposed { get; private set; }
		/// <summary>Disposes the store.</summary>
		public void Dispose() { Disposed = true; }

		internal IElementVisitorFilter RemoveClosureFilter(ICollection roots)
		{
			ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
			foreach (SubStore model in subStores.Values)
			{
				IElementVisitorFilter each = model.GetClosureFilter(ClosureType.RemoveClosure, roots);
				if (each != null) filter.AddFilter(each);
			}
			return filter;
		}

		internal void CheckInTransaction()
		{
			if (!TransactionManager.InTransaction && !Undoing)
			{
				throw new InvalidOperationException("The store can be changed only inside a transaction.");
			}
		}

		internal void Record(Action undo)
		{
			if (!Undoing && TransactionManager.InTransaction)
			{
				TransactionManager.CurrentTransaction.undo.Add(undo);
			}
		}
	}

	/// <summary>A part of a store; this stand-in keeps one per store.</summary>
	public class Partition
	{
		internal Partition(Store store)
		{
			Store = store;
			ElementDirectory = new ElementDirectory(this);
			ElementFactory = new ElementFactory(this);
		}
		/// <summary>The store.</summary>
		public Store Store { get; private set; }
		/// <summary>The elements of this partition.</summary>
		public ElementDirectory ElementDirectory { get; private set; }
		/// <summary>Creates elements and links in this partition.</summary>
		public ElementFactory ElementFactory { get; private set; }
		/// <summary>The store's metadata.</summary>
		public MetaDataDirectory MetaDataDirectory { get { return Store.MetaDataDirectory; } }
	}

	/// <summary>The elements of a partition, in the order they were made.</summary>
	public class ElementDirectory
	{
		private readonly List<ModelElement> elements = new List<ModelElement>();
		private readonly Dictionary<Guid, ModelElement> byId = new Dictionary<Guid, ModelElement>();

		internal ElementDirectory(Partition partition) { Partition = partition; }

		/// <summary>The partition.</summary>
		public Partition Partition { get; private set; }
		/// <summary>Every element.</summary>
		public IList<ModelElement> AllElements { get { return elements.AsReadOnly(); } }

		/// <summary>The elements of a domain class, subclasses included.</summary>
		public IList GetElements(Guid metaClassId)
		{
			return GetElements(Partition.MetaDataDirectory.FindMetaClass(metaClassId));
		}
		/// <summary>The elements of a domain class, subclasses included.</summary>
		public IList GetElements(MetaClassInfo metaClass)
		{
			ArrayList result = new ArrayList();
			if (metaClass == null) return result;
			foreach (ModelElement element in elements)
			{
				if (element.MetaClass != null && element.MetaClass.IsDerivedFrom(metaClass)) result.Add(element);
			}
			return result;
		}
		/// <summary>The element with the given id, or null.</summary>
		public ModelElement FindElement(Guid id)
		{
			ModelElement element;
			return byId.TryGetValue(id, out element) ? element : null;
		}
		/// <summary>The element with the given id; throws when there is none.</summary>
		public ModelElement GetElement(Guid id)
		{
			ModelElement element = FindElement(id);
			if (element == null) throw new ArgumentException("No element with id " + id);
			return element;
		}

		internal void Add(ModelElement element, int index)
		{
			Partition.Store.CheckInTransaction();
			if (index < 0 || index > elements.Count) index = elements.Count;
			elements.Insert(index, element);
			byId[element.Id] = element;
			element.IsRemoved = false;
			Partition.Store.Record(() => Remove(element));
		}

		internal void Remove(ModelElement element)
		{
			int index = elements.IndexOf(element);
			if (index < 0) return;
			elements.RemoveAt(index);
			byId.Remove(element.Id);
			element.IsRemoved = true;
			Partition.Store.Record(() => Add(element, index));
		}
	}

	/// <summary>Initial values for a new element; this stand-in carries its id.</summary>
	public class ModelDataBag
	{
		/// <summary>An empty bag: the element gets a new id.</summary>
		public ModelDataBag() : this(Guid.NewGuid()) { }
		/// <summary>A bag giving the element's id.</summary>
		public ModelDataBag(Guid id) { Id = id; }
		/// <summary>The id of the element to make.</summary>
		public Guid Id { get; private set; }
	}

	/// <summary>A value for a domain attribute of a new element.</summary>
	public struct AttributeAssignment
	{
		/// <summary>Creates the assignment.</summary>
		public AttributeAssignment(Guid attributeId, object value) : this() { AttributeId = attributeId; Value = value; }
		/// <summary>The attribute.</summary>
		public Guid AttributeId { get; private set; }
		/// <summary>The value.</summary>
		public object Value { get; private set; }
	}

	/// <summary>The player of a role of a new link.</summary>
	public struct RoleAssignment
	{
		/// <summary>Creates the assignment.</summary>
		public RoleAssignment(Guid roleId, ModelElement rolePlayer) : this() { RoleId = roleId; RolePlayer = rolePlayer; }
		/// <summary>The role.</summary>
		public Guid RoleId { get; private set; }
		/// <summary>The player.</summary>
		public ModelElement RolePlayer { get; private set; }
	}

	/// <summary>Makes the elements of one class; found through <see cref="ElementFactoryCreatorForAttribute"/>.</summary>
	public abstract class ElementFactoryCreator
	{
		/// <summary>Makes an element.</summary>
		public abstract ModelElement Create(Partition partition, ModelDataBag bag);
	}

	/// <summary>Creates elements and links through their classes' creators.</summary>
	public class ElementFactory
	{
		internal ElementFactory(Partition partition) { Partition = partition; }
		/// <summary>The partition.</summary>
		public Partition Partition { get; private set; }

		/// <summary>Creates an element of the given class.</summary>
		public ModelElement CreateElement(Type type, params AttributeAssignment[] assignments)
		{
			return CreateElement(type, new ModelDataBag(), assignments);
		}
		/// <summary>Creates an element of the given domain class.</summary>
		public ModelElement CreateElement(MetaClassInfo metaClass, params AttributeAssignment[] assignments)
		{
			return CreateElement(metaClass.ImplementationClass, assignments);
		}
		/// <summary>Creates a link of the given relationship between the given role players.</summary>
		public ElementLink CreateElementLink(Type type, params RoleAssignment[] rolePlayers)
		{
			return CreateElementLink(type, rolePlayers, new AttributeAssignment[0]);
		}
		/// <summary>Creates a link of the given relationship between the given role players.</summary>
		public ElementLink CreateElementLink(Type type, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			return CreateElementLink(type, new ModelDataBag(), rolePlayers, assignments);
		}

		/// <summary>Creates an element with the id the bag gives.</summary>
		public ModelElement CreateElement(Type type, ModelDataBag bag, params AttributeAssignment[] assignments)
		{
			ModelElement element = Make(type, bag);
			Initialize(element, assignments);
			Partition.Store.RuleManager.ElementAdded(element);
			return element;
		}

		/// <summary>Creates a link with the id the bag gives.</summary>
		public ElementLink CreateElementLink(Type type, ModelDataBag bag, RoleAssignment[] rolePlayers, AttributeAssignment[] assignments)
		{
			ElementLink link = (ElementLink)Make(type, bag);
			foreach (RoleAssignment assignment in rolePlayers)
			{
				MetaRoleInfo role = Partition.MetaDataDirectory.FindMetaRole(assignment.RoleId);
				if (role == null) throw new ArgumentException("Unknown role " + assignment.RoleId);
				link.Attach(role, assignment.RolePlayer, -1);
			}
			Initialize(link, assignments);
			Partition.Store.RuleManager.ElementAdded(link);
			return link;
		}

		private ModelElement Make(Type type, ModelDataBag bag)
		{
			Partition.Store.CheckInTransaction();
			ElementFactoryCreator creator;
			if (!Partition.MetaDataDirectory.creators.TryGetValue(type, out creator))
			{
				throw new InvalidOperationException("No element factory creator is registered for " + type.FullName);
			}
			return creator.Create(Partition, bag);
		}

		private void Initialize(ModelElement element, AttributeAssignment[] assignments)
		{
			NamedElement named = element as NamedElement;
			if (named != null && !Partition.Store.TransactionManager.IsSerializing)
			{
				named.InitializeName();
			}
			foreach (AttributeAssignment assignment in assignments)
			{
				MetaAttributeInfo attribute = Partition.MetaDataDirectory.FindMetaAttribute(assignment.AttributeId);
				attribute.SetValue(element, assignment.Value);
			}
		}
	}

	/// <summary>A domain model: its classes, relationships and rules.</summary>
	public abstract class SubStore
	{
		/// <summary>Creates an unloaded instance.</summary>
		protected SubStore() { }

		/// <summary>Loads the model with the given id into the partition's store.</summary>
		protected SubStore(Partition partition, Guid id)
		{
			Id = id;
			Store = partition.Store;
			Store.Load(this);
		}

		/// <summary>The model's id.</summary>
		public Guid Id { get; private set; }
		/// <summary>The store it is loaded in.</summary>
		public Store Store { get; private set; }
		/// <summary>The model's resources.</summary>
		public virtual ResourceManager ResourceManager { get { return null; } }

		/// <summary>The classes, relationships and factory creators the model generates.</summary>
		protected virtual Type[] AllGeneratedMetaModelTypes() { return new Type[0]; }
		/// <summary>Every type of the model.</summary>
		protected virtual Type[] AllMetaModelTypes() { return AllGeneratedMetaModelTypes(); }
		/// <summary>The domain attributes the model lists.</summary>
		protected virtual MetaFieldInfo[] GeneratedReflectedMetaAttributes() { return new MetaFieldInfo[0]; }
		/// <summary>The roles the model lists.</summary>
		protected virtual MetaRolePlayerInfo[] GeneratedReflectedMetaRoles() { return new MetaRolePlayerInfo[0]; }

		internal IEnumerable<Type> MetaModelTypes()
		{
			return AllGeneratedMetaModelTypes().Concat(AllMetaModelTypes())
				.Concat(GeneratedReflectedMetaAttributes().Select(a => a.ImplementationClass))
				.Concat(GeneratedReflectedMetaRoles().Select(r => r.ImplementationClass));
		}

		/// <summary>The filter that prunes a copy or removal walk; none by default.</summary>
		public virtual IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection rootElements)
		{
			return type == ClosureType.RemoveClosure ? new CoreMetaModelRemoveFilter(false) : null;
		}
	}

	/// <summary>The core model: <see cref="NamedElement"/>.</summary>
	[MetaObject(CoreMetaModel.MetaModelGuidString, "CoreModel")]
	internal sealed class CoreMetaModel : SubStore
	{
		public const string MetaModelGuidString = "2b131234-7959-458d-834f-2dc0769ce683";
		public CoreMetaModel(Store store) : base(store.DefaultPartition, new Guid(MetaModelGuidString)) { }
		protected override Type[] AllGeneratedMetaModelTypes() { return new Type[] { typeof(NamedElement) }; }
	}
}
