using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities; using EvtaTro.StateMachineDesigner.DomainModel; using System.Windows.Forms;

namespace EvtaTro.StateMachineDesigner.Designer
{
	#region StateMachineLanguageDesigner
	/// <summary>
	/// Domain Model StateMachineDesigner.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	[InheritBaseModel("91d59b16-e488-4a28-8d51-59273ad5bf2e")]
	[InheritBaseModel("8dccb20a-ba4c-4f0e-97af-3d5101eb3e71")]
	[MetaObject("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3", "StateMachineLanguageDesigner")]
	public partial class StateMachineLanguageDesigner : SubStore
	{
		#region Constructors, domain class Id
		
        /// <summary>
        /// StateMachineLanguageDesigner domain model Guid string.
        /// </summary>
        public const string MetaModelGuidString = "f085a0c1-709c-4e44-9af7-5af7fe0dfbf3";

        /// <summary>
        /// StateMachineLanguageDesigner domain model Guid constant.
        /// </summary>
        public static readonly Guid MetaModelGuid = new Guid(MetaModelGuidString);
        
		/// <summary>
		/// Initializes a new instance of StateMachineLanguageDesigner.
        /// The instance is a top level model element.
		/// </summary>
		public StateMachineLanguageDesigner()
		{
		}
		
		/// <summary>
        /// Initializes a new instance of StateMachineLanguageDesigner for a given Store.
		/// </summary>
		/// <param name="store">Store where new element is created.</param>
		public StateMachineLanguageDesigner(Store store)
			: base(store.DefaultPartition, StateMachineLanguageDesigner.MetaModelGuid)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of StateMachineLanguageDesigner for a given Partition.
		/// </summary>
		/// <param name="partition">Partition where new element is created.</param>
		public StateMachineLanguageDesigner(Partition partition)
			: base(partition, StateMachineLanguageDesigner.MetaModelGuid)
		{
		}
		#endregion
                	
		/// <summary>
		/// Gets the resource manager to use.
		/// </summary>
		public override ResourceManager ResourceManager
		{
			get { return SingletonResourceManager; }
		}
		/// <summary>
		/// Returns the file path of the resource manager.
		/// </summary>
		public const string ResourceBaseName = "EvtaTro.StateMachineDesigner.Designer.Diagram.Designer.Resource";

		/// <summary>
		/// Creates the lock object lazily; CompareExchange keeps the first object published if two
		/// threads race, so every caller locks on the same instance.
		/// </summary>
		private static object InternalSyncObject
		{
			get
			{
				if (internalSyncObject == null)
				{
					object o = new object();
					Interlocked.CompareExchange(ref internalSyncObject, o, null);
				}
				return internalSyncObject;
			}
		}

		/// <summary>
		/// Gets the singleton resource manager for this domain model.
		/// </summary>
		public static ResourceManager SingletonResourceManager
		{
			// Double-checked locking: the outer test avoids taking the lock once the manager
			// exists, and the inner test stops a second thread that waited on the lock from
			// creating another one.
			get
			{
				if (resourceManager == null)
				{
					lock (InternalSyncObject)
					{
						if (resourceManager == null)
						{
							resourceManager = new ResourceManager(ResourceBaseName, typeof(StateMachineLanguageDesigner).Assembly);
						}
					}
				}
				return resourceManager;
			}
		}
		
		/// <summary>
		/// Returns an array of all types generated for this domain model.
		/// </summary>
		/// <returns>An array of all types generated for this domain model.
		/// </returns>
		protected sealed override Type[] AllGeneratedMetaModelTypes()
		{
			// Every shape, connector and diagram type, each paired with its element factory
			// creator, must be listed here for the domain model to know about it.
			Type[] generatedDomainTypes = new Type[] { typeof(StateMachineLanguageDesigner),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShape),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.CodeGenerationShapeElementFactoryCreator),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StartStateShape),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StartStateShapeElementFactoryCreator),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StateShape),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StateShapeElementFactoryCreator),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.FinalStateShape),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.FinalStateShapeElementFactoryCreator),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.TransitionConnector),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.TransitionConnectorElementFactoryCreator),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StateMachineLanguageDiagram),
				typeof(global::EvtaTro.StateMachineDesigner.Designer.StateMachineLanguageDiagramElementFactoryCreator)};
			return generatedDomainTypes;
		}



		#region Domain model reflection

		/// <summary>
		/// Returns an array of all MetaModelTypes (DomainClasses, DomainRelationships
        /// and DomainEnumerations) defined in this DomainModel.
		/// </summary>
		protected override Type[] AllMetaModelTypes()
		{
			// Collects each static non-public field of the nested GeneratedMetaModelTypes type; a
			// field whose value is not a Type asserts in debug builds and is skipped in release.
			Type generatedMetaModelTypesNestedType = typeof(GeneratedMetaModelTypes);
			FieldInfo[] fields = generatedMetaModelTypesNestedType.GetFields(BindingFlags.Static | BindingFlags.NonPublic);
			List<Type> metaTypes = new List<Type>(fields.Length);
			foreach (FieldInfo field in fields)
			{
				Type fieldType = field.GetValue(null) as Type;
				Debug.Assert(fieldType != null);
				if (fieldType != null) metaTypes.Add(fieldType);
			}
			return metaTypes.ToArray();
		}


		#endregion

		/// <summary>
		/// Gets the ClosureFilter for the specified copy/remove behavior.
		/// Remove uses Cascade, and copy uses CopyClosure.
		/// </summary>
		/// <param name="type">The closure type.</param>
		/// <param name="rootElements">The root elements.</param>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection rootElements)
		{
			// Copy and cascading delete get the chained filters below; any other closure type
			// falls back to the base class behaviour.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.CascadingDeleteClosure:
					return RemoveClosure;
				default:
					return base.GetClosureFilter(type, rootElements);
			}
		}


		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				// Without a lock two threads may each build a filter; one assignment wins, which
				// is acceptable because both chains are built the same way.
				if (copyClosureMember == null) // write once per change, no need for locking for thread-safety
				{
					// The core, design surface and utilities filters come first, and the
					// model-specific copy closure is added last.
					ChainingElementVisitorFilter chainedFilter = new ChainingElementVisitorFilter();
					chainedFilter.AddFilter(new CoreMetaModelCopyFilter(false));
					chainedFilter.AddFilter(new CoreDesignSurfaceMetaModelCopyFilter());
					chainedFilter.AddFilter(new UtilitiesCopyClosure());
					chainedFilter.AddFilter(new StateMachineLanguageDesignerCopyClosure());
					copyClosureMember = chainedFilter;
				}
				return copyClosureMember;
			}
		}

		private static IElementVisitorFilter RemoveClosure
		{
			get
			{
				if (removeClosureMember == null) // write once per change, no need for locking for thread-safety
				{
					// Same chain order as the copy closure, but with the remove filters used for
					// cascading delete.
					ChainingElementVisitorFilter chainedFilter = new ChainingElementVisitorFilter();
					chainedFilter.AddFilter(new CoreMetaModelRemoveFilter(false));
					chainedFilter.AddFilter(new CoreDesignSurfaceMetaModelRemoveFilter());
					chainedFilter.AddFilter(new UtilitiesRemoveClosure());
					chainedFilter.AddFilter(new StateMachineLanguageDesignerRemoveClosure());
					removeClosureMember = chainedFilter;
				}
				return removeClosureMember;
			}
		}
		private static System.Resources.ResourceManager resourceManager = null;
		private static object internalSyncObject;
		private static IElementVisitorFilter copyClosureMember;
		private static IElementVisitorFilter removeClosureMember;
	}
	#endregion

	#region CopyClosure
	/// <summary>Copy Closure.</summary>
	[CLSCompliant(true)]
	[Serializable]
	public class StateMachineLanguageDesignerCopyClosure : IElementVisitorFilter
	{
		#region IElementVisitorFilter Members

		/// <summary>
		/// Decide whether to visit a relationship that is about to be copied.
		/// </summary>
		/// <param name="walker">IElementWalker walking the closure.</param>
		/// <param name="sourceElement">Element about to be cloned (if CopyLinks is true) or deleted.</param>
		/// <param name="targetRelationship">Source Element playing the role.</param>
		/// <returns>Yes if the source role is in the set of roles it makes sense to visit, otherwise DoNotCare.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			// A relationship is visited only when its source role id is in MetaRoles; otherwise
			// the decision is left to the other filters in the chain.
			return MetaRoles.ContainsKey(sourceRoleInfo.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// Decide whether to copy or delete a link that is about to be copied.
		/// </summary>
		/// <param name="walker">IElementWalker walking the closure.</param>
		/// <param name="sourceElement">ModelElement about to be cloned (if CopyLinks is true) or deleted.</param>
		/// <param name="elementLink">The ElementLink instance that will be copied</param>
		/// <param name="targetRoleInfo">Meta-role played on the other side of the elementLink</param>
		/// <param name="targetRolePlayer">ModelElement playing the other side of the elementLink</param>
		/// <returns>Yes if another role of the link is in the set of roles it makes sense to visit, otherwise DoNotCare.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			// Looks for any role of the link other than the target's own role that is registered
			// in MetaRoles.
			foreach (MetaRoleInfo roleInfo in elementLink.MetaRelationship.MetaRoles)
			{
				if (roleInfo != targetRoleInfo && MetaRoles.ContainsKey(roleInfo.Id))
				{
					return VisitorFilterResult.Yes;
				}
			}
			return VisitorFilterResult.DoNotCare;
		}

		private Dictionary<Guid, Guid> metaRolesMember;
		private Dictionary<Guid, Guid> MetaRoles
		{
			get
			{
				// The dictionary is created empty and nothing in this class adds to it, so as
				// shown both methods here return DoNotCare.
				if (metaRolesMember == null)
				{
					metaRolesMember = new Dictionary<Guid, Guid>();
				}
				return metaRolesMember;
			}
		}


		#endregion
	}
	#endregion
	#region RemoveClosure
	/// <summary>Remove Closure.</summary>
	[CLSCompliant(true)]
	[Serializable]
	public class StateMachineLanguageDesignerRemoveClosure : IElementVisitorFilter
	{
		#region IElementVisitorFilter Members
		/// <summary>
		/// Every relationship is visited, so the links of a removed shape go with it.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, MetaRoleInfo sourceRoleInfo, MetaRelationshipInfo metaRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// The player at the other end goes too only when it is reached through a listed role.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, MetaRoleInfo targetRoleInfo, ModelElement targetRolePlayer)
		{
			return MetaRoles.ContainsKey(targetRoleInfo.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		private Dictionary<Guid, Guid> metaRolesMember;
		private Dictionary<Guid, Guid> MetaRoles
		{
			get
			{
				if (metaRolesMember == null)
				{
					metaRolesMember = new Dictionary<Guid, Guid>();
				}
				return metaRolesMember;
			}
		}
		#endregion
	}
	#endregion
	#region CodeGenerationShapeElementFactoryCreator
	/// <summary>
	/// Creates CodeGenerationShape instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(CodeGenerationShape))]
	public sealed class CodeGenerationShapeElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new CodeGenerationShape.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new CodeGenerationShape(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static CodeGenerationShapeElementFactoryCreator Instance
		{
			get { return new CodeGenerationShapeElementFactoryCreator(); }
		}
	}
	#endregion
	#region StartStateShapeElementFactoryCreator
	/// <summary>
	/// Creates StartStateShape instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(StartStateShape))]
	public sealed class StartStateShapeElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new StartStateShape.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new StartStateShape(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static StartStateShapeElementFactoryCreator Instance
		{
			get { return new StartStateShapeElementFactoryCreator(); }
		}
	}
	#endregion
	#region StateShapeElementFactoryCreator
	/// <summary>
	/// Creates StateShape instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(StateShape))]
	public sealed class StateShapeElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new StateShape.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new StateShape(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static StateShapeElementFactoryCreator Instance
		{
			get { return new StateShapeElementFactoryCreator(); }
		}
	}
	#endregion
	#region FinalStateShapeElementFactoryCreator
	/// <summary>
	/// Creates FinalStateShape instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(FinalStateShape))]
	public sealed class FinalStateShapeElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new FinalStateShape.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new FinalStateShape(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static FinalStateShapeElementFactoryCreator Instance
		{
			get { return new FinalStateShapeElementFactoryCreator(); }
		}
	}
	#endregion
	#region TransitionConnectorElementFactoryCreator
	/// <summary>
	/// Creates TransitionConnector instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(TransitionConnector))]
	public sealed class TransitionConnectorElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new TransitionConnector.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new TransitionConnector(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static TransitionConnectorElementFactoryCreator Instance
		{
			get { return new TransitionConnectorElementFactoryCreator(); }
		}
	}
	#endregion
	#region StateMachineLanguageDiagramElementFactoryCreator
	/// <summary>
	/// Creates StateMachineLanguageDiagram instances for the element factory.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(StateMachineLanguageDiagram))]
	public sealed class StateMachineLanguageDiagramElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates a new StateMachineLanguageDiagram.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new StateMachineLanguageDiagram(partition, bag);
		}

		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static StateMachineLanguageDiagramElementFactoryCreator Instance
		{
			get { return new StateMachineLanguageDiagramElementFactoryCreator(); }
		}
	}
	#endregion

	#region StateMachineLanguageDiagram
	/// <summary>
	/// Diagram StateMachineLanguageDiagram.
	/// </summary>
	[Serializable]
	[ShapeFor(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateMachine))]
	[CLSCompliant(true)]
	[MetaClass("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3")]
	[MetaObject("da3fc8a8-dd7e-426f-a57b-dde7ee8ee4d4", "StateMachineLanguageDiagram")]
	[ToolboxItemFilter("StateMachineLanguageDiagram", ToolboxItemFilterType.Require)]
	public partial class StateMachineLanguageDiagram : Microsoft.VisualStudio.Modeling.Utilities.Diagram
	{
		#region Constructor, domain class Id
        		
        /// <summary>
        /// StateMachineLanguageDiagram domain class id string.
        /// </summary>
        public const string MetaClassGuidString = "da3fc8a8-dd7e-426f-a57b-dde7ee8ee4d4";

        /// <summary>
        /// StateMachineLanguageDiagram domain class id.
        /// </summary>
        public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
		
		/// <summary>
		/// Diagram filter string.
		/// </summary>
		public const string DiagramFilterString = "StateMachineLanguageDiagram";
		
		/// <summary>
		/// Initializes a new instance of StateMachineLanguageDiagram.
		/// </summary>
		/// <param name="store">The context in which the new instance is created.</param>
		/// <param name="bag">Property bag containing the properties which are to be set when the instance is created.</param>
		public StateMachineLanguageDiagram(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}
		
		/// <summary>
		/// Create a new StateMachineLanguageDiagram instance.
		/// </summary>
		/// <param name="store">The context in which the new instance is created.</param>
		/// <returns>The created model element.</returns>
		public static StateMachineLanguageDiagram CreateStateMachineLanguageDiagram(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			return CreateStateMachineLanguageDiagram(store.DefaultPartition);
		}
		
		/// <summary>
		/// Create a new StateMachineLanguageDiagram instance.
		/// </summary>
		/// <param name="store">The context in which the new instance is created.</param>
		/// <param name="assignments">The property assignments defining the state of the new instance.</param>
		/// <returns>The created model element.</returns>
		public static StateMachineLanguageDiagram CreateAndInitializeStateMachineLanguageDiagram(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			return CreateAndInitializeStateMachineLanguageDiagram(store.DefaultPartition, assignments);
		}
		
		/// <summary>
		/// Initializes a new instance of StateMachineLanguageDiagram.
		/// </summary>
		/// <param name="partition">The context in which the new instance is created.</param>
		/// <param name="bag">Property bag containing the properties which are to be set when the instance is created.</param>
		public StateMachineLanguageDiagram(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
		
		/// <summary>
		/// Create a new StateMachineLanguageDiagram instance.
		/// </summary>
		/// <param name="partition">The context in which the new instance is created.</param>
		/// <returns>The created model element.</returns>
		public static StateMachineLanguageDiagram CreateStateMachineLanguageDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return (StateMachineLanguageDiagram)partition.ElementFactory.CreateElement(typeof(StateMachineLanguageDiagram));
		}
		
		/// <summary>
		/// Create a new StateMachineLanguageDiagram instance.
		/// </summary>
		/// <param name="partition">The context in which the new instance is created.</param>
		/// <param name="assignments">The property assignments defining the state of the new instance.</param>
		/// <returns>The created model element.</returns>
		public static StateMachineLanguageDiagram CreateAndInitializeStateMachineLanguageDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.AttributeAssignment[] assignments)
		{
			return (StateMachineLanguageDiagram)partition.ElementFactory.CreateElement(typeof(StateMachineLanguageDiagram), assignments);
		}
		

		/// <summary>
		/// Gets the diagram style set.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is static, so it is shared by every diagram instance and built on
				// first access.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;

		#endregion

		#region Shape fields
		/// <summary>
		/// Returns the collection of shape fields for the diagram
		/// </summary>
		public override ShapeFieldCollection ShapeFields
		{
			get
			{
				// Shape fields are static as well, so they are shared by all diagrams once
				// created.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		private static Microsoft.VisualStudio.Modeling.Diagrams.ShapeFieldCollection shapeFields = null;
		#endregion

		#region DisplayAsShape

		/// <summary>
		/// Returns false for elements that should not display as shapes.
		/// Shapes are created for code generation settings, start states, states, final states and transitions.
		/// In all cases the underlying element will be accessible through the ModelBrowser.
		/// </summary>
		/// <param name="element">The element which the child shape wraps.</param>
		/// <returns>True if a shape should be created for the element by the DiagramClientView, otherwise false.</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// The checks are independent; any one match returns true, and every other element type
			// gets no shape.
			bool result = false;

			if (element is global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration) result = true;
			if (element is global::EvtaTro.StateMachineDesigner.DomainModel.StartState) result = true;
			if (element is global::EvtaTro.StateMachineDesigner.DomainModel.State) result = true;
			if (element is global::EvtaTro.StateMachineDesigner.DomainModel.FinalState) result = true;
			if (element is global::EvtaTro.StateMachineDesigner.DomainModel.Transition) result = true;
			return result;
		}
		#endregion // DisplayAsShape

		#region CompleteBinaryLinkShape methods

		#region OnChildConfiguring
		/// <summary>
		/// When creating a link via the graphical model explorer, we do not
		/// know that our end points will be. So this code looks at the Transition domain class for its end points 
		/// and creates TransitionConnector Shape between the two present
		/// shapes.
		/// It only does this with fresh links. If it's just added TransitionConnector shape, we assume
		/// that it wasn't created via the mouse, and so this method isn't called.
		/// </summary>
		///<param name="child"></param>
		protected override void OnChildConfiguring(ShapeElement child)
		{
			base.OnChildConfiguring(child);

			// get values... 
			TransitionConnector binaryLinkShape = child as TransitionConnector;
			// Only transition connectors that are bound to a model element are handled here; every
			// other child is left to the base behaviour.
			if (binaryLinkShape != null && binaryLinkShape.ModelElement != null)
			{
				global::EvtaTro.StateMachineDesigner.DomainModel.Transition linkModelElement = binaryLinkShape.ModelElement as global::EvtaTro.StateMachineDesigner.DomainModel.Transition;
				if (linkModelElement != null)
				{
					// A connector that already has a FromShape was connected elsewhere and is left
					// alone.
					if (binaryLinkShape.FromShape == null/*means has not been connected */)
					{
						Microsoft.VisualStudio.Modeling.Utilities.Shape from = FindShape(linkModelElement.TransitionFrom);
						Microsoft.VisualStudio.Modeling.Utilities.Shape to = FindShape(linkModelElement.TransitionTo);
						// If either end has no shape on this diagram yet, the connector stays
						// unconnected.
						if (from != null && to != null)
						{
							binaryLinkShape.Connect((Microsoft.VisualStudio.Modeling.Diagrams.NodeShape)from, (Microsoft.VisualStudio.Modeling.Diagrams.NodeShape)to);
						}
					}
				}
			}
		}
    #endregion // CompleteBinaryLinkShape methods
		#endregion

		#region CompleteBinaryLinkShape code

		/// <summary>
		/// Activates the connect action when a TransitionConnector toolbox item is selected.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs==null) throw new ArgumentNullException("pointArgs");
			Microsoft.VisualStudio.Modeling.Diagrams.MouseAction mouseAction = null;

			if (ActiveDiagramView != null)
			{
				// The connect action is chosen only when the selected toolbox item carries the
				// transition connector filter string; otherwise the mouse action is cleared to
				// null.
				if (ActiveDiagramView.SelectedToolboxItemSupportsFilterString("TransitionConnectorFilterString"))
				{
					mouseAction = TransitionConnectorConnectAction;
				}
			}

			// Assigns the mouse action only when it differs from the current one, so an action
			// already in progress is not replaced by the same action.
			if (pointArgs.DiagramClientView.ActiveMouseAction != mouseAction)
			{
				pointArgs.DiagramClientView.ActiveMouseAction = mouseAction;
			}
		}

		/// <summary>
		/// Mouse action for creating TransitionConnector between two shapes
		/// </summary>
		[NonSerialized]
		private TransitionConnectorConnectAction transitionConnectorConnectAction = null;
		private TransitionConnectorConnectAction TransitionConnectorConnectAction
		{
			get
			{
				// Built once per diagram and not serialized; the deactivation handler lets the
				// base class tidy up after a connection ends.
				if (transitionConnectorConnectAction == null)
				{
					transitionConnectorConnectAction = new TransitionConnectorConnectAction(this, true);
					transitionConnectorConnectAction.MouseActionDeactivated += base.OnConnectActionDeactivated;
				}
				return transitionConnectorConnectAction;
			}
		}
	#endregion
	}
	#endregion

} // EvtaTro.StateMachineDesigner.Designer
