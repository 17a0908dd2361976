using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region StateMachine class

	/// <summary>
	/// Model element StateMachine with a special constructor called by the ElementFactory.
	/// </summary>
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	[MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObject("58743955-f68e-4bb5-b914-83f7068b325a", "StateMachine")]
	[Serializable]
	public partial class StateMachine : NamedElement
	{
		/// <summary>
		/// The <see cref="System.Guid" /> in string format for the Microsoft.VisualStudio.Modeling.MetaClassAttribute on the StateMachine class.
		/// </summary>
		public const string MetaClassGuidString = "58743955-f68e-4bb5-b914-83f7068b325a";
		/// <summary>
		/// The <see cref="System.Guid" /> of the StateMachine class.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid("58743955-f68e-4bb5-b914-83f7068b325a");
		///<summary>
		/// LinkCollection of BaseState within StateMachine. The BaseStates in this collection are joined to StateMachine by instances of the StateMachineHasStates link.
		///</summary>
		public BaseStateMoveableCollection States
		{
			get {return new BaseStateMoveableCollection(this,StateMachineHasStates.StateMachineMetaRoleGuid,StateMachineHasStates.StatesMetaRoleGuid);}
		}
		/// <summary>
		/// The StartState in StateMachine. The StartState is joined to this model element
		/// by an instance of the StateMachineHasStartState link. The active instance of
		/// StartState may be null.
		/// </summary>
		public StartState StartState
		{
			get 
			{
				return GetCounterpartRolePlayer(StateMachineHasStartState.StateMachineMetaRoleGuid, StateMachineHasStartState.StartStateMetaRoleGuid, false) as StartState;
			}
			set
			{
				bool alreadySet = false;
				IList links = GetElementLinks(StateMachineHasStartState.StateMachineMetaRoleGuid);
				if (links.Count > 0)
				{
					Debug.Assert(1 == links.Count);
					MetaRoleInfo targetRole = Partition.MetaDataDirectory.FindMetaRole(StateMachineHasStartState.StartStateMetaRoleGuid);
					foreach (ElementLink eachLink in links)
					{
						if (!eachLink.IsRemoved)
						{
							StartState target = eachLink.GetRolePlayer(targetRole) as StartState;
							if (target != null && object.ReferenceEquals(target, value))
							{
								alreadySet = true;
							}
							else
							{
								eachLink.Remove();
							}
							break;
						}
					}
				}
				if (!alreadySet && null != value)
				{
					Partition.ElementFactory.CreateElementLink(typeof(StateMachineHasStartState), new RoleAssignment(StateMachineHasStartState.StartStateMetaRoleGuid, value), new RoleAssignment(StateMachineHasStartState.StateMachineMetaRoleGuid, this));
				}
			}
		}
		/// <summary>
		/// The Code generator in StateMachine. The Code generator is joined to this model element
		/// by an instance of the StateMachineHasCodeGeneration link. The active instance of
		/// CodeGeneration may be null.
		/// </summary>
		public CodeGeneration CodeGeneration
		{
			get 
			{
				return GetCounterpartRolePlayer(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid, StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, false) as CodeGeneration;
			}
			set
			{
				bool alreadySet = false;
				IList links = GetElementLinks(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid);
				if (links.Count > 0)
				{
					Debug.Assert(1 == links.Count);
					MetaRoleInfo targetRole = Partition.MetaDataDirectory.FindMetaRole(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid);
					foreach (ElementLink eachLink in links)
					{
						if (!eachLink.IsRemoved)
						{
							CodeGeneration target = eachLink.GetRolePlayer(targetRole) as CodeGeneration;
							if (target != null && object.ReferenceEquals(target, value))
							{
								alreadySet = true;
							}
							else
							{
								eachLink.Remove();
							}
							break;
						}
					}
				}
				if (!alreadySet && null != value)
				{
					Partition.ElementFactory.CreateElementLink(typeof(StateMachineHasCodeGeneration), new RoleAssignment(StateMachineHasCodeGeneration.CodeGenerationMetaRoleGuid, value), new RoleAssignment(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid, this));
				}
			}
		}
		/// <summary>
		/// Constructor taking a store and a data bag.
		/// </summary>
		/// <param name='store'>The Store in which the StateMachine is to be created.</param>
		/// <param name='bag'>Storage for list of named attribute values to be assigned to the element.</param>
		public StateMachine(Store store, ModelDataBag bag) : base(store.DefaultPartition, bag)
		{
		}
		/// <summary>
		/// Static method for constructing StateMachine.
		/// </summary>
		/// <param name='store'>The Store in which the StateMachine is to be created.</param>
		/// <returns>The created StateMachine.</returns>
		public static StateMachine CreateStateMachine(Store store)
		{
			return CreateStateMachine(store.DefaultPartition);
		}
		/// <summary>
		/// Creates an instance of the StateMachine class in the specified partition that will be automatically initialized by the framework with the values provided.
		/// The supplied attribute assignments must contain values for all required domain attributes of the element.
		/// Values for domain attributes with fixed values are automatically provided during initialization.
		/// </summary>
		/// <param name='store'>The Store in which the StateMachine is to be created.</param>
		/// <param name='assignments'>Array of name and value pairs for the properties to be initialized as part of the creation.</param>
		/// <returns>The created StateMachine.</returns>
		public static StateMachine CreateAndInitializeStateMachine(Store store, AttributeAssignment[] assignments)
		{
			return CreateAndInitializeStateMachine(store.DefaultPartition, assignments);
		}
		/// <summary>
		/// Constructor taking a partition and a data bag. It calls the base constructor taking a partition and a data bag. This constructor is called by the ElementFactory.
		/// </summary>
		/// <param name='partition'>The partition in which the StateMachine is to be created.</param>
		/// <param name='bag'>Storage for list of named attribute values to be assigned to the element.</param>
		public StateMachine(Partition partition, ModelDataBag bag) : base(partition, bag)
		{
		}
		/// <summary>
		/// Static method for constructing StateMachine.
		/// </summary>
		/// <param name='partition'>The Partition in which the StateMachine is to be created.</param>
		/// <returns>The created StateMachine.</returns>
		public static StateMachine CreateStateMachine(Partition partition)
		{
			return (StateMachine)partition.ElementFactory.CreateElement(typeof(StateMachine));
		}
		/// <summary>
		/// Creates an instance of the StateMachine class in the specified partition that will be automatically initialized by the framework with the values provided.
		/// The supplied attribute assignments must contain values for all required domain attributes of the element.
		/// Values for domain attributes with fixed values are automatically provided during initialization.
		/// </summary>
		/// <param name='partition'>The Partition in which the StateMachine is to be created.</param>
		/// <param name='assignments'>Array of name and value pairs for the properties to be initialized as part of the creation.</param>
		/// <returns>The created StateMachine.</returns>
		public static StateMachine CreateAndInitializeStateMachine(Partition partition, AttributeAssignment[] assignments)
		{
			return (StateMachine)partition.ElementFactory.CreateElement(typeof(StateMachine), assignments);
		}
		/// <summary>
		/// Returns the root name used for default naming. This name is not persisted or guaranteed to be locale invariant.
		/// A generated instance name for new instance is GenerateName(rootName), which ensures that all instance names are unique within its container.
		/// </summary>
		public override string RootName
		{
			get { return "StateMachine"; }
		}
		/// <summary>
		/// Returns a name based on the input string that is guaranteed to be unique within its container.
		/// </summary>
		/// <param name='rootName'>String that specifies the base of the name to be generated in the context of this element.</param>
		/// <returns>String that serves as the unique name of the element. The resulting string will have the rootName with a locale-specific integer appended.</returns>
		public override string GenerateName(string rootName)
		{
			if (count == 0) count = base.Partition.ElementDirectory.GetElements(StateMachine.MetaClassGuid).Count;
			string resourceClassName = this.GetType().Namespace + ".DomainModel_Resource";
			Type resourceType = System.Reflection.Assembly.GetAssembly( this.GetType() ).GetType(resourceClassName, false);

			string nameFormat = "";
			PropertyInfo nameFormatProperty;
			if (resourceType != null)
			{
				nameFormatProperty = resourceType.GetProperty("NewObjectName", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

				if (nameFormatProperty != null)
					nameFormat = nameFormatProperty.GetValue(null, null) as string;
			}

			if (string.IsNullOrEmpty(nameFormat))
			{
				string generatedClassName = this.GetType().Namespace + ".Properties.Resources";
				Type generatedType = System.Reflection.Assembly.GetAssembly(this.GetType()).GetType(generatedClassName, false);
				if (generatedType != null)
				{
					nameFormatProperty = generatedType.GetProperty("NewConceptName", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					if (nameFormatProperty != null)
						nameFormat = nameFormatProperty.GetValue(null, null) as string;
				}
			}
			if (string.IsNullOrEmpty(nameFormat))
			{
				nameFormat = "{0} {1}";
			}
			return string.Format( CultureInfo.CurrentCulture, nameFormat, rootName, count++ );
		}
		/// <summary>
		/// Can the specified element be added as a child of this element? This method is called when creating a child element that has been added to an element group (CreateChildElements method).
		/// </summary>
		/// <param name='elementGroupPrototype'>Element group prototype that this child element is being created against.</param>
		/// <param name='protoElement'>Prototype of the element being created by the call to CreateChildElement.</param>
		/// <returns>**true** if the specified element can be added as as child of this element; **false** otherwise.</returns>
		protected override bool CanAddChildElement(ElementGroupPrototype elementGroupPrototype, ProtoElementBase protoElement)
		{
			if (null != protoElement)
			{
				bool retVal = false;
				MetaClassInfo metaClass = base.Store.MetaDataDirectory.FindMetaClass(protoElement.MetaClassId);
				if (typeof(BaseState).IsAssignableFrom(metaClass.ImplementationClass))
				{
					retVal = true;
				}
				if (typeof(CodeGeneration).IsAssignableFrom(metaClass.ImplementationClass))
				{
					retVal = GetElementLinks(StateMachineHasCodeGeneration.StateMachineMetaRoleGuid).Count < 1;
				}
				return retVal;
			}
			return false;
		}
		/// <summary>
		/// Override of MergeRelate.
		/// Links an element added to this element's group as a state or as the code generation settings.
		/// </summary>
		/// <param name="sourceElement">ModelElement that was added to element.</param>
		/// <param name="elementGroup">ElementGroup that context element belongs to.</param>
		public override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			base.MergeRelate(sourceElement, elementGroup);

			if (null == sourceElement)
			{
				return;
			}
			// Hook up a new States
			BaseState sourceBaseState = sourceElement as BaseState;
			if (null != sourceBaseState)
			{
				States.Add(sourceBaseState);
			}
			CodeGeneration sourceCodeGeneration = sourceElement as CodeGeneration;
			if (null != sourceCodeGeneration)
			{
				CodeGeneration = sourceCodeGeneration;
			}
		}
		/// <summary>
		/// Validation method for the StateMachine.
		/// </summary>
		/// <param name="context">The context for the validation.</param>
		[ValidationMethod(ValidationCategory.Open | ValidationCategory.Save | ValidationCategory.Menu)]
		private void ValidateStateMachine(ValidationContext context)
		{
			List<StartState> startStates = new List<StartState>();
			List<FinalState> finalStates = new List<FinalState>();
			Dictionary<string, State> states = new Dictionary<string, State>();

			// Process State Machine children elements
			foreach (BaseState baseState in States)
			{
				if (baseState is StartState)
					startStates.Add((StartState)baseState);
				else if (baseState is FinalState)
					finalStates.Add((FinalState)baseState);
				else if (baseState is State)
				{
					State state = (State)baseState;
					if (!states.ContainsKey(state.Name))
						states.Add(state.Name, state);
					else
						// states with same names
						context.LogError("States have the same names", "SameStateName", states[state.Name], state);
				}
				else
				{
#if DEBUG
					Debug.Fail("Unknown StateMachineElement!");
#endif
					context.LogError("Unknown StateMachineElement", "UnknownStateMachineElement", baseState);
				}
			}

			// Only one start state and at least one ending
			if (1 != startStates.Count)
			{
				if (0 == startStates.Count)
					context.LogError("There is no Start State within State Machine", "NoStartState", this);
				else
					context.LogError("There are more than one Start States within State Machine", "ManyStartState", startStates.ToArray());
			}
			else
			{
				LinksEvaluator linksEvaluator = new LinksEvaluator(startStates[0], finalStates);

				foreach (BaseState baseState in States)
				{
					if (baseState is State)
					{
						// Each State must be accessible from Start State
						if (!linksEvaluator.CheckStateLinkedFromStart(baseState))
							context.LogError("State isn't accessible from Start State", "NoWayFromStart", baseState);
						// Each State should have a transition to Ending State
						if (0 < finalStates.Count && !linksEvaluator.CheckStateLinkedToFinal(baseState))
							context.LogWarning("State hasn't transition way to Final State", "NoWayToFinal", baseState);
					}
				}
			}
			// Ending State is optional
			if (0 == finalStates.Count)
				context.LogWarning("There is no Final State within State Machine", "NoFinalState", this);
		}

		/// <summary>
		/// Helper class for validation links between States
		/// </summary>
		private class LinksEvaluator
		{
			Dictionary<BaseState, BaseState> linkedFromStart = new Dictionary<BaseState, BaseState>();
			Dictionary<BaseState, BaseState> linkedToFinal = new Dictionary<BaseState, BaseState>();

			public LinksEvaluator(StartState startState, List<FinalState> finalStates)
			{
				this.RecursiveFromStart(startState);
				foreach (BaseState finalState in finalStates)
					this.RecursiveFromFinal(finalState);
			}
			private void RecursiveFromStart(BaseState baseState)
			{
				linkedFromStart.Add(baseState, baseState);
				foreach (BaseState eachBaseState in baseState.TransitionTo)
				{
					if (!linkedFromStart.ContainsKey(eachBaseState))
						RecursiveFromStart(eachBaseState);
				}
			}
			private void RecursiveFromFinal(BaseState baseState)
			{
				linkedToFinal.Add(baseState, baseState);
				foreach (BaseState eachBaseState in baseState.TransitionFrom)
				{
					if (!linkedToFinal.ContainsKey(eachBaseState))
						RecursiveFromFinal(eachBaseState);
				}
			}
			public bool CheckStateLinkedFromStart(BaseState baseState)
			{
				return this.linkedFromStart.ContainsKey(baseState);
			}
			public bool CheckStateLinkedToFinal(BaseState baseState)
			{
				return this.linkedToFinal.ContainsKey(baseState);
			}
		}
		#region Constants and Fields
		private static int count = 0;
		#endregion
	}
	#endregion
	#region StateMachineElementFactoryCreator class
	[ElementFactoryCreatorFor(typeof(StateMachine))]
	public sealed class StateMachineElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public StateMachineElementFactoryCreator()
		{
		}
		/// <summary>
		/// Implements IElementFactoryCreator.Create.
		/// </summary>
		/// <param name='partition'>Parition in which the element is to be created.</param>
		/// <param name='bag'>ModelDataBag for the element containing the initial property values.</param>
		/// <returns>Newly created element.</returns>
		override public ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new StateMachine(partition, bag);
		}
		/// <summary>
		///Provides access to a new instance.
		/// </summary>
		public static StateMachineElementFactoryCreator Instance
		{
			get { return new StateMachineElementFactoryCreator(); }
		}
	}
	#endregion
}
