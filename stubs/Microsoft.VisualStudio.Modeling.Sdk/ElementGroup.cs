// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling) of Visual Studio 2005:
// element groups and their prototypes, which the toolbox merges into a model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>A set of elements with the links among them, some of them roots.</summary>
	public class ElementGroup
	{
		private readonly List<ModelElement> elements = new List<ModelElement>();
		private readonly List<ModelElement> roots = new List<ModelElement>();

		/// <summary>An empty group of a store.</summary>
		public ElementGroup(Store store) { Store = store; }
		/// <summary>An empty group of a partition.</summary>
		public ElementGroup(Partition partition) : this(partition.Store) { }

		/// <summary>The store.</summary>
		public Store Store { get; private set; }
		/// <summary>Every element.</summary>
		public IList<ModelElement> Elements { get { return elements.AsReadOnly(); } }
		/// <summary>The roots.</summary>
		public IList<ModelElement> RootElements { get { return roots.AsReadOnly(); } }

		/// <summary>Adds an element, as a root.</summary>
		public void Add(ModelElement element)
		{
			if (!elements.Contains(element)) elements.Add(element);
			if (!roots.Contains(element)) roots.Add(element);
		}
		/// <summary>Adds an element as a root, with what it embeds.</summary>
		public void AddGraph(ModelElement element)
		{
			AddGraph(element, true);
		}
		/// <summary>Adds an element, with what it embeds.</summary>
		public void AddGraph(ModelElement element, bool isRoot)
		{
			if (isRoot && !roots.Contains(element)) roots.Add(element);
			foreach (ModelElement each in ModelElement.RemoveClosure(new[] { element }))
			{
				if (!elements.Contains(each)) elements.Add(each);
			}
		}
		/// <summary>Records the group as a prototype.</summary>
		public ElementGroupPrototype CreatePrototype()
		{
			return new ElementGroupPrototype(this, roots);
		}
		/// <summary>Records the group as a prototype with the given root.</summary>
		public ElementGroupPrototype CreatePrototype(ModelElement rootElement)
		{
			return new ElementGroupPrototype(this, new[] { rootElement });
		}
	}

	/// <summary>The description of an element in a prototype.</summary>
	public abstract class ProtoElementBase
	{
		/// <summary>The id of the element described.</summary>
		public Guid ElementId { get; protected set; }
		/// <summary>Its domain class's id.</summary>
		public Guid MetaClassId { get; protected set; }
	}

	/// <summary>An element of a prototype: its class and attribute values.</summary>
	public class ProtoElement : ProtoElementBase
	{
		internal ProtoElement(ModelElement element)
		{
			ElementId = element.Id;
			MetaClassId = element.MetaClass.Id;
			Values = element.MetaClass.MetaAttributes.Where(a => a.Id != NamedElement.NameMetaAttributeGuid)
				.Select(a => new AttributeAssignment(a.Id, a.GetValue(element))).ToArray();
		}
		/// <summary>The attribute values.</summary>
		public AttributeAssignment[] Values { get; private set; }
	}

	/// <summary>A link of a prototype: its relationship and players.</summary>
	public class ProtoLink : ProtoElement
	{
		internal ProtoLink(ElementLink link) : base(link)
		{
			Players = link.MetaRelationship.MetaRoles.Select(r => new KeyValuePair<Guid, Guid>(r.Id, link.GetRolePlayer(r).Id)).ToArray();
		}
		/// <summary>Role ids and the ids of their players.</summary>
		public KeyValuePair<Guid, Guid>[] Players { get; private set; }
	}

	/// <summary>A recorded element group, from which copies are made.</summary>
	public class ElementGroupPrototype
	{
		private readonly List<ProtoElement> elements = new List<ProtoElement>();
		private readonly List<ProtoElement> roots = new List<ProtoElement>();

		internal ElementGroupPrototype(ElementGroup group, IEnumerable<ModelElement> rootElements)
		{
			foreach (ModelElement element in group.Elements)
			{
				ElementLink link = element as ElementLink;
				ProtoElement proto = link != null ? new ProtoLink(link) : new ProtoElement(element);
				elements.Add(proto);
				if (rootElements.Contains(element)) roots.Add(proto);
			}
		}

		/// <summary>Every element described.</summary>
		public IList<ProtoElement> ProtoElements { get { return elements.AsReadOnly(); } }
		/// <summary>The roots described.</summary>
		public IList<ProtoElementBase> RootProtoElements { get { return roots.Cast<ProtoElementBase>().ToList(); } }

		/// <summary>Makes a copy of the described elements in the partition, links after the elements they join.</summary>
		public ElementGroup CreateElements(Partition partition)
		{
			ElementGroup group = new ElementGroup(partition);
			Dictionary<Guid, ModelElement> made = new Dictionary<Guid, ModelElement>();
			foreach (ProtoElement proto in elements.Where(p => !(p is ProtoLink)))
			{
				made[proto.ElementId] = partition.ElementFactory.CreateElement(partition.MetaDataDirectory.FindMetaClass(proto.MetaClassId), proto.Values);
			}
			foreach (ProtoLink proto in elements.OfType<ProtoLink>())
			{
				if (!proto.Players.All(p => made.ContainsKey(p.Value))) continue;
				made[proto.ElementId] = partition.ElementFactory.CreateElementLink(partition.MetaDataDirectory.FindMetaClass(proto.MetaClassId).ImplementationClass,
					proto.Players.Select(p => new RoleAssignment(p.Key, made[p.Value])).ToArray(), proto.Values);
			}
			foreach (ProtoElement proto in elements)
			{
				ModelElement element;
				if (!made.TryGetValue(proto.ElementId, out element)) continue;
				if (roots.Contains(proto)) group.Add(element);
				else group.AddGraph(element, false);
			}
			return group;
		}
	}
}
