// Stand-in for the DSL Tools modeling runtime (Microsoft.VisualStudio.Modeling.Validation) of Visual Studio 2005:
// the validation engine: ValidationMethods of enabled classes run by category, their messages kept by a controller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	/// <summary>Whether the elements of a class are validated.</summary>
	public enum ValidationState
	{
		/// <summary>As the base class.</summary>
		Inherited,
		/// <summary>Validated.</summary>
		Enabled,
		/// <summary>Not validated.</summary>
		Disabled,
	}

	/// <summary>When validation runs.</summary>
	[Flags]
	public enum ValidationCategory
	{
		/// <summary>When the model is opened.</summary>
		Open = 1,
		/// <summary>When the model is saved.</summary>
		Save = 2,
		/// <summary>When the user asks from the menu.</summary>
		Menu = 4,
		/// <summary>When the model is loaded.</summary>
		Load = 8,
		/// <summary>Custom categories.</summary>
		Custom = 16,
	}

	/// <summary>Whether the elements of a class are validated.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ValidationStateAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public ValidationStateAttribute(ValidationState state) { State = state; }
		/// <summary>The state.</summary>
		public ValidationState State { get; private set; }
	}

	/// <summary>Marks a method that checks an element, and in which categories.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		/// <summary>Creates the mark.</summary>
		public ValidationMethodAttribute(ValidationCategory categories) { Categories = categories; }
		/// <summary>The categories.</summary>
		public ValidationCategory Categories { get; private set; }
	}

	/// <summary>The kind of a message.</summary>
	public enum ViolationType
	{
		/// <summary>An error.</summary>
		Error,
		/// <summary>A warning.</summary>
		Warning,
		/// <summary>A message.</summary>
		Message,
	}

	/// <summary>A message logged by a validation method.</summary>
	public class ValidationMessage
	{
		/// <summary>Creates the message.</summary>
		public ValidationMessage(ViolationType type, string description, string code, IList<ModelElement> elements)
		{
			Type = type;
			Description = description;
			Code = code;
			ReferencedModelElements = elements;
		}
		/// <summary>The kind.</summary>
		public ViolationType Type { get; private set; }
		/// <summary>The text.</summary>
		public string Description { get; private set; }
		/// <summary>The code.</summary>
		public string Code { get; private set; }
		/// <summary>The elements concerned.</summary>
		public IList<ModelElement> ReferencedModelElements { get; private set; }
		/// <inheritdoc/>
		public override string ToString()
		{
			return Type + ": " + Description + " (" + Code + ") " + string.Join(", ", ReferencedModelElements.Select(e => e.ToString()));
		}
	}

	/// <summary>What validation methods log into.</summary>
	public class ValidationContext
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

		/// <summary>Creates a context for the categories.</summary>
		public ValidationContext(ValidationCategory categories) { Categories = categories; }
		/// <summary>The categories asked for.</summary>
		public ValidationCategory Categories { get; private set; }
		/// <summary>The messages logged.</summary>
		public IList<ValidationMessage> CurrentViolations { get { return messages.AsReadOnly(); } }

		/// <summary>Logs an error.</summary>
		public void LogError(string description, string code, params ModelElement[] elements)
		{
			messages.Add(new ValidationMessage(ViolationType.Error, description, code, elements));
		}
		/// <summary>Logs a warning.</summary>
		public void LogWarning(string description, string code, params ModelElement[] elements)
		{
			messages.Add(new ValidationMessage(ViolationType.Warning, description, code, elements));
		}
	}

	/// <summary>Told of each validation's messages.</summary>
	public abstract class ValidationMessageObserver
	{
		/// <summary>The messages were cleared.</summary>
		public virtual void OnValidationMessagesCleared() { }
		/// <summary>A message was logged.</summary>
		public virtual void OnValidationMessageAdded(ValidationMessage message) { }
	}

	/// <summary>Runs validation and keeps its messages for its observers.</summary>
	public class ValidationController
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();
		private readonly List<ValidationMessageObserver> observers = new List<ValidationMessageObserver>();

		/// <summary>The messages of the last validation.</summary>
		public IList<ValidationMessage> ValidationMessages { get { return messages.AsReadOnly(); } }
		/// <summary>Adds an observer.</summary>
		public void AddObserver(ValidationMessageObserver observer) { observers.Add(observer); }
		/// <summary>Removes an observer.</summary>
		public void RemoveObserver(ValidationMessageObserver observer) { observers.Remove(observer); }

		/// <summary>Forgets the messages.</summary>
		public void ClearMessages()
		{
			messages.Clear();
			foreach (ValidationMessageObserver observer in observers) observer.OnValidationMessagesCleared();
		}

		/// <summary>Validates every element of the store in the categories; returns whether no error was logged.</summary>
		public bool Validate(Store store, ValidationCategory categories)
		{
			return Validate(store.ElementDirectory.AllElements, categories);
		}

		/// <summary>Validates the elements in the categories; returns whether no error was logged.</summary>
		public bool Validate(IEnumerable<ModelElement> elements, ValidationCategory categories)
		{
			ClearMessages();
			ValidationContext context = new ValidationContext(categories);
			foreach (ModelElement element in elements.ToList())
			{
				if (!IsEnabled(element.GetType())) continue;
				for (Type type = element.GetType(); type != null; type = type.BaseType)
				{
					foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ValidationMethodAttribute mark = (ValidationMethodAttribute)Attribute.GetCustomAttribute(method, typeof(ValidationMethodAttribute));
						if (mark != null && (mark.Categories & categories) != 0)
						{
							method.Invoke(element, new object[] { context });
						}
					}
				}
			}
			foreach (ValidationMessage message in context.CurrentViolations)
			{
				messages.Add(message);
				foreach (ValidationMessageObserver observer in observers) observer.OnValidationMessageAdded(message);
			}
			return !messages.Any(m => m.Type == ViolationType.Error);
		}

		private static bool IsEnabled(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				ValidationStateAttribute state = (ValidationStateAttribute)Attribute.GetCustomAttribute(type, typeof(ValidationStateAttribute), false);
				if (state != null && state.State != ValidationState.Inherited) return state.State == ValidationState.Enabled;
			}
			return false;
		}
	}
}
