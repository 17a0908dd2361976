namespace EvtaTro.StateMachineDesigner.DomainModel
{
	#region Using Directives
	
	using Microsoft.VisualStudio.Modeling;
	#endregion
	
	/// <summary>
	/// ElementFactoryCreator for Condition.
	/// </summary>
	[ElementFactoryCreatorFor(typeof(Condition))]
	public sealed class ConditionElementFactoryCreator : ElementFactoryCreator
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ConditionElementFactoryCreator()
		{
		}
		
		/// <summary>
		/// Creates instance of Condition.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="bag">ModelDataBag for the new instance.</param>
		/// <returns>ModelElement instance or null.</returns>
		public override ModelElement Create(Partition partition, ModelDataBag bag)
		{
			// Called by the partition's element factory; it is the only place that constructs a
			// Condition with a bag here.
			return new Condition(partition, bag);
		}
		
		/// <summary>
		/// Returns a new creator instance.
		/// </summary>
		public static ConditionElementFactoryCreator Instance
		{
			get
			{
				// Returns a new creator on every access, since it holds no state.
				return new ConditionElementFactoryCreator();
			}
		}
	}
	
}
