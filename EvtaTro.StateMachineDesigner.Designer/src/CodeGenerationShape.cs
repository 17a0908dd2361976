/*
 * Draws a CodeGeneration domain element as a light-blue rectangle with a title at the top, an
 * expand/collapse control at the bottom and three list compartments for events, conditions and
 * statements. The static constructor builds the decorator and compartment tables once, and the Get
 * overrides hand those same shared arrays to the diagram framework, which uses the compartment
 * mappings to fill each list from a relationship type. Caption text goes through ResourceOrId,
 * which falls back to the key itself when no resource string is found. Instances come from the
 * partition's element factory, with the Store overloads forwarding to the default partition, and
 * the toolbox prototype is built while a transaction is open.
 */
namespace EvtaTro.StateMachineDesigner.Designer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Utilities;

	/// <summary>
	/// CodeGenerationShape is a CompartmentShape. This means that your shape can hold child shapes.
	/// </summary>
	[MetaObject("7483760a-5424-47d5-9c7d-6e3e8cda935b", "CodeGenerationShape")]
	[MetaClass("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3")]
	[Serializable]
	[ShapeFor(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration))]
	[CLSCompliant(true)]
	public class CodeGenerationShape : CompartmentShape
	{
		/// <summary>
		/// Hides the inherited constant with this shape's own identifier, the same string as in the
		/// MetaObject attribute; MetaClassGuid is parsed from it as the last step of the static
		/// constructor.
		/// </summary>
		public new const string MetaClassGuidString = "7483760a-5424-47d5-9c7d-6e3e8cda935b";
		public static readonly Guid MetaClassGuid;

		#region Static Properties
		/// <summary>
		/// These four tables are static, so every CodeGenerationShape shares one copy, filled once
		/// by the static constructor.
		/// </summary>
		private static readonly DecoratorDescription[] decoratorDescriptions;
		private static readonly DecoratorMapping[] decoratorMappings;
		private static readonly CompartmentDescription[] compartmentDescriptions;
		private static readonly CompartmentMapping[] compartmentMappings;

		/// <summary>
		/// Looks the key up in the designer resources for the current resource culture; for
		/// example, "EventsCaption" with no entry yields "EventsCaption" itself as the caption, so
		/// a missing resource never gives a null caption.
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
			// Builds the element group that a toolbox item drops onto the diagram: a new
			// CodeGeneration element becomes the prototype root, and the method returns null if
			// the element could not be created.
			ElementGroup group = new ElementGroup(this.Store);
			ElementGroupPrototype prototype = null;
			// Creating the element below changes the store, so the caller must already have a
			// transaction open; the check runs only in debug builds.
			System.Diagnostics.Debug.Assert(this.Store.TransactionManager.InTransaction, "Must be in transaction");
			global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration element = global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration.CreateCodeGeneration(this.Store);
			if (element != null)
			{
				// The element must be added to the group before CreatePrototype can use it as the
				// prototype's root.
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
			// The mapping table is empty, so the Name decorator is not bound to a domain property
			// here and shows its resource caption.
			return decoratorMappings;
		}
		/// <summary>
		/// Info on the compartments available on this shape type.
		/// </summary> 
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			return compartmentDescriptions;
		}
		/// <summary>
		/// Info on relationship between the compartments and the domain model.
		/// </summary>
		public override CompartmentMapping[] GetCompartmentMappings()
		{
			return compartmentMappings;
		}

		/// <summary>
		/// Implementation for abstract <see cref="CompartmentShape.IsSingleCompartmentHeaderVisible"/> property.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// Shows the compartment header even when only one compartment is displayed.
				return true;
			}
		}
		/// <summary>
		/// Default size.
		/// </summary>
		public override SizeD DefaultSize
		{
			// New shapes start three units wide and 0.4 units high in diagram coordinates.
			get { return new SizeD(3, .4); }
		}
		/// <summary>
		/// Gets the geometry to use for this shape.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get { return ShapeGeometries.Rectangle; }
		}
		#endregion

		#region Variability

		/// <summary>
		/// Marked per-instance, so each shape keeps its own fill color in the backing field below,
		/// starting at LightBlue.
		/// </summary>
		[Variability(Variability.Instance)]
		protected override Color FillColorStorage
		{
			get
			{
				return fillColorStorage;
			}
			set
			{
				fillColorStorage = value;
			}
		}
		private Color fillColorStorage = Color.LightBlue;

		/// <summary>
		/// Per-instance outline color, starting at Black.
		/// </summary>
		[Variability(Variability.Instance)]
		protected override Color OutlineColorStorage
		{
			get
			{
				return outlineColorStorage;
			}
			set
			{
				outlineColorStorage = value;
			}
		}
		private Color outlineColorStorage = Color.Black;

		#endregion // Variability

		#region Constructor, ClassStyleSet override, shape fields
		/// <summary>
		/// CodeGenerationShape Constructor
		/// </summary>
		public CodeGenerationShape(Store store, ModelDataBag modelDataBag)
			: base(store.DefaultPartition, modelDataBag)
		{
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape CreateCodeGenerationShape(Store store)
		{
			// Forwards to the partition overload using the store's default partition.
			return CreateCodeGenerationShape(store.DefaultPartition);
		}
		public static global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape CreateAndInitializeCodeGenerationShape(Store store, AttributeAssignment[] assignments)
		{
			return CreateAndInitializeCodeGenerationShape(store.DefaultPartition, assignments);
		}
		private static StyleSet classStyleSet = null;
		/// <summary>
		/// Returns predefined Class style set for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Created on first use and then kept in a static field, so every instance of this
				// shape shares one style set.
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
				// Same lazy pattern as the style set: built on first access and shared by all
				// instances.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		private static ShapeFieldCollection shapeFields = null;

		#endregion

		#region Custom code
		/// <summary>
		/// CodeGenerationShape Constructor
		/// </summary>
		public CodeGenerationShape(Partition partition, ModelDataBag modelDataBag)
			: base(partition, modelDataBag)
		{
		}
		/// <summary>
		/// The element factory builds the shape from its type; the cast expects the factory to
		/// return this class.
		/// </summary>
		public static global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape CreateCodeGenerationShape(Partition partition)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape)partition.ElementFactory.CreateElement(
		  typeof(global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape));
		}
		/// <summary>
		/// Same as the overload above, but the factory also applies the given attribute assignments
		/// to the new shape.
		/// </summary>
		public static global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape CreateAndInitializeCodeGenerationShape(Partition partition, AttributeAssignment[] assignments)
		{
			return (global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape)partition.ElementFactory.CreateElement(
			typeof(global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape),
			assignments);
		}

		/// <summary>
		/// Static constructor used to initialize descriptors
		/// </summary>
		static CodeGenerationShape()
		{
			// Two decorators: the Name text at the top with its resolved caption, and the
			// expand/collapse toggle at the bottom.
			decoratorDescriptions = new DecoratorDescription[]
			{
				new TextShapeDecoratorDescription("Name", ShapeDecoratorPosition.Top,
					ResourceOrId("Code Generation")),
				new ExpandCollapseDecoratorDescription("ExpandCollapse", 
					ShapeDecoratorPosition.Bottom),
			};
			decoratorMappings = new DecoratorMapping[]
			{
			};
			// Declares the Events, Conditions and Statements compartments in that order, each with
			// a resource caption, a light gray and a white color, and both colors variable per
			// instance.
			compartmentDescriptions = new CompartmentDescription[]
			{
				new ListCompartmentDescription("Events", 
						ResourceOrId("EventsCaption"),
						Color.LightGray,
						Variability.Instance, 
						Color.White,
						Variability.Instance),
				new ListCompartmentDescription("Conditions", 
						ResourceOrId("ConditionsCaption"),
						Color.LightGray,
						Variability.Instance, 
						Color.White,
						Variability.Instance),
				new ListCompartmentDescription("Statements", 
						ResourceOrId("StatementsCaption"),
						Color.LightGray,
						Variability.Instance, 
						Color.White,
						Variability.Instance),
			};
			// Each mapping's first string must equal a compartment name declared above, so that
			// compartment is filled from the linked relationship type and the identifiers that
			// follow it.
			compartmentMappings = new CompartmentMapping[]
			{
				new ListCompartmentMapping(
					"Events", 
					"dccc3841-b699-43b8-8c00-fbb0c6779261",
					typeof(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasEvents),
					"f338b843-d397-4a3b-aea9-a2368825559c",
					"25ced58f-f6db-46f2-86b6-429c15e609b3",
					"771967b1-aeb1-48bb-9a25-8588a5a3a6dc"),
				new ListCompartmentMapping(
					"Conditions", 
					"7e6eb15f-9f8a-4452-841c-8f95417d2d05",
					typeof(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasConditions),
					"96710d9c-f9cb-4e52-92eb-a3fac42e8d0c",
					"ad65d85b-53e1-4511-bbec-f0d0f1a82e51",
					"0a8fdb0f-e47d-4cf1-9e76-a11083705654"),
				new ListCompartmentMapping(
					"Statements", 
					"320c4770-4148-4ab5-9c90-efd526854720",
					typeof(global::EvtaTro.StateMachineDesigner.DomainModel.CodeGenerationHasStatements),
					"88c11872-2eaf-4712-ae4b-edda6d1fe2a3",
					"99372a91-ba7c-4720-9747-6393296c758d",
					"dc4d99f5-03a8-4088-82ca-bcf9fcff8e54"),
			};

			// A static readonly field can be set in the static constructor, and this runs once
			// before any use of the class.
			MetaClassGuid = new Guid(MetaClassGuidString);
		}
		#endregion
	}

}
