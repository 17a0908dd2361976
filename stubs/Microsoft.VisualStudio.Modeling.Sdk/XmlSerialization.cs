// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling.Diagnostics) of Visual Studio 2005:
// XML serialization of a whole store, in this stand-in's own plain format.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagnostics
{
	/// <summary>Writes and reads every element and link of a store.</summary>
	public static class XmlSerialization
	{
		/// <summary>Upgrades a file of an older format; returns whether it did.</summary>
		public delegate bool UpgradeFileFormat(ref Stream stream, ref int majorVersion, ref int minorVersion);
		/// <summary>Called for each element read.</summary>
		public delegate void Deserialized(ModelElement modelElement);

		/// <summary>Writes every element and link of the store.</summary>
		public static void SerializeStore(Store store, Stream stream)
		{
			XElement root = new XElement("store", new XAttribute("major", 1), new XAttribute("minor", 1));
			foreach (ModelElement element in store.ElementDirectory.AllElements.OrderBy(e => e is ElementLink))
			{
				XElement item = new XElement(element is ElementLink ? "link" : "element",
					new XAttribute("id", element.Id), new XAttribute("class", element.MetaClass.Id), new XAttribute("name", element.MetaClass.Name));
				foreach (MetaAttributeInfo attribute in element.MetaClass.MetaAttributes)
				{
					item.Add(new XElement("attribute", new XAttribute("id", attribute.Id), new XAttribute("name", attribute.Name), new XAttribute("value", ToText(attribute.GetValue(element)))));
				}
				ElementLink link = element as ElementLink;
				if (link != null)
				{
					foreach (MetaRoleInfo role in link.MetaRelationship.MetaRoles)
					{
						ModelElement player = link.GetRolePlayer(role);
						ModelElement opposite = link.GetRolePlayer(role.OppositeMetaRole);
						item.Add(new XElement("role", new XAttribute("id", role.Id), new XAttribute("name", role.Name), new XAttribute("player", player.Id),
							new XAttribute("index", opposite.LinkList(role.OppositeMetaRole.Id, true).IndexOf(link))));
					}
				}
				element.WriteState(item);
				root.Add(item);
			}
			using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
			{
				new XDocument(root).Save(writer);
			}
		}

		/// <summary>Reads the elements and links of a file into the store, in the caller's (serializing) transaction.</summary>
		public static void DeserializeStore(Store store, Stream stream, int majorVersion, int minorVersion, UpgradeFileFormat upgrade, Deserialized deserialized)
		{
			XElement root = XDocument.Load(stream).Root;
			if (root == null || root.Name != "store") throw new InvalidDataException("The file is not a serialized store.");
			List<KeyValuePair<ModelElement, XElement>> read = new List<KeyValuePair<ModelElement, XElement>>();
			ElementFactory factory = store.DefaultPartition.ElementFactory;
			foreach (XElement item in root.Elements("element"))
			{
				MetaClassInfo metaClass = FindClass(store, item);
				read.Add(new KeyValuePair<ModelElement, XElement>(factory.CreateElement(metaClass.ImplementationClass, new ModelDataBag(ReadGuid(item, "id")), Values(metaClass, item)), item));
			}
			foreach (XElement item in root.Elements("link"))
			{
				MetaClassInfo metaClass = FindClass(store, item);
				RoleAssignment[] players = item.Elements("role").Select(r => new RoleAssignment(ReadGuid(r, "id"), store.ElementDirectory.GetElement(ReadGuid(r, "player")))).ToArray();
				read.Add(new KeyValuePair<ModelElement, XElement>(factory.CreateElementLink(metaClass.ImplementationClass, new ModelDataBag(ReadGuid(item, "id")), players, Values(metaClass, item)), item));
			}
			foreach (XElement item in root.Elements("link"))
			{
				ElementLink link = (ElementLink)store.ElementDirectory.GetElement(ReadGuid(item, "id"));
				foreach (XElement role in item.Elements("role"))
				{
					MetaRoleInfo info = store.MetaDataDirectory.FindMetaRole(ReadGuid(role, "id"));
					List<ElementLink> list = link.GetRolePlayer(info.OppositeMetaRole).LinkList(info.OppositeMetaRole.Id, true);
					int index = Math.Min((int)role.Attribute("index"), list.Count - 1);
					list.Remove(link);
					list.Insert(index, link);
				}
			}
			foreach (KeyValuePair<ModelElement, XElement> pair in read) pair.Key.ReadState(pair.Value);
			if (deserialized != null) foreach (KeyValuePair<ModelElement, XElement> pair in read) deserialized(pair.Key);
		}

		private static MetaClassInfo FindClass(Store store, XElement item)
		{
			MetaClassInfo metaClass = store.MetaDataDirectory.FindMetaClass(ReadGuid(item, "class"));
			if (metaClass == null) throw new InvalidDataException("Unknown class " + (string)item.Attribute("name") + " in the file.");
			return metaClass;
		}

		private static Guid ReadGuid(XElement item, string name)
		{
			XAttribute attribute = item.Attribute(name);
			if (attribute == null) throw new InvalidDataException("Missing " + name + " in " + item.Name + ".");
			return new Guid(attribute.Value);
		}

		private static AttributeAssignment[] Values(MetaClassInfo metaClass, XElement item)
		{
			List<AttributeAssignment> values = new List<AttributeAssignment>();
			foreach (XElement value in item.Elements("attribute"))
			{
				MetaAttributeInfo attribute = metaClass.MetaAttributes.FirstOrDefault(a => a.Id == ReadGuid(value, "id"));
				if (attribute == null) continue;
				values.Add(new AttributeAssignment(attribute.Id, TypeDescriptor.GetConverter(attribute.Type).ConvertFromInvariantString((string)value.Attribute("value"))));
			}
			return values.ToArray();
		}

		internal static string ToText(object value)
		{
			return value == null ? "" : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}
	}
}
