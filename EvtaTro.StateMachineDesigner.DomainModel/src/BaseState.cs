using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region BaseState class

	/// <summary>
	/// Model element BaseState with a protected constructor. This element is an implementation class for an abstract domain class.
	/// </summary>
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	[MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[MetaObject("3ae740c4-3c80-4032-85f4-27846f72ab36", "BaseState")]
	[Serializable]
	public abstract partial class BaseState : NamedElement
	{
		/// <summary>
		/// The <see cref="System.Guid" /> in string format for the Microsoft.VisualStudio.Modeling.MetaClassAttribute on the BaseState class.
		/// </summary>
		public const string MetaClassGuidString = "3ae740c4-3c80-4032-85f4-27846f72ab36";
		/// <summary>
		/// The <see cref="System.Guid" /> of the BaseState class.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid("3ae740c4-3c80-4032-85f4-27846f72ab36");
		/// <summary>
		/// The StateMachine in BaseState. The StateMachine is joined to this model element
		/// by an instance of the StateMachineHasStates link. The active instance of
		/// StateMachine may be null.
		/// </summary>
		public StateMachine StateMachine
		{
			get 
			{
				return GetCounterpartRolePlayer(StateMachineHasStates.StatesMetaRoleGuid, StateMachineHasStates.StateMachineMetaRoleGuid, false) as StateMachine;
			}
			set
			{
				bool alreadySet = false;
				// A state belongs to at most one machine. The setter removes the first live link
				// unless it already points at value, then links value.
				IList links = GetElementLinks(StateMachineHasStates.StatesMetaRoleGuid);
				if (links.Count > 0)
				{
					Debug.Assert(1 == links.Count);
					MetaRoleInfo targetRole = Partition.MetaDataDirectory.FindMetaRole(StateMachineHasStates.StateMachineMetaRoleGuid);
					foreach (ElementLink eachLink in links)
					{
						if (!eachLink.IsRemoved)
						{
							StateMachine target = eachLink.GetRolePlayer(targetRole) as StateMachine;
							if (target != null && object.ReferenceEquals(target, value))
							{
								alreadySet = true;
							}
							else
							{
								// A null value removes the current link and creates none, which
								// detaches the state.
								eachLink.Remove();
							}
							// Only the first link not yet removed is examined. Any further links
							// are left untouched.
							break;
						}
					}
				}
				if (!alreadySet && null != value)
				{
					Partition.ElementFactory.CreateElementLink(typeof(StateMachineHasStates), new RoleAssignment(StateMachineHasStates.StateMachineMetaRoleGuid, value), new RoleAssignment(StateMachineHasStates.StatesMetaRoleGuid, this));
				}
			}
		}
		/// <summary>
		/// LinkCollection of transitional BaseState within TransitionFrom. The BaseStates in this collection are joined to BaseState by instances of the Transition link.
		/// </summary>
		public BaseStateMoveableCollection TransitionFrom
		{
			// The roles are swapped relative to TransitionTo: this element plays the TransitionTo
			// role, and the collection holds the source states.
			get {return new BaseStateMoveableCollection(this,EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionToMetaRoleGuid,EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionFromMetaRoleGuid);}
		}
		/// <summary>
		/// LinkCollection of transitional BaseState within TransitionTo. The BaseStates in this collection are joined to BaseState by instances of the Transition link.
		/// </summary>
		public BaseStateMoveableCollection TransitionTo
		{
			get {return new BaseStateMoveableCollection(this,EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionFromMetaRoleGuid,EvtaTro.StateMachineDesigner.DomainModel.Transition.TransitionToMetaRoleGuid);}
		}
		/// <summary>
		/// Constructor, called by any derived class's constructors.
		/// </summary>
		/// <param name="partition">Partition where the BaseState is to be created.</param>
		/// <param name="bag">Storage for list of named attribute values to be assigned to the element.</param>
		protected BaseState(Partition partition, ModelDataBag bag) : base(partition, bag)
		{
		}
		/// <summary>
		/// Returns the root name used for default naming. This name is not persisted or guaranteed to be locale invariant.
		/// A generated instance name for new instance is GenerateName(rootName), which ensures that all instance names are unique within its container.
		/// </summary>
		public override string RootName
		{
			get { return "BaseState"; }
		}
		/// <summary>
		/// Returns a name based on the input string that is guaranteed to be unique within its container.
		/// </summary>
		/// <param name='rootName'>String that specifies the base of the name to be generated in the context of this element.</param>
		/// <returns>String that serves as the unique name of the element. The resulting string will have the rootName with a locale-specific integer appended.</returns>
		public override string GenerateName(string rootName)
		{
			// The counter is static and shared by every BaseState subclass in the process. It is
			// seeded once from the number of BaseState elements in the partition, then only
			// incremented, so numbers keep rising across machines and are never reused after
			// deletes.
			if (count == 0) count = base.Partition.ElementDirectory.GetElements(BaseState.MetaClassGuid).Count;
			string resourceClassName = this.GetType().Namespace + ".DomainModel_Resource";
			Type resourceType = System.Reflection.Assembly.GetAssembly( this.GetType() ).GetType(resourceClassName, false);

			string nameFormat = "";
			PropertyInfo nameFormatProperty;
			if (resourceType != null)
			{
				// GetValue is called with a null target, so only a static NewObjectName property
				// yields a value. An instance property found here would throw.
				nameFormatProperty = resourceType.GetProperty("NewObjectName", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

				if (nameFormatProperty != null)
					nameFormat = nameFormatProperty.GetValue(null, null) as string;
			}

			// The second resource lookup is tried only when the first gives no pattern or an empty
			// one.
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
			// If neither resource type exposes a non-empty pattern, "{0} {1}" is the fallback, so
			// a name is always produced.
			if (string.IsNullOrEmpty(nameFormat))
			{
				nameFormat = "{0} {1}";
			}
			// The format receives the root name as {0} and the counter as {1}, then increments the
			// counter. With three states already present and the "{0} {1}" fallback, the first
			// name is "State 3" and the next is "State 4".
			return string.Format( CultureInfo.CurrentCulture, nameFormat, rootName, count++ );
		}
		/// <summary>
		/// Validation method for this element's outgoing transitions.
		/// </summary>
		/// <param name="context">Context for validation.</param>
		[ValidationMethod(ValidationCategory.Open | ValidationCategory.Save | ValidationCategory.Menu)]
		private void ValidateStateOutgoingTransitions(ValidationContext context)
		{
			// Process links from this element.
			Dictionary<string, List<Transition>> transitions = new Dictionary<string, List<Transition>>();

			// Only links where this element plays the TransitionFrom role are read, so only
			// outgoing transitions are grouped by trigger.
			foreach (Transition transition in GetElementLinks(Transition.TransitionFromMetaRoleGuid))
			{
				if (!transitions.ContainsKey(transition.Trigger))
					transitions.Add(transition.Trigger, new List<Transition>());
				transitions[transition.Trigger].Add(transition);
			}
			foreach (List<Transition> transitionsWithSameTrigger in transitions.Values)
			{
				// A trigger used by a single transition needs no guard, so only groups of two or
				// more are checked.
				if (1 < transitionsWithSameTrigger.Count)
				{
					List<string> guards = new List<string>(transitionsWithSameTrigger.Count);
					// Collect guards.
					foreach (Transition transition in transitionsWithSameTrigger)
					{
						if (null == transition.Condition)
							context.LogError("Transitions with same triggers must be guarded", "NotGuardedSameTriggers", transition);
						// Guard is added even for an unguarded transition, so the guard list
						// always has one entry per transition in the group.
						guards.Add(transition.Guard);
					}
					// Guards are collected even for transitions whose Condition is null, so the
					// orthogonality check still runs over the whole trigger group after the
					// unguarded error is logged.
					if (!Validation.Artefacts.CheckOrthogonalConditions(guards, StateMachine.CodeGeneration))
						context.LogError("State has transitions with same triggers and not orthogonal guards", "NotOrthogonalGuards", transitionsWithSameTrigger.ToArray());
				}
			}
		}
		#region Constants and Fields
		/// <summary>
		/// This counter is separate from StateMachine's own static counter.
		/// </summary>
		private static int count = 0;
		#endregion
	}
	#endregion

}
