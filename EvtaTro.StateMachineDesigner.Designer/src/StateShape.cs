using System;
using System.Drawing;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities;
namespace EvtaTro.StateMachineDesigner.Designer
{
	// Shapes
	#region StateShape class
	/// <summary>
	/// Defines the <see cref="EvtaTro.StateMachineDesigner.DomainModel.State"/> shape.
	/// </summary>
	[CLSCompliant(true)]
	[global::System.Serializable]
	[MetaToolboxItemAttribute("StateMachineLanguageDiagramStateShape", 1, "StateShapeToolIcon", "StateShapeToolCaption", "StateShapeToolCaption", "ToolboxTab")]
	[ShapeForAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.State))]
	[MetaObjectAttribute("a5ed0781-5d36-41e7-a66d-46e1915cf387", "StateShape")]
	[global::System.ComponentModel.ToolboxItemFilter("StateMachineLanguageDiagram", global::System.ComponentModel.ToolboxItemFilterType.Require)]
	[MetaClassAttribute("f085a0c1-709c-4e44-9af7-5af7fe0dfbf3")]
	public class StateShape : CompartmentShape {
		/// <summary>
		/// The <see cref="Guid"/> string associated with this element configuration.
		/// </summary>
		public const string MetaClassGuidString = "a5ed0781-5d36-41e7-a66d-46e1915cf387";
		private static readonly DecoratorDescription[] decoratorDescriptions;
		private static readonly DecoratorMapping[] decoratorMappings;
		private static readonly CompartmentDescription[] compartmentDescriptions;
		private static readonly CompartmentMapping[] compartmentMappings;
		public static readonly Guid MetaClassGuid = new Guid(MetaClassGuidString);
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="StateShape"/> class.
		/// </summary>
		/// <param name="store">The Store in which the <see cref="StateShape"/> instance will be created.</param>
		/// <param name="bag">A Microsoft.VisualStudio.Modeling.ModelDataBag that will be used to initialize attributes on the newly instantiated <see cref="StateShape"/>.</param>
		/// <remarks>
		/// For more information about constructors for shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </remarks>
		public StateShape(Store store, ModelDataBag bag) : 
			base(store, bag) {
		}

   		/// <summary>
		/// Creates a new instance of <see cref="StateShape"/> within the specified Store.
		/// For more information about instantiating shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </summary>
		/// <param name="store">The Store in which the <see cref="StateShape"/> will be created.</param>
		/// <returns>The newly created instance of <see cref="StateShape"/></returns>
		/// <remarks>
		/// This method instantiates the element directly in its default Partition.
		/// If you are instantiating a domain class element in a <see cref="DomainModel"/>,
		/// call this method from the Rule of the aggregate parent, otherwise Rule execution can become
		/// recursive.</remarks>
		public static StateShape CreateStateShape(Store store) {
			return CreateStateShape(store.DefaultPartition);
		}
		
		/// <summary>
		/// Creates a new instance of <see cref="StateShape"/> within the specified Store.
		/// For more information about instantiating shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </summary>
		/// <param name="store">The Store in which the <see cref="StateShape"/> will be created.</param>
		/// <param name="assignments">An array of <see cref="AttributeAssignment"/> instances, each of which contains the initial value of an attributes on the newly instantiated <see cref="StateShape"/>.</param>
		/// <returns>The newly created instance of <see cref="StateShape"/></returns>
		/// <remarks>
		/// This method instantiates the element directly in its default Partition, initializing its attributes before Rule
		/// execution.
		/// If you are instantiating a domain class element in a <see cref="DomainModel"/>,
		/// call this method from the Rule of the aggregate parent, otherwise Rule execution can become
		/// recursive.</remarks>
		public static StateShape CreateAndInitializeStateShape(Store store, AttributeAssignment[] assignments) {
			return CreateAndInitializeStateShape(store.DefaultPartition, assignments);
		}		

		#region Constructor/Factory methods for NON-DomainModel Parents and local Partition
		/// <summary>
		/// Initializes a new instance of the <see cref="StateShape"/> class.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which this element is to be created.</param>
		/// <param name="bag">A Microsoft.VisualStudio.Modeling.ModelDataBag that will be used to initialize attributes on the newly instantiated <see cref="StateShape"/>.</param>
		/// <remarks>
		/// For more information about constructors for shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </remarks>
		public StateShape(Partition partition, ModelDataBag bag) : 
				base(partition, bag) {
		}

		/// <summary>
		/// Create a new instance of the <see cref="StateShape"/> within the specified Partition.
		/// For more information about instantiating shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which the <see cref="StateShape"/> will be created.</param>
		/// <returns>The newly created instance of <see cref="StateShape"/></returns>
		/// <remarks>
		/// This method instantiates the element in the requested Partition.
		/// If you call this method on a derived StateShape, make sure that Rules don't set properties on the
		/// newly created instance that should be provided as constructor arguments.
		/// </remarks>
		public static StateShape CreateStateShape(Partition partition) {
			return (StateShape)partition.ElementFactory.CreateElement(typeof(StateShape));
		}
		
		/// <summary>
		/// Create a new instance of the <see cref="StateShape"/> within the specified Partition.
		/// For more information about instantiating shapes and connectors, see:  <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/modelsdk/html/bb398760-b245-4b77-8447-dfcde8d706e4.asp">How to: Instantiate and Use Generated Shape and Connector Classes</a>
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which the <see cref="StateShape"/> will be created.</param>
		/// <param name="assignments">An array of <see cref="AttributeAssignment"/> instances, each of which contains the initial value of an attributes on the newly instantiated <see cref="StateShape"/>.</param>
		/// <returns>The newly created instance of <see cref="StateShape"/></returns>
		/// <remarks>
		/// This method instantiates the element in the requested Partition.
		/// If you call this method on a derived StateShape, make sure that Rules don't set properties on the
		/// newly created instance that should be provided as constructor arguments.
		/// </remarks>
		public static StateShape CreateAndInitializeStateShape(Partition partition, AttributeAssignment[] assignments) {
			return (StateShape)partition.ElementFactory.CreateElement(typeof(StateShape), assignments);
		}
		#endregion
		#endregion

		#region Class-specific code
		#region Properties 
		/// <summary>
		/// Determines whether a shape supports expanding and collapsing.
		/// </summary>
		/// <value>Returns <see langword="true"/> if self
		/// supports expanding; returns <see langword="false"/>
		/// if self does not support expanding.</value>
		public override bool CanExpandAndCollapse {
			get { return false; }
		}
		/// <summary>
		/// Checks whether connection points are created for this shape.
		/// </summary>
		/// <value>Returns true if connection points are created; else false. </value>
		/// <remarks>Overridden to check whether this shape supports connection points.</remarks>
		public override bool HasConnectionPoints
		{
			get { return true; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates the connection points on the shape.
		/// </summary>
		/// <param name="link">Specifies the link shape from source to target.</param>
		public override void CreateConnectionPoint(LinkShape link) {
			// Points are only created when the shape has none yet. Later links reuse them, so they
			// keep the positions computed for the first link, even if the shape moves or resizes.
			if(this.ConnectionPoints == null || this.ConnectionPoints.Count == 0) {
				// Offsets are fixed distances from the shape's top-left corner, not fractions of
				// its current size. For a box at (3, 5) the three left-edge points are (3, 5.25),
				// (3, 5.5) and (3, 5.75).
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 0, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.25)), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 0, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.5)), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 0, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.75)), link);
				// The right edge is placed at X + 2, which matches the default width of 2, not the
				// actual width of a resized shape.
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 2, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.25)), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 2, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.5)), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 2, AbsoluteBoundingBox.Y + System.Convert.ToDouble(0.75)), link);
				// The top edge gets three points at X + 0.5, 1 and 1.5, spacing the default width
				// of 2 into quarters.
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + System.Convert.ToDouble(0.5), AbsoluteBoundingBox.Y + 0), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 1, AbsoluteBoundingBox.Y + 0), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + System.Convert.ToDouble(1.5), AbsoluteBoundingBox.Y + 0), link);
				// The bottom row sits at a fixed Y + 1, whatever the shape's current height.
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + System.Convert.ToDouble(0.5), AbsoluteBoundingBox.Y + 1), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + 1, AbsoluteBoundingBox.Y + 1), link);
				base.CreateConnectionPoint(new PointD(AbsoluteBoundingBox.X + System.Convert.ToDouble(1.5), AbsoluteBoundingBox.Y + 1), link);
			}
		}
		#endregion
		#endregion
		
		#region Type-specific Declarations

		#region DecoratorDescriptions
		private static string ResourceOrId(string id)
		{
			// The lookup uses the culture set on Designer_Resource, or the thread's UI culture
			// when that is null.
			string result = global::EvtaTro.StateMachineDesigner.Designer.Diagram.Designer_Resource.ResourceManager.GetString( id, global::EvtaTro.StateMachineDesigner.Designer.Diagram.Designer_Resource.Culture );
			// When no resource matches, the id itself is shown, so a missing translation shows the
			// key instead of blank text.
			return result == null ? id : result;
		}
		#endregion

		#region Toolbox support
		/// <summary>
		/// Provides the specific resource string ids used in the assembly with initialization code in the ElementGroupPrototype converted to the 
		/// actual localized strings.
		/// </summary>
		/// <param name="toolboxItem">Toolbox item with the IDs specified in the initialization code of the ElementGroupPrototype.</param>
		/// <returns>An <see cref="ElementGroupPrototype"/> instance containing the <see cref="State"/> instance.</returns>
		public override ElementGroupPrototype InitializeToolboxItem(ModelingToolboxItem toolboxItem) {
			// The prototype is built from a State created in this store. The toolbox item then
			// holds a serialized copy, not a live element.
			ElementGroup group = new ElementGroup(this.Store);
			ElementGroupPrototype prototype = null;
			
			// Creating a State changes the store, so the caller must already have a transaction
			// open. The assert only checks this in debug builds.
			System.Diagnostics.Debug.Assert(this.Store.TransactionManager.InTransaction, "Must be in transaction");
			// The activity set is not built here. DomainModelStateAddRule adds the three
			// activities when the transaction commits.
			State element = State.CreateState(this.Store);
			// If creation yields null, the method returns a null prototype.
			if(null != element) {
			group.AddGraph(element);
			prototype = group.CreatePrototype(element);
			}

			return prototype;
		}

		#endregion

		#region Decorators and mappings
		/// <summary>
		/// Gets the decorator descriptions.
		/// </summary>
		/// <returns>An array of <see cref="DecoratorDescription"/>.</returns>
		public override DecoratorDescription[] GetDecoratorDescriptions() {
			return decoratorDescriptions;
		}

		/// <summary>
		/// Gets the decorator mapping.
		/// </summary>
		/// <returns>An array of <see cref="DecoratorMapping"/>.</returns>
		public override DecoratorMapping[] GetDecoratorMappings() {
			return decoratorMappings;
		}
		/// <summary>
		/// Gets the compartment descriptions.
		/// </summary>
		/// <returns>An array of <see cref="CompartmentDescription"/>.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions() {
			return compartmentDescriptions;
		}
		/// <summary>
		/// Gets the compartment mapping.
		/// </summary>
		/// <returns>An array of <see cref="CompartmentMapping"/>.</returns>
		public override CompartmentMapping[] GetCompartmentMappings() {
			return compartmentMappings;
		}
		#endregion

		#region Overridden GeneratedCompartmentShape methods
		/// <summary>
		/// Checks whether a single compartment header label is visible on the shape.
		/// </summary>
		/// <remarks>Overridden to always hide the single compartment header label.</remarks>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// The single compartment holds the activities. Its header is hidden so that only
				// the activity rows appear under the name.
				return false;
			}
		}
		#endregion

		#region Overridden GeneratedShapeCoreProperties/ShapeModel methods
		/// <summary>
		/// The default size of this shape.
		/// </summary>
		public override SizeD DefaultSize {
			get {
				// The size is in diagram units: 2 wide and 0.4 high. The right-edge connection
				// points assume this width.
				return new SizeD(2, 0.4);
			}
		}
		/// <summary>
		/// The geometry for this shape.
		/// </summary>
		public override ShapeGeometry ShapeGeometry {
			get {
				return ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion

		#region Overridden GeneratedStyledShape methods
		/// <summary>
		/// Gets or sets the fill color of the shape.
		/// </summary>
		/// <value>A <see cref="Color"/> value on which the default shape drawing process should be based.</value>
		[Microsoft.VisualStudio.Modeling.Utilities.VariabilityAttribute(Microsoft.VisualStudio.Modeling.Utilities.Variability.Instance)]
		protected override Color FillColorStorage
		{
			get {return fillColorStorage; }
			set { fillColorStorage = value; }
		}
				
		/// <summary>
		/// Gets or sets the outline color of the shape.
		/// </summary>
		/// <value>A <see cref="Color"/> value on which the default shape drawing process should be based.</value>
		[Microsoft.VisualStudio.Modeling.Utilities.VariabilityAttribute(Microsoft.VisualStudio.Modeling.Utilities.Variability.Instance)]
		protected override Color OutlineColorStorage
		{
			get {return outlineColorStorage; }
			set { outlineColorStorage = value; }
		}

		#region Value storage

		/// <summary>
		/// These are per-instance defaults. Instance variability lets each shape keep its own fill
		/// and outline colour.
		/// </summary>
		private Color fillColorStorage = Color.LightBlue;
		private Color outlineColorStorage = Color.Black;
		#endregion
		#endregion

		#region Overridden ShapeElement methods

		/// <summary>
		/// Stores a cached instance of a <see cref="StyleSet"/> with class overrides.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// Provides a <see cref="StyleSet"/> that contains any and all property overrides for this shape element class.
		/// </summary>
		/// <value>The <see cref="StyleSet"/> instance for the style overrides in this class</value>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is shared by all StateShape instances and built once, on first
				// use.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Stores a cached instance of a <see cref="ShapeFieldCollection"/>, containing a list of <see cref="ShapeField"/>
		/// instances, one for each field that collectively define a <see cref="StateShape"/> shape.
		/// </summary>
		private static ShapeFieldCollection shapeFields;

		/// <summary>
		/// Allows instances of this class to contain collections of <see cref="ShapeField"/> instances used to uniquely define
		/// the specific layout of a custom shape element.
		/// </summary>
		/// <value>A Microsoft.VisualStudio.Modeling.Diagrams.ShapeFieldCollection instance</value>
		public override ShapeFieldCollection ShapeFields
		{
			get
			{
				// The field collection is shared by all instances and built on first access, so it
				// must not hold per-shape state.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion
		#region Class definition table
		/// <summary>
		/// The static constructor fills the four arrays before any StateShape is used. The getters
		/// above return these arrays directly, not copies.
		/// </summary>
		static StateShape() {
			// Connectors, visuals and mappings for this shape:
			#region DecoratorList
			decoratorDescriptions = new DecoratorDescription[] {
				new TextShapeDecoratorDescription("Name", ShapeDecoratorPosition.InnerTopCenter, ResourceOrId("StateShapeNameDecorator")),
			};
			#endregion
			#region DecoratorMappingList
			// The GUID names the domain attribute shown by the Name decorator. It must match the
			// decorator id "Name" declared above.
			decoratorMappings = new DecoratorMapping[] {
				new SimpleDecoratorMapping("Name", "ab09bbe1-3121-458d-834f-2dc0769ce683"),
			};
			#endregion
			#region CompartmentsList
			compartmentDescriptions = new CompartmentDescription[] {
				new ListCompartmentDescription("Activities", ResourceOrId(""), Color.LightGray, Variability.Instance, Color.White, Variability.Instance),
			};
			#endregion
			#region CompartmentMappingsList
			// This maps the "Activities" compartment to the StateHasActivities relationship. The
			// GUIDs name the role and attributes used for each row.
			compartmentMappings = new CompartmentMapping[] {
				new ListCompartmentMapping("Activities", "5b34ab8a-f150-487e-82eb-a4ff1fa8ea53", typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities), "284b7787-a1e6-40dd-afce-9c724412d934", "3639bf65-ff54-4893-82a8-c2ce1ec7cd8b", "3711053c-ae9a-403f-a60e-653483899750"),
			};
			#endregion
		}
		#endregion

		#endregion
	}
	#endregion

	// Rules
	#region DomainModelStateAddRule rule class
	/// <summary>
	/// Rule which is executed after a new State is added.
	/// </summary>
	[RuleOnAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.State), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStateAddRule : AddRule {
		#region DomainModelStateAddRule
		/// <summary>
		/// Add StateActivity Objects to State.
		/// </summary>
		/// <param name="e">An <see cref="ElementAddedEventArgs"/> that contains the event data.</param>
		public override void ElementAdded(ElementAddedEventArgs e) {
			// This fires once, at top-level commit, for every newly added State, including one
			// created from a toolbox prototype.
			global::EvtaTro.StateMachineDesigner.DomainModel.State element = (global::EvtaTro.StateMachineDesigner.DomainModel.State)e.ModelElement;
			// A state that already has exactly three activities, for example one copied with its
			// children, is left as it is. Any other count is replaced by a fresh entry, include
			// and exit set.
			if(3 != element.Activities.Count) {
				element.Activities.Clear();
				global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity entryRelationship = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity.CreateStateActivity(element.Store);
				// The activities are created in the order Entry, Include, Exit, and each gets a
				// fixed display name.
				entryRelationship.Name = "Entry Activity";
				entryRelationship.Type = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivityType.Entry;
				// Setting State creates the StateHasActivities link, so each assignment also
				// triggers the add rule on that link. Three links stay within its limit of three.
				entryRelationship.State = element;
				global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity includeRelationship = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity.CreateStateActivity(element.Store);
				includeRelationship.Name = "Include Activity";
				includeRelationship.Type = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivityType.Include;
				includeRelationship.State = element;
				global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity exitRelationship = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity.CreateStateActivity(element.Store);
				exitRelationship.Name = "Exit Activity";
				exitRelationship.Type = global::EvtaTro.StateMachineDesigner.DomainModel.StateActivityType.Exit;
				exitRelationship.State = element;
			}
		}
		#endregion
	}
	#endregion
	#region DomainModelStateHasActivitiesAddRule rule class
	/// <summary>
	/// Rule which is executed after new link of type StateHasActivities is added.
	/// </summary>
	[RuleOnAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStateHasActivitiesAddRule : AddRule {
		#region DomainModelStateHasActivitiesAddRule
		/// <summary>
		/// Check whether the element can be added.
		/// </summary>
		/// <param name="e">An <see cref="ElementAddedEventArgs"/> that contains the event data.</param>
		public override void ElementAdded(ElementAddedEventArgs e) {
			global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities element = (global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities)e.ModelElement;
			// A fourth activity on a state throws. An exception in a rule rolls back the whole
			// transaction, so users cannot add activities.
			if(3 < element.State.Activities.Count) {
				throw new System.InvalidOperationException("StateActivity Add/Remove operations are disabled!");
			}
		}
		#endregion
	}
	#endregion
	#region DomainModelStateHasActivitiesRemovingRule rule class
	/// <summary>
	/// The rule which is executed before link of type StateHasActivities is removed, which blocks the remove operation.
	/// </summary>
	[RuleOnAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStateHasActivitiesRemovingRule : RemovingRule {
		#region DomainModelStateHasActivitiesRemovingRule

		/// <summary>
		/// Check whether the element can be removed.
		/// </summary>
		/// <param name="e">An <see cref="ElementRemovingEventArgs"/> that contains the event data.</param>
		public override void ElementRemoving(ElementRemovingEventArgs e) {
			global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities element = (global::EvtaTro.StateMachineDesigner.DomainModel.StateHasActivities)e.ModelElement;
			// Removing an activity is allowed only while its state is being deleted, or while the
			// state has more than three activities. Otherwise the removal throws and the
			// transaction is rolled back.
			if(!element.State.IsRemoving && 3 >= element.State.Activities.Count) {
				throw new System.InvalidOperationException("StateActivity Add/Remove operations are disabled!");
			}
		}
		#endregion
	}
	#endregion

	#region DomainModelStateActivityChangeRule rule class
	/// <summary>
	/// The rule which is executed after the properties of StateActivity are changed
	/// </summary>
	[RuleOnAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateActivity), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStateActivityChangeRule : ChangeRule {
		#region DomainModelStateActivityChangeRule
		/// <summary>
		/// The method generate the descriptive statement for the activity.
		/// </summary>
		/// <param name="e">An <see cref="ElementAttributeChangedEventArgs"/> that contains the event data.</param>
		public override void ElementAttributeChanged(ElementAttributeChangedEventArgs e) {
			StateActivity stateActivity = e.ModelElement as StateActivity;
			// Only a change to the Activity value on an Entry or Exit activity regenerates
			// Statement. Include activities keep whatever statement they already had.
			if (e.MetaAttribute.Id == StateActivity.ActivityMetaAttributeGuid &&
				(StateActivityType.Entry == stateActivity.Type || StateActivityType.Exit == stateActivity.Type)) {
				// This requires the activity to have a State, the state to have a StateMachine,
				// and the machine to have a CodeGeneration. A null anywhere in that chain throws
				// NullReferenceException.
				stateActivity.Statement = stateActivity.State.StateMachine.CodeGeneration.GetStatement(stateActivity.Activity);
			}
			// Notation is rebuilt when either Activity or Type changes. For example, Type Entry
			// with Activity "Open" gives "entry/Open".
			if (e.MetaAttribute.Id == StateActivity.ActivityMetaAttributeGuid || e.MetaAttribute.Id == StateActivity.TypeMetaAttributeGuid)
				stateActivity.Notation = stateActivity.Type.ToString().ToLower() + "/"+stateActivity.Activity;
		}
		#endregion
	}
	#endregion
}
	namespace EvtaTro.StateMachineDesigner.Designer { /// <summary>
	/// Helper class that provides named identifiers to MetaModel elements defined in this DomainModel.
	/// </summary>
	internal static class GeneratedMetaModelTypes
	{
		#region Type-specific Declarations
		// Rules:
		internal static Type DomainModelStateAddRuleType = typeof(DomainModelStateAddRule); // Type for DomainModelStateAddRule
		/// <summary>
		/// Each rule class gets a named Type field here, alongside the other rule types in this
		/// domain model.
		/// </summary>
		internal static Type DomainModelStateHasActivitiesAddRuleType = typeof(DomainModelStateHasActivitiesAddRule); // Type for DomainModelStateHasActivitiesAddRule
		internal static Type DomainModelStateHasActivitiesRemovingRuleType = typeof(DomainModelStateHasActivitiesRemovingRule); // Type for DomainModelStateHasActivitiesRemovingRule
		internal static Type DomainModelStateActivityChangeRuleType = typeof(DomainModelStateActivityChangeRule); // Type for DomainModelStateActivityChangeRule
		internal static Type DomainModelStateMachineAddRuleType = typeof(DomainModelStateMachineAddRule); // Type for DomainModelStateMachineAddRule
		internal static Type DomainModelCodeGenerationRemovingRuleType = typeof(DomainModelCodeGenerationRemovingRule); // Type for DomainModelCodeGenerationRemovingRule
		internal static Type DomainModelStartStateAddRuleType = typeof(DomainModelStartStateAddRule); // Type for DomainModelStartStateAddRule
		internal static Type DomainModelStartStateRemovingRuleType = typeof(DomainModelStartStateRemovingRule); // Type for DomainModelStartStateRemovingRule
		internal static Type DomainModelEventChangeRuleType = typeof(DomainModelEventChangeRule); // Type for DomainModelEventChangeRule
		internal static Type DomainModelEventHasTransitionsRemovingRuleType = typeof(DomainModelEventHasTransitionsRemovingRule); // Type for DomainModelEventHasTransitionsRemovingRule
		internal static Type DomainModelConditionChangeRuleType = typeof(DomainModelConditionChangeRule); // Type for DomainModelConditionChangeRule
		internal static Type DomainModelConditionHasTransitionsRemovingRuleType = typeof(DomainModelConditionHasTransitionsRemovingRule); // Type for DomainModelConditionHasTransitionsRemovingRule
		internal static Type DomainModelStatementChangeRuleType = typeof(DomainModelStatementChangeRule); // Type for DomainModelStatementChangeRule
		internal static Type DomainModelStatementHasTransitionsRemovingRuleType = typeof(DomainModelStatementHasTransitionsRemovingRule); // Type for DomainModelStatementHasTransitionsRemovingRule
		internal static Type DomainModelStatementHasStateActivitiesRemovingRuleType = typeof(DomainModelStatementHasStateActivitiesRemovingRule); // Type for DomainModelStatementHasStateActivitiesRemovingRule
		internal static Type DomainModelTransitionChangeRuleType = typeof(DomainModelTransitionChangeRule); // Type for DomainModelTransitionChangeRule
		internal static Type StateMachineHasCodeGenerationAddRuleType = typeof(StateMachineHasCodeGenerationAddRule); // Type for StateMachineHasCodeGenerationAddRule
		internal static Type StateMachineHasStatesAddRuleType = typeof(StateMachineHasStatesAddRule); // Type for StateMachineHasStatesAddRule
		internal static Type DomainModelSimpleDecoratorMappingChangesRuleType = typeof(DomainModelSimpleDecoratorMappingChangesRule); // Type for DomainModelSimpleDecoratorMappingChangesRule
		internal static Type CodeGenerationHasListItemRemovedRuleType = typeof(CodeGenerationHasListItemRemovedRule); // Type for CodeGenerationHasListItemRemovedRule
		internal static Type CodeGenerationHasListItemAddedRuleType = typeof(CodeGenerationHasListItemAddedRule); // Type for CodeGenerationHasListItemAddedRule
		internal static Type CodeGenerationHasListItemChangedRuleType = typeof(CodeGenerationHasListItemChangedRule); // Type for CodeGenerationHasListItemChangedRule
		internal static Type StateHasListItemRemovedRuleType = typeof(StateHasListItemRemovedRule); // Type for StateHasListItemRemovedRule
		internal static Type StateHasListItemAddedRuleType = typeof(StateHasListItemAddedRule); // Type for StateHasListItemAddedRule
		internal static Type StateHasListItemChangedRuleType = typeof(StateHasListItemChangedRule); // Type for StateHasListItemChangedRule
		internal static Type TransitionAddRuleType = typeof(TransitionAddRule); // Type for TransitionAddRule
		internal static Type DomainModelRolePlayerConnectorChangeRuleType = typeof(DomainModelRolePlayerConnectorChangeRule); // Type for DomainModelRolePlayerConnectorChangeRule
		internal static Type ParentShapeContainsNestedChildShapesAddRuleType = typeof(ParentShapeContainsNestedChildShapesAddRule); // Type for ParentShapeContainsNestedChildShapesAddRule
		#endregion
	}
	}
	namespace EvtaTro.StateMachineDesigner.Designer { 
	#region DomainModelStateMachineAddRule rule class
	/// <summary>
	/// Rule which is executed after a new StateMachine is added.
	/// </summary>
	[RuleOnAttribute(typeof(global::EvtaTro.StateMachineDesigner.DomainModel.StateMachine), FireTime=TimeToFire.TopLevelCommit)]
	public sealed class DomainModelStateMachineAddRule : AddRule {
		#region DomainModelStateMachineAddRule
		/// <summary>
		/// Creates the code generation element when the state machine has none.
		/// </summary>
		/// <param name="e">An <see cref="ElementAddedEventArgs"/> that contains the event data.</param>
		public override void ElementAdded(ElementAddedEventArgs e) {
			// This fires at top-level commit for each newly added state machine.
			global::EvtaTro.StateMachineDesigner.DomainModel.StateMachine element = (global::EvtaTro.StateMachineDesigner.DomainModel.StateMachine)e.ModelElement;
			// A new element is created only when none is attached. A machine that already has one,
			// for example when loaded from a file, keeps it, and activity statements keep using
			// it.
			if(null == element.CodeGeneration)
				element.CodeGeneration = global::EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration.CreateCodeGeneration(element.Store);
		}
		#endregion
	}
	#endregion
}
