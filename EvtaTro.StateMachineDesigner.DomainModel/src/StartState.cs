using System;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.StartState in the schema.
	/// </summary>
	[CLSCompliant(true)]
	[MetaObject("949121fa-0d23-46e7-ba15-8e103e2d65fa", "StartState")]
	[ValidationState(ValidationState.Enabled)]
	[MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[Serializable]
	public class StartState : BaseState
	{
		#region Constructor, domain properties

		/// <summary>
		/// MetaClassGuid string for DomainClass EvtaTro.StateMachineDesigner.DomainModel.StartState.
		/// </summary>
		public const string MetaClassGuidString = "949121fa-0d23-46e7-ba15-8e103e2d65fa";

		/// <summary>
		/// MetaClassGuid for DomainClass EvtaTro.StateMachineDesigner.DomainModel.StartState.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid("949121fa-0d23-46e7-ba15-8e103e2d65fa");

		/// <summary>
		/// Initializes new instance of StartState with new surrogate id in the default partition of specified store.
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public StartState(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// Initializes new instance of StartState with new surrogate id in specified partition.
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public StartState(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
		#endregion

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of StartState with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		public static StartState CreateStartState(Store store)
		{
			return CreateStartState(store.DefaultPartition);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of StartState with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static StartState CreateAndInitializeStartState(Store store, params AttributeAssignment[] assignments)
		{
			return CreateAndInitializeStartState(store.DefaultPartition, assignments);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of StartState with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		public static StartState CreateStartState(Partition partition)
		{
			return (StartState)partition.ElementFactory.CreateElement(typeof(StartState));
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of StartState with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static StartState CreateAndInitializeStartState(Partition partition, params AttributeAssignment[] assignments)
		{
			return (StartState)partition.ElementFactory.CreateElement(typeof(StartState), assignments);
		}


		#region Validation methods
        /// <summary>
        /// Runs when a model is opened, saved or validated from the menu; it reports an error but
        /// does not stop the action.
        /// </summary>
        [ValidationMethod(ValidationCategory.Open | ValidationCategory.Save | ValidationCategory.Menu)]
        private void ValidateStartState(ValidationContext context)
        {
            const string validationMessage = "Start State can't have incoming Transitions";
            const string validationId = "StartStateIncoming";
            // Any incoming transition at all is an error, so a start state may only have outgoing
            // transitions.
            if (0 < TransitionFrom.Count)
            {
                context.LogError(validationMessage,
                                 validationId,
                                 this);
            }
        }
		#endregion

        public override string RootName
        {
            get { return "StartState"; }
        }

        /// <summary>
        /// The counter is static, so it is shared by every StartState in every store open in the
        /// process, not kept per diagram.
        /// </summary>
        private static int count = 0;

        public override string GenerateName(string rootName)
        {
            // On first use the counter starts from the number of StartState elements already in
            // this partition; for example with 2 existing, the next name is "StartState 2" under
            // the fallback format.
            if (count == 0)
                count = Partition.ElementDirectory.GetElements(MetaClassGuid).Count;

            // Get default format string from resource.
            string generatedNameFormat = String.Empty;
            // The name format is looked up by reflection: first NewObjectName on the
            // DomainModel_Resource type, then NewConceptName on Properties.Resources, and if both
            // are missing or empty the fallback "{0} {1}" is used.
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

            // The format gets the root name as {0} and the counter as {1}; the counter is
            // incremented after use so each call gives a new number.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, generatedNameFormat, rootName, count++);
        }
	}


	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.StartStateElementFactoryCreator in the schema.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(StartState))]
	public sealed class StartStateElementFactoryCreator : ElementFactoryCreator
	{

		/// <summary>
		/// Creates new instance in specified partition.
		/// </summary>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new StartState(partition, bag);
		}

		/// <summary>
		/// Returns a new instance of creator class.
		/// </summary>
		public static StartStateElementFactoryCreator Instance
		{
			get
			{
				return new StartStateElementFactoryCreator();
			}
		}
	}
}
