using System.Text;
using PelbeTor.Cli.Utilities.Debouncer;
using static PelbeTor.Cli.Tests.Pelbetor;

namespace PelbeTor.Cli.Tests;

public class PreviewTests
{
    private const string Dialog = """
        dialog:
          name: HelloDlg
          title: Hello
          firstControl: Greeting
        controls:
          - type: Text
            name: Greeting
            x: 10
            y: 20
            width: 200
            height: 15
            text: First text
        """;

    [Fact]
    public async Task ShowsTheDialogAndShowsItAgainWhenItsYamlIsSaved()
    {
        var folder = NewFolder();
        SmallProject(folder, "dialogs:\n  - source: dialogs");
        var dialogFile = Write(folder, "dialogs/HelloDialog.yaml", Dialog);
        Write(folder, "dialogs/OtherDialog.yaml", Dialog.Replace("HelloDlg", "OtherDlg"));
        using var process = Start(folder, null, "preview", "--dialog", "HelloDlg");
        var output = new StringBuilder();
        var reading = Task.Run(async () =>
        {
            var buffer = new char[1024];
            int read;
            while ((read = await process.StandardOutput.ReadAsync(buffer)) > 0)
                lock (output) output.Append(buffer, 0, read);
        });
        string Printed() { lock (output) return output.ToString(); }

        try
        {
            await Until(() => Printed().Contains("Press any key"), Printed);
            await Task.Delay(500);
            // A save that loses the dialog is reported and the preview waits for the next save.
            File.WriteAllText(dialogFile, Dialog.Replace("HelloDlg", "RenamedDlg"));
            await Until(() => Printed().Contains("Dialog not found: HelloDlg"), Printed);
            await Task.Delay(1000);
            File.WriteAllText(dialogFile, Dialog.Replace("First text", "Second text") + """

                  - type: PushButton
                    name: Added
                    x: 10
                    y: 50
                    text: Added button
                """);
            await Until(() => Printed().Split("Press any key").Length == 3, Printed);
            process.StandardInput.WriteLine();
            await process.WaitForExitAsync().WaitAsync(TimeSpan.FromSeconds(30));
        }
        finally
        {
            if (!process.HasExited) process.Kill(entireProcessTree: true);
        }
        await reading;

        var runs = Printed().Split("Reloading 'HelloDlg' dialog.");
        Assert.Equal(0, process.ExitCode);
        Assert.Contains("Dialog HelloDlg (370x270): Hello", runs[0]);
        Assert.Contains("Greeting [Text] at 10,20 size 200x15: First text", runs[0]);
        Assert.DoesNotContain("OtherDlg", runs[0]);
        Assert.Contains("Greeting [Text] at 10,20 size 200x15: Second text", runs[^1]);
        Assert.Contains("Added [PushButton] at 10,50 size 56x17: Added button", runs[^1]);
    }

    [Fact]
    public async Task ACallMadeWhileTheActionRunsIsStillDebounced()
    {
        var debouncer = new Debouncer();
        var started = new TaskCompletionSource();
        var release = new TaskCompletionSource();
        var ran = new List<string>();

        var first = debouncer.DebounceAsync(async () => { started.SetResult(); await release.Task; ran.Add("first"); });
        await started.Task;
        var second = debouncer.DebounceAsync(() => { ran.Add("second"); return Task.CompletedTask; });
        release.SetResult();
        await first;
        var third = debouncer.DebounceAsync(() => { ran.Add("third"); return Task.CompletedTask; });
        await Task.WhenAll(second, third);

        Assert.Equal(["first", "third"], ran);
    }

    [Fact]
    public void RefusesAnUnknownDialogAndAMissingDialogOption()
    {
        var folder = NewFolder();
        SmallProject(folder, "dialogs:\n  - source: dialogs");
        Write(folder, "dialogs/HelloDialog.yaml", Dialog);

        var unknown = Run(folder, "preview", "--dialog", "NoSuchDlg");
        var missing = Run(folder, "preview");

        Assert.NotEqual(0, unknown.Code);
        Assert.Contains("Dialog not found: NoSuchDlg", unknown.Output);
        Assert.NotEqual(0, missing.Code);
        Assert.Contains("The dialog name must be specified with the --dialog option.", missing.Output);
    }

    private static async Task Until(Func<bool> condition, Func<string> printed)
    {
        for (var waited = 0; !condition(); waited += 100)
        {
            Assert.True(waited < 60000, "Timed out; printed:\n" + printed());
            await Task.Delay(100);
        }
    }
}
