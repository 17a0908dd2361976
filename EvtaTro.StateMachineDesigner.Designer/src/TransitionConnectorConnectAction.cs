using System;
using EvtaTro.StateMachineDesigner.DomainModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Utilities;
namespace EvtaTro.StateMachineDesigner.Designer
{

    #region TransitionConnectorConnectAction class
    
    /// <summary>
    /// Defines the 'TransitionConnectorConnectAction' connect action.
    /// </summary>
    public class TransitionConnectorConnectAction : ConnectorConnectAction
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionConnectorConnectAction"/> class.
		/// </summary>
		/// <param name="diagram">The current diagram.</param>
		/// <param name="permitClick">if set to <c>true</c> connections of this type are permitted to be created with a single click.</param>
		public TransitionConnectorConnectAction(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram, bool permitClick) : 
				base(diagram, permitClick)
		{
		}
		#endregion
		
		#region ConnectorConnectAction implementation
		/// <summary>
		/// Gets the connection type for the specified source and target shapes.
		/// </summary>
		/// <param name="sourceShapeElement">The source shape.</param>
		/// <param name="targetShapeElement">The target shape.</param>
		/// <returns>
		/// The <see cref="TransitionConnectorConnectionType"/> instance.
		/// </returns>
		protected override ShapeToShapeConnectionType GetConnectionType(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// Every source and target pair gets the same shared connection type. Whether a pair is
			// allowed is decided by that type's source and target checks, not here.
			return TransitionConnectorConnectionType.Instance;
		}
		#endregion
	}
	#endregion

	#region TransitionConnectorConnectionType class
	
	/// <summary>
	/// Defines the <see cref="EvtaTro.StateMachineDesigner.DomainModel.Transition"/> connection.
	/// </summary>
	public class TransitionConnectorConnectionType : ShapeToShapeConnectionType {
		#region Fields
		/// <summary>
		/// The instance of this connection.
		/// </summary>
		private static TransitionConnectorConnectionType instance;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TransitionConnectorConnectionType"/> class.
		/// </summary>
		public TransitionConnectorConnectionType()
		{
		}
		#endregion

		#region Type-specific methods

		#region Type-specific public static methods
		/// <summary>
		/// Gets the instance of the <see cref="TransitionConnectorConnectionType"/> class.
		/// </summary>
		/// <value>The <see cref="TransitionConnectorConnectionType"/> instance.</value>
		public static TransitionConnectorConnectionType Instance {
			// The instance is created on first access, and every later call returns that same
			// object.
			get {
				if (instance == null) {
					instance = new TransitionConnectorConnectionType();
				}
				return instance;
			}
		}
		#endregion

		#region Type-specific virtual methods
		/// <summary>
		/// Gets a value indicating whether the the instance of the submitted class can be used as a source of this connector.
		/// </summary>
		/// <param name="shape">The shape.</param>
		/// <returns>
		/// <c>true</c> if the instance of the class can be used as a source of this connector; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsValidSourceInstance(ShapeElement shape) {
			// The test runs on the top-level shape, so pressing on a compartment or decorator
			// inside a state counts as pressing on the state shape that owns it.
			ShapeElement topLevelShape = ConnectorConnectAction.TopLevelShape(shape);
			// Only StartStateShape and StateShape can start a transition. A FinalStateShape is
			// refused here before the base check runs.
			if (this.SourceShapeTypes.Contains(topLevelShape.GetType()) == false)
				return false;
			return base.IsValidSourceInstance (shape);
		}

		/// <summary>
		/// Gets a value indicating whether the the instance of the submitted class can be used as a source of this connector.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		/// <c>true</c> if the instance of the class can be used as a source of this connector; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsValidSourceInstance(ModelElement element) {
			// Element-level checks accept everything. All filtering by kind is done through the
			// shape type lists.
			return true;
		}

		/// <summary>
		/// Gets a value indicating whether the the instance of the submitted class can be used as a target of this connector.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		/// <c>true</c> if the instance of the class can be used as a target of this connector; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsValidTargetInstance(ModelElement element) {
			// Target filtering likewise relies on TargetShapeTypes, not on the model element.
			return true;
		}

		/// <summary>
		/// Creates the connection between the given elements.
		/// </summary>
		/// <param name="sourceShape">The source shape.</param>
		/// <param name="targetShape">The target shape.</param>
		public override void CreateConnection(Shape sourceShape, Shape targetShape) {
			// Null shapes fail fast with the parameter name, before any model change is made.
			if (sourceShape == null) {
				throw new ArgumentNullException("sourceShape");
			}
			if (targetShape == null) {
				throw new ArgumentNullException("targetShape");
			}
			if (sourceShape != null && targetShape != null) {
				// Both ends must carry a BaseState. If either does not, the method returns without
				// creating anything and without reporting it.
				BaseState modelSource = sourceShape.ModelElement as BaseState;
				BaseState modelTarget = targetShape.ModelElement as BaseState;
				if (modelSource != null && modelTarget != null) {
				// The transition is recorded by adding the source to the target's TransitionFrom
				// collection. Source and target must stay in this order, or the arrow's direction
				// in the model is reversed.
				modelTarget.TransitionFrom.Add(modelSource);
				}
			}
		}
		#endregion
        #endregion
        #region Properties
        /// <summary>
        /// Gets the list of the source shape types for this instance.
        /// </summary>
        public override System.Collections.Generic.IList<System.Type> SourceShapeTypes {
            get {
                // A new list is built on every call and handed out read-only, so callers cannot
                // add shape types to it. A start state can only be a source and a final state only
                // a target. A normal state can be either.
                System.Collections.Generic.List<System.Type> types = new System.Collections.Generic.List<System.Type>();
                types.Add(typeof(StartStateShape));
                types.Add(typeof(StateShape));
                return types.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the list of the target shape types for this instance.
        /// </summary>
        public override System.Collections.Generic.IList<System.Type> TargetShapeTypes {
            get {
                // StartStateShape is left out here, so no transition can enter a start state.
                System.Collections.Generic.List<System.Type> types = new System.Collections.Generic.List<System.Type>();
                types.Add(typeof(StateShape));
                types.Add(typeof(FinalStateShape));
                return types.AsReadOnly();
            }
        }
        #endregion
	}
	#endregion

}
