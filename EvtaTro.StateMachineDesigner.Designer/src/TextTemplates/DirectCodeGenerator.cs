using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using Microsoft.VisualStudio.EnterpriseTools.Shell;
using EvtaTro.StateMachineDesigner.Designer.Diagram;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace EvtaTro.StateMachineDesigner.Designer.TextTemplates
{
	/// <summary>
	/// Definition of a very simple code generator that performs a template driven generation of code
	/// based on the input file name.
	/// </summary>
	[
	Guid("24221BFC-060B-450b-8D0C-A254534D6226"),
	ProvideCodeGenerator(typeof(DirectCodeGenerator), "StateMachineGenerator", "Custom tool that generates files based on my DSL", true)
	]
	public class DirectCodeGenerator : TemplatedCodeGenerator
	{
		/// <summary>
		/// Generates code from the state machine template for the given model file
		/// </summary>
		protected override byte[] GenerateCode(string inputFileName, string inputFileContent)
		{
			// Set filename token replacement

			// Check that we are looking at the right marker.
			Debug.Assert(Designer_Resource.StateMachineTemplate.Contains("%MODELFILENAME%"), "Error - could not find a file name marker in the template");
			// Ignores the file's content and generates from the embedded template, with the marker
			// replaced by the model's file name without its directory, e.g. "C:\x\Door.sm" gives
			// "Door.sm".
			inputFileContent = Designer_Resource.StateMachineTemplate.Replace("%MODELFILENAME%", Path.GetFileName(inputFileName));

			// Generate Code
			return base.GenerateCode(inputFileName, inputFileContent);
		}
	}

}
