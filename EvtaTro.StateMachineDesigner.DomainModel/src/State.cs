using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.State in the schema.
	/// </summary>
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	[MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[Serializable]
	[MetaObject("12534875-3481-40d5-8080-1cc7e593ef7e", "State")]
	public class State : BaseState
	{
		#region Constructor, domain properties

		/// <summary>
		/// MetaClassGuid string for DomainClass EvtaTro.StateMachineDesigner.DomainModel.State.
		/// </summary>
		public const string MetaClassGuidString = "12534875-3481-40d5-8080-1cc7e593ef7e";

		/// <summary>
		/// MetaClassGuid for DomainClass EvtaTro.StateMachineDesigner.DomainModel.State.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid("12534875-3481-40d5-8080-1cc7e593ef7e");

		/// <summary>
		/// Use this property to access and manipulate the related elements via the StateHasActivities domain relationship.
		/// Objects returned by the property also implement <see cref="System.Collections.IList" />.
		/// </summary>
        /// <returns>The related elements as <see cref="StateActivityMoveableCollection" />.</returns>
		public StateActivityMoveableCollection Activities
		{
			get
			{
				// A new wrapper is created on each access; it holds no items, so this is cheap and
				// always reflects the current activities.
				return new StateActivityMoveableCollection(this, StateHasActivities.StateMetaRoleGuid, StateHasActivities.ActivitiesMetaRoleGuid);
			}
		}

		/// <summary>
		/// Initializes new instance of State with new surrogate id in the default partition of specified store.
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public State(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// Initializes new instance of State with new surrogate id in specified partition.
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public State(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
		#endregion

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of State with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		public static State CreateState(Store store)
		{
			return CreateState(store.DefaultPartition);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of State with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static State CreateAndInitializeState(Store store, params AttributeAssignment[] assignments)
		{
			return CreateAndInitializeState(store.DefaultPartition, assignments);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of State with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		public static State CreateState(Partition partition)
		{
			return (State)partition.ElementFactory.CreateElement(typeof(State));
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of State with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static State CreateAndInitializeState(Partition partition, params AttributeAssignment[] assignments)
		{
			return (State)partition.ElementFactory.CreateElement(typeof(State), assignments);
		}


        public override string RootName
        {
            get { return "State"; }
        }

        /// <summary>
        /// Shared across all State instances in the process, like the counters of the other state
        /// kinds, but separate from them.
        /// </summary>
        private static int count = 0;

        public override string GenerateName(string rootName)
        {
            // When the counter is 0 it is reset from the count of existing State elements, so with
            // 3 states already present the next default name is "State 3".
            if (count == 0)
                count = Partition.ElementDirectory.GetElements(MetaClassGuid).Count;

            // Get default format string from resource.
            string generatedNameFormat = String.Empty;
            string resourceName = GetType().Namespace + ".DomainModel_Resource";
            Type resources = System.Reflection.Assembly.GetAssembly(GetType()).GetType(resourceName, false);
            if (resources != null)
            {
                System.Reflection.PropertyInfo property = resources.GetProperty("NewObjectName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (property != null)
                    generatedNameFormat = property.GetValue(null, new object[] { }) as string;
            }
            if (String.IsNullOrEmpty(generatedNameFormat))
            {
                resourceName = GetType().Namespace + ".Properties.Resources";
                resources = System.Reflection.Assembly.GetAssembly(GetType()).GetType(resourceName, false);
                if (resources != null)
                {
                    System.Reflection.PropertyInfo property = resources.GetProperty("NewConceptName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    if (property != null)
                        generatedNameFormat = property.GetValue(null, new object[] { }) as string;
                }
            }

            if (String.IsNullOrEmpty(generatedNameFormat))
            {
                generatedNameFormat = "{0} {1}";
            }

            return String.Format(System.Globalization.CultureInfo.CurrentCulture, generatedNameFormat, rootName, count++);
        }
        /// <summary>
        /// Only prototypes whose meta class implements StateActivity or a subclass may be dropped
        /// onto a State; a null prototype is refused.
        /// </summary>
        protected override bool CanAddChildElement(ElementGroupPrototype elementGroupPrototype, ProtoElementBase protoElement)
        {
            if (protoElement != null)
            {
                bool result = false;

                // An unknown MetaClassId would give a null metaClass and fail on the next line, so
                // prototypes are expected to come from this model.
                MetaClassInfo metaClass = Store.MetaDataDirectory.FindMetaClass(protoElement.MetaClassId);

                if (typeof(StateActivity).IsAssignableFrom(metaClass.ImplementationClass))
                {
                    result = true;
                }

                return result;
            }
            else
                return false;
        }

        public override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
        {
            // The base merge runs first; then an activity source is linked into Activities, while
            // any other kind of source is left as the base made it.
            base.MergeRelate(sourceElement, elementGroup);

            // Add the element to the collection.
            if (sourceElement == null)
            {
                return;
            }
            StateActivity element = sourceElement as StateActivity;
            if (element != null)
            {
                Activities.Add(element);
            }
        }

        /// <summary>
        /// Gets the activity of the given type.
        /// </summary>
        /// <param name="type">The type.</param>
        public string GetActivity(StateActivityType type)
        {
            // Returns the first activity of the given type; if a State holds none of that type an
            // IndexOutOfRangeException is thrown rather than returning null.
            foreach (StateActivity stateActivity in Activities)
            {
                if (type == stateActivity.Type)
                    return stateActivity.Activity;
            }
            throw new IndexOutOfRangeException("State hasn't activity with such type!");
        }

        /// <summary>
        /// Sets the activity of the given type.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="type">The type.</param>
        public void SetActivity(string activity, StateActivityType type)
        {
            // Only the first activity of the given type is changed; with no activity of that type
            // an IndexOutOfRangeException is thrown and nothing is set.
            foreach (StateActivity stateActivity in Activities)
            {
                if (type == stateActivity.Type)
                {
                    stateActivity.Activity = activity;
                    return;
                }
            }
            throw new IndexOutOfRangeException("State hasn't activity with such type!");
        }

        /// <summary>
        /// Gets or sets the entry activity.
        /// </summary>
        /// <value>The entry activity.</value>
        public string EntryActivity
        {
            // These properties throw if the activity of that kind is missing, so they rely on each
            // State holding all three kinds.
            get { return GetActivity(StateActivityType.Entry); }
            set { SetActivity(value, StateActivityType.Entry); }
        }

        /// <summary>
        /// Gets or sets the include activity.
        /// </summary>
        /// <value>The include activity.</value>
        public string IncludeActivity
        {
            get { return GetActivity(StateActivityType.Include); }
            set { SetActivity(value, StateActivityType.Include); }
        }

        /// <summary>
        /// Gets or sets the exit activity.
        /// </summary>
        /// <value>The exit activity.</value>
        public string ExitActivity
        {
            get { return GetActivity(StateActivityType.Exit); }
            set { SetActivity(value, StateActivityType.Exit); }
        }

		#region Validation methods
        [ValidationMethod(ValidationCategory.Open | ValidationCategory.Save | ValidationCategory.Menu)]
        private void ValidateStateActivities(ValidationContext context)
        {
            // A valid State has exactly three activities in fixed order: Entry at 0, Include at 1,
            // Exit at 2; the index checks run only once the count is 3, so they cannot go out of
            // range.
            if (3 != Activities.Count)
            {
                // Debug.Fail stops debug builds at this point; in release builds only the logged
                // error remains.
                Debug.Fail("State has wrong activities count!");
                const string validationMessage = "State has wrong activities count";
                const string validationId = "StateActivitiesWrong";
                context.LogError(validationMessage,
                                 validationId,
                                 this);
            }
            else
            {
                if (StateActivityType.Entry != Activities[0].Type)
                {
                    Debug.Fail("State has wrong entry activity type!");
                    const string validationMessage = "State has wrong entry activity type";
                    const string validationId = "StateActivitiesWrong";
                    context.LogError(validationMessage,
                                     validationId,
                                     this);
                }
                if (StateActivityType.Include != Activities[1].Type)
                {
                    Debug.Fail("State has wrong include activity type!");
                    const string validationMessage = "State has wrong include activity type";
                    const string validationId = "StateActivitiesWrong";
                    context.LogError(validationMessage,
                                     validationId,
                                     this);
                }
                if (StateActivityType.Exit != Activities[2].Type)
                {
                    Debug.Fail("State has wrong exit activity type!");
                    const string validationMessage = "State has wrong exit activity type";
                    const string validationId = "StateActivitiesWrong";
                    context.LogError(validationMessage,
                                     validationId,
                                     this);
                }
            }
        }
		#endregion
	}

	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.StateElementFactoryCreator in the schema.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(State))]
	public sealed class StateElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Creates new instance in specified partition.
		/// </summary>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new State(partition, bag);
		}

		/// <summary>
		/// Returns a new instance of creator class.
		/// </summary>
		public static StateElementFactoryCreator Instance
		{
			get
			{
				return new StateElementFactoryCreator();
			}
		}
	}
}
