/*
 * Points in the install sequence where a custom action is scheduled, implicitly numbered 0–4.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerCustomActionExecutionSequenceType
{
    AfterCostFinalize,
    AfterInstallInitialize,
    BeforeInstallFiles,
    AfterInstallFiles,
    BeforeInstallFinalize,
}
