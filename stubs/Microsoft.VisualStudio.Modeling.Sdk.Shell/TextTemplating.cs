// Stand-in for the DSL Tools text templating host (Microsoft.VisualStudio.TextTemplating.VSHost) of Visual Studio 2005:
// the registration attributes of custom tools and directive processors, and the custom tool base class.
using System;
using System.Text;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
	/// <summary>Registers a custom tool (code generator) under a name.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ProvideCodeGeneratorAttribute : Attribute
	{
		/// <summary>Creates the registration.</summary>
		public ProvideCodeGeneratorAttribute(Type type, string name, string description, bool generatesDesignTimeSource)
		{
			Type = type;
			Name = name;
			Description = description;
		}
		/// <summary>The generator class.</summary>
		public Type Type { get; private set; }
		/// <summary>The custom tool's name.</summary>
		public string Name { get; private set; }
		/// <summary>The description.</summary>
		public string Description { get; private set; }
	}

	/// <summary>Registers a directive processor under a name.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ProvideDirectiveProcessorAttribute : Attribute
	{
		/// <summary>Creates the registration.</summary>
		public ProvideDirectiveProcessorAttribute(Type type, string name, string description)
		{
			Type = type;
			Name = name;
			Description = description;
		}
		/// <summary>The processor class.</summary>
		public Type Type { get; private set; }
		/// <summary>The processor's name.</summary>
		public string Name { get; private set; }
		/// <summary>The description.</summary>
		public string Description { get; private set; }
	}

	/// <summary>Registers an extra file extension for an editor.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RegisterAdditionalEditorExtensionAttribute : Attribute
	{
		/// <summary>Creates the registration.</summary>
		public RegisterAdditionalEditorExtensionAttribute(string editorGuid, string extension, int priority) { Extension = extension; }
		/// <summary>The extension.</summary>
		public string Extension { get; private set; }
	}

	/// <summary>A custom tool that runs a text template over its input file.</summary>
	public abstract class TemplatedCodeGenerator
	{
		/// <summary>The extension of the output file.</summary>
		public string DefaultExtension { get; protected set; } = ".cs";

		/// <summary>Runs the template text; returns the output's bytes.</summary>
		protected virtual byte[] GenerateCode(string inputFileName, string inputFileContent)
		{
			throw new NotSupportedException("Text templates run with the code generation work.");
		}

		/// <summary>Runs the custom tool on a file, as Visual Studio does.</summary>
		public byte[] Generate(string inputFileName, string inputFileContent)
		{
			return GenerateCode(inputFileName, inputFileContent);
		}
	}
}
