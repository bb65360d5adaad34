/*
 * Runs the preview subcommand. It loads the project YAML, finds the requested dialog, compiles it
 * with InstallerCompiler, and then watches that dialog's file so each save rebuilds the preview.
 * State is kept in static fields shared by the action, the watcher handler and the build method:
 * the project, the watched file, the build arguments, a cancellation source, a building flag and a
 * single key-reader task. A relevant change cancels the current preview's wait. It then waits for
 * MSIDBOPEN_TRANSACT in the working directory to disappear and schedules a debounced rebuild.
 */
using System.CommandLine;
using PelbeTor.Cli.Compiler;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Debouncer;
using PelbeTor.Cli.Utilities.Output;
using PelbeTor.Cli.Utilities.Yaml;

namespace PelbeTor.Cli.Commands.Preview;

internal class PreviewCommand
{
    /// <summary>
    /// Gets or Sets the root Command.
    /// </summary>
    public static Command Command { get; set; }

    private static InstallerProject installerProject = new();
    private static string _dialogName = string.Empty;
    /// <summary>
    /// This stays false only until the first build starts, so only later builds log the Reloading
    /// line.
    /// </summary>
    private static bool _reload = false;
    private static bool _isBuilding;
    /// <summary>
    /// A relevant file change cancels this source and replaces it with a new one, which ends the
    /// wait of the running preview.
    /// </summary>
    private static CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    private static readonly Debouncer _debouncer = new();
    private static FileInfo? _projectFile;
    private static FileInfo? _watchedFile;
    private static string[] _buildArguments = [];
    private static Task? _keyPress;

    static PreviewCommand()
    {
        Command = new Command("preview")
        {
            Arguments =
            {
                new Argument<FileInfo>("file")
                {
                    Description = $"The package file project",
                    Arity = ArgumentArity.ZeroOrOne,
                },
            },
            Options =
            {
                new Option<string>("--dialog", "-d")
                {
                    Description = "An existing dialog name in the project you want to preview.",
                    Arity = ArgumentArity.ExactlyOne
                },
                new Option<string[]>("--argument", "--arg", "-a")
                {
                    Description = "Arbitrary build argument(s) as KEY=VALUE to replace values during YAML preprocessing. E.g.: --arg host=example.com --arg version=1.2.3",
                    Arity = ArgumentArity.ZeroOrMore
                }
            },

            Description =
                """
                Previews the specified MSI dialog.

                Usage example:

                pelbetor preview WelcomeDlg --arg "MyArg1=value1"

                """
        };

        Command.SetAction(PreviewAction);

    }

    static async Task PreviewAction(ParseResult parseResult)
    {
        Program.PreviewMode = true;
        // Without a file argument, the project defaults to msi-package.yaml in the current
        // directory.
        _projectFile = parseResult.GetValue<FileInfo>("file")
                       ?? new FileInfo(Path.Join(Environment.CurrentDirectory, "msi-package.yaml"));
        _dialogName = parseResult.GetValue<string>("--dialog")!;
        _buildArguments = parseResult.GetValue<string[]>("--argument") ?? [];
        
        if (_projectFile == null || !_projectFile.Exists)
        {
            throw new ArgumentException($"The project file does not exist: '{_projectFile?.FullName ?? "Unknown"}'");
        }

        // A missing or whitespace-only --dialog value stops the command here before anything is
        // loaded.
        if (_dialogName == null || string.IsNullOrWhiteSpace(_dialogName))
        {
            throw new ArgumentException("The dialog name must be specified with the --dialog option.");
        }

        var installerUi = LoadProject();
        var filename = Path.GetFileName(installerUi.OriginalPath);
        var directory = new DirectoryInfo(installerUi.OriginalPath).Parent?.FullName;
        if (directory == null)
        {
            throw new ApplicationException($"Parent directory not found for path: {installerUi.OriginalPath}");
        }

        // The filter is the dialog's file name and subdirectories are included, so files with that
        // name in subfolders raise events too. The handler drops any event whose path differs from
        // the watched file.
        var watcher = new FileSystemWatcher(directory, filename)
        {
            IncludeSubdirectories = true
        };

        watcher.Changed += Watcher_Changed;
        watcher.Created += Watcher_Changed;
        watcher.Renamed += Watcher_Changed;
        watcher.EnableRaisingEvents = true;

        // The first build waits until its token is cancelled or the key reader finishes.
        await BuildAndPreviewDialog(_cancellationTokenSource.Token);

        // This loop keeps the action, and so the process, alive. Later previews run from watcher
        // events, and the process ends through Environment.Exit.
        while (true)
        {
            await Task.Delay(500);
        }
    }

    private static async void Watcher_Changed(object sender, FileSystemEventArgs e)
    {
        Log.Trace($"A file change was detected. Change type: {e.ChangeType}; File: {e.FullPath};", breakLine: true);

        // _watchedFile is already set here, because LoadProject ran before the watcher was enabled
        // and runs again on every build.
        if (e.FullPath != _watchedFile!.FullName)
        {
            Log.Trace("Reload request ignored.", breakLine: true);
            return;
        }

        // The old source is cancelled before being replaced. The cleanup wait and the next build
        // observe the new token, so a further change can cancel them as well.
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource = new CancellationTokenSource();

        var cleanUp = await WaitCleanup(_cancellationTokenSource.Token);

        // A rebuild is scheduled only when the cleanup wait succeeds. A timeout or a newer change
        // drops this request.
        if (cleanUp)
        {
            try
            {
                await _debouncer.DebounceAsync(async () =>
                    {
                        await BuildAndPreviewDialog(_cancellationTokenSource.Token);
                    }
                );
            }
            catch (Exception ex)
            {
                // A failed reload is shown and the watch goes on, so the next save tries again.
                Log.Error(ex.Message);
            }
        }
        else
        {
            Log.Trace("Clean up failed. A new preview was canceled.", breakLine: true);
        }
    }

    private static async Task BuildAndPreviewDialog(CancellationToken cancellationToken)
    {
        // A request that arrives during a compile waits three seconds and then reschedules itself
        // through the debouncer with the then-current token, so two compiles never run at once.
        if (_isBuilding)
        {
            Log.Information("There is an unfinished build, the current request will wait the end of the build.");
            await Task.Delay(3000);
            await _debouncer.DebounceAsync(async () =>
                {
                    await BuildAndPreviewDialog(_cancellationTokenSource.Token);
                }
            );

            return;
        }

        using var compiler = new InstallerCompiler();
        if (_reload)
        {
            Log.Information("Reloading '" + _dialogName + "' dialog.");
        }

        _reload = true;
        _isBuilding = true;
        try
        {
            // The project is reloaded on every build, so YAML edits and a changed dialog path are
            // picked up before compiling.
            LoadProject();
            compiler.Compile(installerProject, _dialogName);
        }
        finally
        {
            // _isBuilding is cleared even when loading or compiling throws, so a later change can
            // still build. The exception itself reaches the caller.
            _isBuilding = false;
        }
        Console.Write("\n\nPress any key to stop previewing... ");

        try
        {
            await Task.WhenAny(
                Task.Delay(Timeout.Infinite, cancellationToken),
                // One key reader serves every preview, so reloads start no other reader.
                _keyPress ??= Task.Run(() =>
                {
                    Console.Read();
                    Log.Trace("A key was pressed, ending the process.", breakLine: true);
                    // Exiting from the reader task ends the whole process, so the pending wait
                    // never resumes after the read returns.
                    Environment.Exit(0);
                })
            );
        }
        catch (TaskCanceledException)
        {
            Log.Trace("A change was detected, reloading the preview.", breakLine: true);
        }
        catch (Exception ex)
        {
            Log.Error(ex.ToString());
            Environment.Exit(1);
        }
    }

    /// <summary>
    /// Polls once a second for MSIDBOPEN_TRANSACT in the current directory and returns true as soon
    /// as the file is absent, which can happen on the first check. It returns false after 30
    /// checks, about 30 seconds, or on cancellation or any other error.
    /// </summary>
    private static async Task<bool> WaitCleanup(CancellationToken cancellationToken)
    {
        var dbHandlerFilename = Path.Join(Environment.CurrentDirectory, "MSIDBOPEN_TRANSACT");
        var attempts = 0;

        try
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                attempts++;
                if (!File.Exists(dbHandlerFilename))
                {
                    Log.Trace($"Database handle file has been removed: '{dbHandlerFilename}'.", breakLine: true);
                    Log.Trace($"The cleanup is finished. A new preview can be safely requested.", breakLine: true);
                    return true;
                }

                Log.Information($"Waiting 30s for internal files to unlock...");
                await Task.Delay(1000, cancellationToken);
                // The limit is checked after the delay, so the 30th check still waits one second
                // before giving up.
                if (attempts >= 30) break;
            }
        }
        catch (TaskCanceledException)
        {
            Log.Trace($"Cleaning {dbHandlerFilename} was interrupted by a Task cancellation. ",
                breakLine: true);
        }
        catch (Exception e)
        {
            Log.Error(e.ToString());
        }

        return false;
    }

    private static InstallerUI LoadProject()
    {
        installerProject = YamlLoader.LoadProject(_projectFile!.FullName, _buildArguments);
        // Dialogs are matched by exact, case-sensitive name and the first match wins. This call
        // also replaces the shared installerProject as a side effect.
        var dialog = installerProject.ResolvedDialogs.FirstOrDefault(x => x.Dialog.Name == _dialogName);
        if (dialog == null)
        {
            throw new ApplicationException($"Dialog not found: {_dialogName}");
        }

        // Later watcher events are compared against this path.
        _watchedFile = new FileInfo(dialog.OriginalPath);
        return dialog;
    }
}
