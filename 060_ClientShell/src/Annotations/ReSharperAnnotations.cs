/*
 * Declares marker attributes that static analysis reads for nullability and format-string checks;
 * none has behaviour at runtime.
 */
using System;

// ReSharper disable CheckNamespace
namespace Client.Shell.Annotations
{
	/// <summary>
	/// Marks a value that may be null, so callers should check it before use.
	/// </summary>
	[AttributeUsageAttribute(
		AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event | AttributeTargets.Delegate)]
	public sealed class CanBeNullAttribute : Attribute
	{
	}

	[AttributeUsageAttribute(
		AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event | AttributeTargets.Delegate)]
	public sealed class NotNullAttribute : Attribute
	{
	}

	/// <summary>
	/// Names the parameter that holds a composite format string, so analysis can check its
	/// placeholders against the remaining arguments.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Delegate)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		public StringFormatMethodAttribute([NotNull]string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		[NotNull]
		public string FormatParameterName { get; private set; }
	}

}
