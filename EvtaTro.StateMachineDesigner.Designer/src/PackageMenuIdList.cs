namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// Defines menu ids used in this DSL.
	/// </summary>
	internal static class PackageMenuIdList
	{
		/// <summary>
		/// Menu ids must match the menu ids declared in the command table.
		/// </summary>
		public const int menuIdContext = 256;

		public const int menuIdExplorer = 512;

	}
}
