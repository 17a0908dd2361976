#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	using Microsoft.VisualStudio.Modeling;

	#region StatementHasTransitions ElementFactory class

	/// <summary>
	/// A class which applies to the creation of StatementHasTransitions instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( StatementHasTransitions ) )]
	public sealed class StatementHasTransitionsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The StatementHasTransitionsElementFactoryCreator constructor.
		/// </summary>
		public StatementHasTransitionsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of StatementHasTransitions.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new StatementHasTransitions( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the StatementHasTransitionsElementFactoryCreator class
		/// </summary>
		public static StatementHasTransitionsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new StatementHasTransitionsElementFactoryCreator( );
			}
		}
	}

	#endregion // StatementHasTransitionsElementFactory
}
#pragma warning restore 1591
