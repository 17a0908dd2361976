namespace EvtaTro.StateMachineDesigner.Designer
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Utilities;

	/// <summary>
	/// StartStateShape is an ImageShape. This means that your shape can display an image.
	/// </summary>
	[MetaClass("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3")]
	[MetaObject("f2ff8fc2-58e6-4956-835f-4208e7f001a9", "StartStateShape")]
	[MetaToolboxItem("StateMachineLanguageDiagramStartStateShape", 0, "StartStateShapeToolIcon", "StartStateShapeToolCaption", "StartStateShapeToolCaption", "ToolboxTab")]
	[Serializable]
	[ShapeFor(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StartState))]
	[CLSCompliant(true)]
	[ToolboxItemFilter("StateMachineLanguageDiagram", ToolboxItemFilterType.Require)]
	public class StartStateShape : ImageShape
	{
		/// <summary>
		/// Must match the GUID in the MetaObject attribute; MetaClassGuid at the foot of the class
		/// is parsed from it.
		/// </summary>
		public const string MetaClassGuidString = "f2ff8fc2-58e6-4956-835f-4208e7f001a9";

		#region Static Properties
		/// <summary>
		/// The start state shows only its image, so it has no text decorators and no mappings.
		/// </summary>
		private static readonly DecoratorDescription[] decoratorDescriptions = new DecoratorDescription[] {
		};
		private static readonly DecoratorMapping[] decoratorMappings = new DecoratorMapping[] 
				{
				};

		/// <summary>
		/// Returns the culture-specific resource string, or the key itself when the resource has
		/// none.
		/// </summary>
		private static string ResourceOrId(string id)
		{
			string s = global::EvtaTro.StateMachineDesigner.Designer.Diagram.Designer_Resource.ResourceManager.GetString(
				id,
				global::EvtaTro.StateMachineDesigner.Designer.Diagram.Designer_Resource.Culture);
			return s ?? id;
		}

		/// <summary>
		/// Associates a DisplayName and value in a toolbox item of the given type for this shape.
		/// </summary>
		/// <param name="toolboxItem"></param>
		/// <returns></returns>
		public override ElementGroupPrototype InitializeToolboxItem(ModelingToolboxItem toolboxItem)
		{
			// The toolbox clones this prototype each time the start state tool is dropped onto the
			// diagram.
			ElementGroup group = new ElementGroup(this.Store);
			ElementGroupPrototype prototype = null;
			// Creating the StartState writes to the store, so the caller must hold an open
			// transaction.
			System.Diagnostics.Debug.Assert(this.Store.TransactionManager.InTransaction, "Must be in transaction");
			global::EvtaTro.StateMachineDesigner.DomainModel.StartState element = global::EvtaTro.StateMachineDesigner.DomainModel.StartState.CreateStartState(this.Store);
			// When creation yields null the method returns null and the tool carries no element.
			if (element != null)
			{
				group.AddGraph(element);
				prototype = group.CreatePrototype(element);
			}
			return prototype;
		}

		/// <summary>
		/// Info on the decorators for this shape type.
		/// </summary> 
		public override DecoratorDescription[] GetDecoratorDescriptions()
		{
			return decoratorDescriptions;
		}
		/// <summary>
		/// Info on relationship between the decorators and the domain model.
		/// </summary>
		public override DecoratorMapping[] GetDecoratorMappings()
		{
			return decoratorMappings;
		}
		protected override Image Image
		{
			get 
			{
				// The image is fetched again on every read; it is not cached in this shape.
				return ImageHelper.GetImage(EditorFactory.GetResource("StartStateShapeImage"));
			}
		}
		#endregion

		#region Constructor, ClassStyleSet override, shape fields
		/// <summary>
		/// ImageShape Constructor
		/// </summary>
		public StartStateShape(Store store, ModelDataBag modelDataBag)
			: base(store.DefaultPartition, modelDataBag)
		{
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.StartStateShape CreateStartStateShape(Store store)
		{
			return CreateStartStateShape(store.DefaultPartition);
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.StartStateShape CreateAndInitializeStartStateShape(Store store, AttributeAssignment[] assignments)
		{
			return CreateAndInitializeStartStateShape(store.DefaultPartition, assignments);
		}
		/// <summary>
		/// Shared by all start state shapes and built on first read; the null check is not locked.
		/// </summary>
		private static StyleSet classStyleSet = null;
		/// <summary>
		/// Returns predefined Class style set for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Gets a collection of some the properties defined on this shape, used to customize how they are displayed.
		/// </summary>
		public override ShapeFieldCollection ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		/// <summary>
		/// Static, so all instances share one collection, created lazily by ShapeFields.
		/// </summary>
		private static ShapeFieldCollection shapeFields = null;

		#endregion
		#region Custom code
		/// <summary>
		/// ImageShape Constructor
		/// </summary>
		public StartStateShape(Partition partition, ModelDataBag modelDataBag)
			: base(partition, modelDataBag)
		{
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.StartStateShape CreateStartStateShape(Partition partition)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.StartStateShape)partition.ElementFactory.CreateElement(
		typeof(global::EvtaTro.StateMachineDesigner.Designer.StartStateShape));
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.StartStateShape CreateAndInitializeStartStateShape(Partition partition, AttributeAssignment[] assignments)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.StartStateShape)partition.ElementFactory.CreateElement(
		typeof(global::EvtaTro.StateMachineDesigner.Designer.StartStateShape),
			assignments);
		}
		#endregion
		/// <summary>
		/// Declared after the constant it parses; a static field initializer may reference a const
		/// in any order.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
	}
}
