namespace EvtaTro.StateMachineDesigner.Designer
{
	/// <summary>
	/// Constants commonly used across package.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// File extension without the leading dot.
		/// </summary>
		public const string designerFileExtension = "statemachine";
		public const string productName = "StateMachineDesigner";
		/// <summary>
		/// Company and product names form part of the package's registration identity.
		/// </summary>
		public const string companyName = "EvtaTro";
		public const string productVersion = "1.0.0.0";
	}
}
