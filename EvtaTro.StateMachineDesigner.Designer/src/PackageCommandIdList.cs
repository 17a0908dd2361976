namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// Lists commands for the package in use.
	/// </summary>
	internal static class PackageCommandIdList
	{
		/// <summary>
		/// Command ids must match the ones declared in the command table resource.
		/// </summary>
		public const uint cmdIdViewExplorer = 256;
		public const uint cmdIdShowHideGridCommand = 257;
		public const uint cmdIdExportDiagramAsImageCommand = 258;
		public const uint cmdIdFlipConnectorTextCommand = 259;
		public const uint cmdIdPurgeCodeGenerationCommand = 260;
	}
}
