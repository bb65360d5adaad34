/*
 * Declares an awaitable build method taking a project, an output file path and an optional
 * cancellation token.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler;

public sealed class MsiBuilder
{
    public async Task BuildAsync(
        InstallerProject project,
        string outputFile,
        CancellationToken token = default)
    {
        await Task.CompletedTask;
    }
}
