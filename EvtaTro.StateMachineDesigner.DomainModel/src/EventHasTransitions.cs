#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
	using Microsoft.VisualStudio.Modeling;

	#region EventHasTransitions ElementFactory class

	/// <summary>
	/// A class which applies to the creation of EventHasTransitions instances.
	/// </summary>
	[ElementFactoryCreatorFor( typeof( EventHasTransitions ) )]
	public sealed class EventHasTransitionsElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// The EventHasTransitionsElementFactoryCreator constructor.
		/// </summary>
		public EventHasTransitionsElementFactoryCreator()
			: base()
		{
		}
		/// <summary>
		/// The Create method instantiates an instance of EventHasTransitions.
		/// </summary>
		public override ModelElement Create( Partition partition, ModelDataBag bag )
		{
			return new EventHasTransitions( partition, bag );
		}
		/// <summary>
		/// Returns an instance of the EventHasTransitionsElementFactoryCreator class
		/// </summary>
		public static EventHasTransitionsElementFactoryCreator Instance
		{
			get
			{
				// Each read builds a new creator, so two reads never return the same object.
				return new EventHasTransitionsElementFactoryCreator( );
			}
		}
	}

	#endregion // EventHasTransitionsElementFactory
}
#pragma warning restore 1591
