#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	using Microsoft.VisualStudio.Modeling;

	#region ConditionHasTransitions ElementFactory class

	/// <summary>
	/// A class which applies to the creation of ConditionHasTransitions instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( ConditionHasTransitions ) )]
	public sealed class ConditionHasTransitionsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The ConditionHasTransitionsElementFactoryCreator constructor.
		/// </summary>
		public ConditionHasTransitionsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of ConditionHasTransitions.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new ConditionHasTransitions( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the ConditionHasTransitionsElementFactoryCreator class
		/// </summary>
		public static ConditionHasTransitionsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new ConditionHasTransitionsElementFactoryCreator( );
			}
		}
	}

	#endregion // ConditionHasTransitionsElementFactory
}
#pragma warning restore 1591
