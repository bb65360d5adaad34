using PelbeTor.Cli.Extensions;
using System.ComponentModel.DataAnnotations;
using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

/// <summary>
/// Validated through IValidatableObject. The flags in ExecutionContext are combined into one
/// integer, and that value must be one of the listed combinations.
/// </summary>
public class InstallerCustomAction : IValidatableObject
{
	//Valid combinations of the InstallerCustomActionExecutionContextType values
	internal static readonly int[] ValidExecutionContextCombinations =
		[ 0,
			1024,
			1280,
			1536,
			3072,
			3328,
			3584,
			17408,
			17664,
			17920 ];

	/// <summary>Custom action name. Must be uniquely identified across all the added custom actions.</summary>
	[Required]
	[RegularExpression( "^[A-Za-z_][A-Za-z0-9_]*$",
		ErrorMessage = "The property name should contain only letters and numbers, and cannot start with number." )]
	public string Action { get; set; } = string.Empty;

	/// <summary>Custom action execution context. Please see the allowed value linked for the property.</summary>
	public InstallerCustomActionExecutionContextType[] ExecutionContext { get; set; } = new InstallerCustomActionExecutionContextType[1];

	/// <summary>Schedule source type for the custom action.</summary>
	public InstallerCustomActionSourceType SourceType { get; set; }

	/// <summary>Scheduling type for when this action should be called.</summary>
	public InstallerCustomActionExecutionSequenceType Schedule { get; set; }

	/// <summary>Scheduling type for how this action should be added to the sequence.</summary>
	public InstallerCustomActionScheduleType ScheduleType { get; set; }

	/// <summary>Points to the resource defined in the Name value in the Package.Files.Files.Name and Package.Files.Files.</summary>
	[Required]
	public string Source { get; set; } = string.Empty;

	/// <summary>Defines the method, function or procedure that sanitizes the Source value to be effective.</summary>
	[Required]
	public string Target { get; set; } = string.Empty;

	/// <summary>The extended type of the asset to execute the Target var.</summary>
	public string ExtendedType { get; set; } = string.Empty;

	/// <summary>Optional custom action execution condition</summary>
	public string Condition { get; set; } = string.Empty;

	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();

		// Runs even when the combined value is zero. An array of default enum values combines to
		// 0, which is in the list and therefore passes.
		list.Assert(ValidExecutionContextCombinations.Contains(ExecutionContext.CombineEnum()), "The validation context flags combination is invalid: " + $"{string.Join( ",", ExecutionContext )}.", nameof(ExecutionContext) );

		// A combination of zero stops here, so the schedule rules below apply only when at least
		// one context flag is set.
		if (ExecutionContext.CombineEnum() <= 0)
		{
			return list;
		}

		// Any non-zero combination is treated as deferred execution, which requires ScheduleType
		// Always and rules out the AfterCostFinalize schedule. Both failures can be reported in
		// the same call.
		list.Assert( ScheduleType == InstallerCustomActionScheduleType.Always, "InScript (deferred) execution context must set ScheduleType to 'Always'.", nameof(ExecutionContext));
		list.Assert( Schedule != InstallerCustomActionExecutionSequenceType.AfterCostFinalize, $"InScript (deferred) execution cannot select '{nameof(InstallerCustomActionExecutionSequenceType.AfterCostFinalize)}' schedule.", nameof(Schedule));

		return list;
	}
}
