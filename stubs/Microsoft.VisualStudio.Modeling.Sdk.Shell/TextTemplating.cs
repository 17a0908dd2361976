// Stand-in for the DSL Tools text templating host (Microsoft.VisualStudio.TextTemplating.VSHost) of Visual Studio 2005:
// the registration attributes of custom tools and directive processors, the text template custom tool, its engine host
// (on the real Mono.TextTemplating engine) and the base class of modeling templates.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio.Modeling;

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

	/// <summary>The text template custom tool: runs a template over its input file, with the engine of Mono.TextTemplating.</summary>
	public class TemplatedCodeGenerator
	{
		/// <summary>The extension of the output file, as the template's output directive sets it.</summary>
		public string DefaultExtension { get; private set; } = ".cs";
		/// <summary>The errors and warnings of the last run.</summary>
		public CompilerErrorCollection Errors { get; private set; } = new CompilerErrorCollection();

		/// <summary>Runs the template text; returns the output's bytes.</summary>
		protected virtual byte[] GenerateCode(string inputFileName, string inputFileContent)
		{
			EngineHost host = new EngineHost(inputFileName);
			var result = host.ProcessTemplateAsync(inputFileName, inputFileContent, Path.ChangeExtension(inputFileName, DefaultExtension), default(System.Threading.CancellationToken)).GetAwaiter().GetResult();
			DefaultExtension = Path.GetExtension(result.Item1);
			Errors = host.Errors;
			return Encoding.UTF8.GetBytes(result.Item2 ?? "");
		}

		/// <summary>Runs the custom tool on a file, as Visual Studio does.</summary>
		public byte[] Generate(string inputFileName, string inputFileContent)
		{
			return GenerateCode(inputFileName, inputFileContent);
		}
	}

	/// <summary>The engine host of a custom tool run: directive processors from the packages' registrations, assemblies and files found as Visual Studio finds them.</summary>
	internal sealed class EngineHost : Mono.TextTemplating.TemplateGenerator
	{
		private readonly string inputFileName;

		public EngineHost(string inputFileName)
		{
			this.inputFileName = Path.GetFullPath(inputFileName);
			Refs.Add(typeof(ModelingTextTransformation).Assembly.Location);
			Refs.Add(typeof(Store).Assembly.Location);
		}

		/// <summary>The processor a loaded package registered under the name.</summary>
		protected override Type ResolveDirectiveProcessor(string processorName)
		{
			ProvideDirectiveProcessorAttribute registration = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
				.SelectMany(t => t.GetCustomAttributes(typeof(ProvideDirectiveProcessorAttribute), false).Cast<ProvideDirectiveProcessorAttribute>())
				.FirstOrDefault(r => r.Name == processorName);
			return registration != null ? registration.Type : base.ResolveDirectiveProcessor(processorName);
		}

		/// <summary>A path as it is, else a loaded assembly of that name (the modeling stand-ins among them).</summary>
		protected override string ResolveAssemblyReference(string assemblyReference)
		{
			if (File.Exists(assemblyReference)) return assemblyReference;
			string name = new AssemblyName(assemblyReference).Name;
			Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetName().Name == name);
			return loaded != null ? loaded.Location : base.ResolveAssemblyReference(assemblyReference);
		}

		/// <summary>A file name relative to the input file's folder.</summary>
		protected override string ResolvePath(string path)
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(inputFileName), path));
		}
	}

	/// <summary>The base class of a template that reads models: the domain models its directives add, loaded into one store.</summary>
	public abstract class ModelingTextTransformation : Microsoft.VisualStudio.TextTemplating.TextTransformation
	{
		private readonly List<Type> domainModels = new List<Type>();

		/// <summary>The store of the domain models added.</summary>
		public Store Store { get; private set; }

		/// <summary>Adds a domain model the store loads.</summary>
		protected void AddDomainModel(Type domainModel)
		{
			domainModels.Add(domainModel);
		}

		/// <summary>Makes the store once the directives have added their domain models.</summary>
		public override void Initialize()
		{
			base.Initialize();
			Store = new Store(domainModels.ToArray());
		}
	}
}

namespace Microsoft.VisualStudio.TextTemplating
{
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	/// <summary>
	/// A directive processor whose directives require and provide named values, as Visual Studio's: the processor's defaults
	/// first, then the directive's arguments over them, then the host for what is still missing. (The engine's own class of
	/// this name sets the defaults over the directive's arguments.)
	/// </summary>
	public abstract class RequiresProvidesDirectiveProcessor : DirectiveProcessor
	{
		private readonly StringBuilder classCode = new StringBuilder(), preInitializationCode = new StringBuilder(), postInitializationCode = new StringBuilder();
		private CodeDomProvider languageProvider;

		/// <summary>The engine host.</summary>
		protected ITextTemplatingEngineHost Host { get; private set; }
		/// <summary>The processor's name.</summary>
		protected abstract string FriendlyName { get; }
		/// <summary>Names the values a directive requires; null marks one without a default.</summary>
		protected abstract void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary);
		/// <summary>Names the values a directive provides.</summary>
		protected abstract void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary);
		/// <summary>Writes the members of the template class.</summary>
		protected abstract void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		/// <summary>Writes the code run before the base class is initialized.</summary>
		protected abstract void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		/// <summary>Writes the code run after the base class is initialized.</summary>
		protected abstract void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		/// <summary>Changes the arguments before code is written.</summary>
		protected virtual void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) { }

		/// <inheritdoc/>
		public override void Initialize(ITextTemplatingEngineHost host)
		{
			base.Initialize(host);
			Host = host;
		}

		/// <inheritdoc/>
		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
		{
			base.StartProcessingRun(languageProvider, templateContents, errors);
			this.languageProvider = languageProvider;
			classCode.Clear();
			preInitializationCode.Clear();
			postInitializationCode.Clear();
		}

		/// <inheritdoc/>
		public override void ProcessDirective(string directiveName, IDictionary<string, string> arguments)
		{
			Dictionary<string, string> requires = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), provides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			InitializeRequiresDictionary(directiveName, requires);
			InitializeProvidesDictionary(directiveName, provides);
			string text;
			if (arguments.TryGetValue("requires", out text)) Parse(text, requires);
			if (arguments.TryGetValue("provides", out text)) Parse(text, provides);
			foreach (string name in requires.Keys.ToList().Where(n => requires[n] == null))
			{
				requires[name] = Host.ResolveParameterValue(directiveName, FriendlyName, name);
				if (requires[name] == null) throw new DirectiveProcessorException("Could not resolve required value '" + name + "'");
			}
			PostProcessArguments(directiveName, requires, provides);
			GenerateTransformCode(directiveName, classCode, languageProvider, requires, provides);
			GeneratePreInitializationCode(directiveName, preInitializationCode, languageProvider, requires, provides);
			GeneratePostInitializationCode(directiveName, postInitializationCode, languageProvider, requires, provides);
		}

		private static void Parse(string text, IDictionary<string, string> values)
		{
			foreach (System.Text.RegularExpressions.Match value in System.Text.RegularExpressions.Regex.Matches(text, @"(\w+)\s*=\s*(?:'(?<value>[^']*)'|(?<value>[^;\s]*))"))
			{
				values[value.Groups[1].Value] = value.Groups["value"].Value;
			}
		}

		/// <inheritdoc/>
		public override void FinishProcessingRun() { }
		/// <inheritdoc/>
		public override string GetClassCodeForProcessingRun() { return classCode.ToString(); }
		/// <inheritdoc/>
		public override string GetPreInitializationCodeForProcessingRun() { return preInitializationCode.ToString(); }
		/// <inheritdoc/>
		public override string GetPostInitializationCodeForProcessingRun() { return postInitializationCode.ToString(); }
		/// <inheritdoc/>
		public override string[] GetImportsForProcessingRun() { return new string[0]; }
		/// <inheritdoc/>
		public override string[] GetReferencesForProcessingRun() { return new string[0]; }
	}
}
