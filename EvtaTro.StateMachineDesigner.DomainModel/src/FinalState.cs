using System;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.FinalState in the schema.
	/// </summary>
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	[MetaClass("9aa673e2-1f4b-4b7c-a885-1c7c85033f4e")]
	[Serializable]
	[MetaObject("5add112e-66b8-4589-bb62-a66f6b2389b9", "FinalState")]
	public class FinalState : BaseState
	{
		#region Constructor, domain properties

		/// <summary>
		/// MetaClassGuid string for DomainClass EvtaTro.StateMachineDesigner.DomainModel.FinalState.
		/// </summary>
		public const string MetaClassGuidString = "5add112e-66b8-4589-bb62-a66f6b2389b9";

		/// <summary>
		/// MetaClassGuid for DomainClass EvtaTro.StateMachineDesigner.DomainModel.FinalState.
		/// </summary>
		public static readonly Guid MetaClassGuid = new Guid("5add112e-66b8-4589-bb62-a66f6b2389b9");

		/// <summary>
		/// Initializes new instance of FinalState with new surrogate id in the default partition of specified store.
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public FinalState(Store store, ModelDataBag bag)
			: base(store.DefaultPartition, bag)
		{
		}

		/// <summary>
		/// Initializes new instance of FinalState with new surrogate id in specified partition.
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="bag">Values will be injected into the element before the constructor exits.</param>
		public FinalState(Partition partition, ModelDataBag bag)
			: base(partition, bag)
		{
		}
		#endregion

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of FinalState with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		public static FinalState CreateFinalState(Store store)
		{
			return CreateFinalState(store.DefaultPartition);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of FinalState with new surrogate id in specified store.
		/// </para>
		/// </summary>
		/// <param name="store">Store where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static FinalState CreateAndInitializeFinalState(Store store, params AttributeAssignment[] assignments)
		{
			return CreateAndInitializeFinalState(store.DefaultPartition, assignments);
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of FinalState with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		public static FinalState CreateFinalState(Partition partition)
		{
			return (FinalState)partition.ElementFactory.CreateElement(typeof(FinalState));
		}

		/// <summary>
		/// Static factory method.
		/// <para>
		/// Initializes new instance of FinalState with new surrogate id in specified partition.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="assignments">Property values to be assigned during creation.</param>
		public static FinalState CreateAndInitializeFinalState(Partition partition, params AttributeAssignment[] assignments)
		{
			return (FinalState)partition.ElementFactory.CreateElement(typeof(FinalState), assignments);
		}


		#region Validation methods

        /// <summary>
        /// Runs on open, save and menu validation; the error is reported but does not block the
        /// action.
        /// </summary>
        [ValidationMethod(ValidationCategory.Open | ValidationCategory.Save | ValidationCategory.Menu)]
        private void ValidateFinalState(ValidationContext context)
        {
            const string validationMessage = "Final State has outgoing Transition(s)";
            const string validationId = "FinalStateOutgoing";
            // Any outgoing transition is an error, so a final state may only receive transitions.
            if (0 < TransitionTo.Count)
            {
                context.LogError(validationMessage,
                                 validationId,
                                 this);
            }
        }
		#endregion

        public override string RootName
        {
            get { return "FinalState"; }
        }

        /// <summary>
        /// Static, so shared by all FinalState instances in the process and seeded from the
        /// partition only while it is 0.
        /// </summary>
        private static int count = 0;

        public override string GenerateName(string rootName)
        {
            // For example with 1 FinalState already present the next default name is "FinalState
            // 1" under the fallback format "{0} {1}".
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
	}

	/// <summary>
	/// There are no comments for EvtaTro.StateMachineDesigner.DomainModel.FinalStateElementFactoryCreator in the schema.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(FinalState))]
	public sealed class FinalStateElementFactoryCreator : ElementFactoryCreator
	{

		/// <summary>
		/// Creates new instance in specified partition.
		/// </summary>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			return new FinalState(partition, bag);
		}

		/// <summary>
		/// Returns a new instance of creator class.
		/// </summary>
		public static FinalStateElementFactoryCreator Instance
		{
			get
			{
				return new FinalStateElementFactoryCreator();
			}
		}
	}
}
