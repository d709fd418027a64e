/*
 * Uses xUnit to test the launcher's scripts. Most tests build objects as the engine would, send
 * Start or Update by reflection, and check console output, the order and thread in which queued
 * work runs, the first matching launch argument, JSON round trips and the texts in each language.
 * The class also has its own Main, so the test assembly can be started as a process to test
 * command-line parsing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using MHLab.Patch.Core.Client.Progresses;
using MHLab.Patch.Core.Versioning;
using MHLab.Patch.Launcher.Scripts;
using MHLab.Patch.Utilities;
using MHLab.Patch.Utilities.Serializing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LauncherTests
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    // Started by the launch-argument test with a command line of its own.
    private static void Main(string[] args)
    {
        // Writes True or False with no newline, so LaunchedWith can compare the whole output with
        // a single word.
        Console.Write(ArgumentChecker.IsLaunchedWithCorrectParameter("-mode", "play"));
    }

    private static void SendMessage(MonoBehaviour behaviour, string method)
    {
        behaviour.GetType().GetMethod(method, Private).Invoke(behaviour, null);
    }

    [Fact]
    public void ClickOpensTheLinkOfTheButtonName()
    {
        LauncherWindow window = new GameObject("LauncherWindow").AddComponent<LauncherWindow>();
        List<Button> buttons = new List<Button>();
        foreach (string name in new[] { "Discord", "website", "Nope" })
        {
            buttons.Add(new GameObject(name).AddComponent<Button>());
        }
        typeof(LauncherWindow).GetField("btns", Private).SetValue(window, buttons);
        SendMessage(window, "Start");

        // Console output is redirected during the clicks and restored in finally, so a failed
        // assertion doesn't leave later tests writing into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            buttons[0].onClick.Invoke();
            buttons[1].onClick.Invoke();
            // "Nope" has no link, so its click is expected to throw and print nothing.
            Assert.Throws<KeyNotFoundException>(() => buttons[2].onClick.Invoke());
        }
        finally
        {
            Console.SetOut(console);
        }
        // Carriage returns are removed so the check also passes where WriteLine ends lines with
        // CRLF.
        Assert.Equal("https://discord.gg/exampleinvite\nhttps://game.example/\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void DispatcherRunsQueuedActionsInOrderOnTheUpdatingThread()
    {
        Dispatcher dispatcher = new GameObject("Dispatcher").AddComponent<Dispatcher>();
        List<string> ran = new List<string>();
        // Two actions are queued from another thread, and the first one queues a third while it
        // runs.
        Thread other = new Thread(() =>
        {
            dispatcher.Invoke(() =>
            {
                ran.Add("first on " + Environment.CurrentManagedThreadId);
                dispatcher.Invoke(() => ran.Add("queued by first"));
            });
            dispatcher.Invoke(() => ran.Add("second"));
        });
        other.Start();
        other.Join();
        // Nothing may run before Update, even after the queuing thread has ended.
        Assert.Empty(ran);

        SendMessage(dispatcher, "Update");
        // The first action must record the id of the thread that sent Update, and the action it
        // queued must come after "second", behind work that was already waiting.
        Assert.Equal(new[] { "first on " + Environment.CurrentManagedThreadId, "second", "queued by first" }, ran);

        dispatcher.Invoke(() => { throw new InvalidOperationException(); });
        dispatcher.Invoke(() => ran.Add("after the throw"));
        // The reflection call wraps the action's exception in TargetInvocationException, so the
        // original type is read from InnerException.
        Exception thrown = Assert.Throws<TargetInvocationException>(() => SendMessage(dispatcher, "Update"));
        Assert.IsType<InvalidOperationException>(thrown.InnerException);
        // The throw stops this Update before the later action runs. That action must still be
        // queued and run on the next Update.
        Assert.DoesNotContain("after the throw", ran);
        SendMessage(dispatcher, "Update");
        Assert.Equal("after the throw", ran[ran.Count - 1]);
    }

    private static string LaunchedWith(string arguments)
    {
        // Starts this test assembly as a program through dotnet, which enters the Main above with
        // the given arguments.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(LauncherTests).Assembly.Location + "\" " + arguments);
        start.RedirectStandardOutput = true;
        using (Process process = Process.Start(start))
        {
            // Standard output is read to the end before WaitForExit, so the child process is never
            // left waiting on a full pipe.
            string answer = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return answer;
        }
    }

    [Fact]
    public void ArgumentCheckerReadsTheFirstMatchingArgument()
    {
        // Only "-mode=play" gives True. With "-mode=edit" first the answer is False, so only the
        // first "-mode" argument counts, and a different key gives False.
        Assert.Equal("True", LaunchedWith("-mode=play"));
        Assert.Equal("False", LaunchedWith("-mode=edit -mode=play"));
        Assert.Equal("False", LaunchedWith("-other=play"));
    }

    [Fact]
    public void ReportHandsTheProgressToListenersAndIgnoresTheirFaults()
    {
        ProgressReporter reporter = new ProgressReporter();
        UpdateProgress received = null;
        reporter.ProgressChanged.AddListener(progress => received = progress);
        // The second listener throws. Report must not pass that exception on, and the first
        // listener must still receive the reported object.
        reporter.ProgressChanged.AddListener(progress => { throw new InvalidOperationException(); });
        UpdateProgress reported = new UpdateProgress();

        reporter.Report(reported);

        Assert.Same(reported, received);
    }

    public class Release
    {
        /// <summary>
        /// The field's type is the interface, so the serializer must still write Version as a plain
        /// string and turn that string back into an IVersion.
        /// </summary>
        public IVersion version;
    }

    [Fact]
    public void VersionsRoundTripAsStrings()
    {
        NewtonsoftSerializer serializer = new NewtonsoftSerializer();
        Release release = new Release { version = new MHLab.Patch.Core.Versioning.Version("1.2.3") };

        string json = serializer.Serialize(release);

        // Expects two-space indentation, with the version written as a string rather than as an
        // object.
        Assert.Equal("{\n  \"version\": \"1.2.3\"\n}", json.Replace("\r", ""));
        Assert.Equal("1.2.3", serializer.Deserialize<Release>(json).version.ToString());
    }

    [Fact]
    public void LiveDataReadsFromJson()
    {
        // The changelog maps each version string to its list of lines.
        string json = "{ \"version\": \"1.1.0\", \"changelog\": { \"1.1.0\": [\"New map\", \"Faster patching\"], \"1.0.0\": [\"First release\"] } }";

        LiveDataJson data = new NewtonsoftSerializer().Deserialize<LiveDataJson>(json);

        Assert.Equal("1.1.0", data.version);
        Assert.Equal(2, data.changelog.Count);
        Assert.Equal(new[] { "New map", "Faster patching" }, data.changelog["1.1.0"]);
        Assert.Equal(new[] { "First release" }, data.changelog["1.0.0"]);
    }

    private static string[] Texts(ICustomMessages messages)
    {
        // Seven texts in a fixed order: the six properties, then one looked up by key.
        return new[] { messages.StatSpeed, messages.StatProgress, messages.StatTime, messages.Play, messages.Error, messages.Running, messages.GetValue("FetchingLiveData") };
    }

    [Fact]
    public void MessagesInEachLanguage()
    {
        Assert.Equal(new[] { "Download Speed", "Download Progress", "Elapsed Time", "Play", "Error", "Running", "Fetching Live Data..." }, Texts(new CustomEnglish()));
        Assert.Equal(new[] { "Velocidade de Download", "Progresso do Download", "Tempo Decorrido", "Jogar", "Erro", "Executando", "Buscando dados do servidor..." }, Texts(new CustomPortuguese()));
        // A key with no entry throws instead of returning null or the key itself.
        Assert.Throws<KeyNotFoundException>(() => new CustomPortuguese().GetValue("Missing"));
    }
}
