/*
 * Hosts every window the tests use on one background STA thread with a message loop. It gives
 * tests helpers to run code there, wait for a state and answer dialogs. Run posts work to that
 * thread and blocks the test thread until the work ends or 60 seconds pass; WithTool builds on
 * Run. Until polls by awaiting, so the loop keeps pumping between checks. OnForm and Press act
 * from a UI timer, which still ticks inside the modal loop of a dialog that blocks the clicking
 * code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host menu, as the tool calls it.</summary>
public class Menu
{
    public readonly List<string> Results = new();

    public void setResult(Account account, string text) => Results.Add($"{account.Name}: {text}");
}

/// <summary>Runs the tests' window work on one STA thread with a message loop.</summary>
public static class Ui
{
    /// <summary>
    /// Created once, when Ui is first used; every test posts to this same thread.
    /// </summary>
    static readonly SynchronizationContext context = StartUiThread();

    public static string Folder => Path.GetDirectoryName(typeof(Ui).Assembly.Location);
    public static string Site => Path.GetFullPath(Path.Combine(Folder, "../../../../stubs/lorvalio"));
    public static string SessionFile => Path.Combine(Folder, "LorvaLioCategoryLookup.session.json");
    public static UiText Text => BaseConfig<UiText>.Current;

    static SynchronizationContext StartUiThread()
    {
        SynchronizationContext ui = null;
        var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            // The context must exist before ready is set, because the starting thread returns it
            // as soon as the wait ends.
            ui = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(ui);
            ready.Set();
            // Application.Run with no form keeps the loop alive for the whole process; the
            // background flag lets the test run exit anyway.
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        return ui;
    }

    public static void Run(Func<Task> body)
    {
        var done = new TaskCompletionSource<bool>();
        context.Post(async _ =>
        {
            try
            {
                await body();
                done.SetResult(true);
            }
            catch (Exception ex)
            {
                done.SetException(ex);
            }
        }, null);
        // The 60 seconds bound the whole body, including its own Until waits.
        if (!done.Task.Wait(TimeSpan.FromSeconds(60)))
            throw new TimeoutException("the window work did not end");
        done.Task.GetAwaiter().GetResult();
    }

    /// <summary>Opens the tool as the host does, on a page of the stand-in site, once it is ready to start.</summary>
    public static void WithTool(string page, Func<CategoryLookup, Task> body, Menu menu = null) => Run(async () =>
    {
        // Text is shared config, so the start page must be set before the tool is built.
        Text.LorvaLioIdxMain = new Uri(Path.Combine(Site, page)).AbsoluteUri;
        var tool = new CategoryLookup { FrmMenu = menu ?? new Menu(), Account = new Account { Name = "shop" } };
        tool.Show();
        try
        {
            await Until(() => tool.Log.Datas.Any(l => l.Message == Text.ReadyToStart));
            await body(tool);
        }
        finally
        {
            // Closed even when the body fails, so the next test starts with no tool window open.
            tool.Close();
        }
    });

    public static async Task Until(Func<bool> condition, int timeoutMs = 10000)
    {
        // Checks every 50 ms, and 10 seconds is the default limit.
        for (var watch = Stopwatch.StartNew(); !condition(); await Task.Delay(50))
            if (watch.ElapsedMilliseconds > timeoutMs)
                throw new TimeoutException("the window never reached the expected state");
    }

    /// <summary>Runs act on the next shown form that match accepts, from inside its modal loop.</summary>
    public static void OnForm(Func<Form, bool> match, Action<Form> act)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Only visible forms count, so a form still being built is picked up on a later tick.
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (form == null)
                return;
            // The timer is disposed before act runs, so act fires once even if it opens another
            // modal loop.
            timer.Dispose();
            act(form);
        };
        timer.Start();
    }

    /// <summary>Presses the button of the next dialog that shows it.</summary>
    public static void Press(string button) =>
        OnForm(f => ButtonOf(f, button) != null, f => ButtonOf(f, button).PerformClick());

    /// <summary>
    /// Only buttons placed directly on the form are searched.
    /// </summary>
    static Button ButtonOf(Form form, string text) => form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);

    /// <summary>
    /// Dialog text is the text of the labels directly on the form, joined by spaces.
    /// </summary>
    public static string Shown(Form form) => string.Join(" ", form.Controls.OfType<Label>().Select(l => l.Text));
}
