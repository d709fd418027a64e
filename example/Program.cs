// The start: plays the Unity engine's part and no more. It builds the scene, calls Start and
// Update as the engine does, and clicks each button once.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using MHLab.Patch.Core.Client.Progresses;
using MHLab.Patch.Launcher.Scripts;
using MHLab.Patch.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the launcher's window and its dispatcher outside the engine, one click per command-line
/// argument.
/// </summary>
public static class Program
{
    /// <summary>
    /// Instance plus NonPublic reaches the private field and the private message methods, such as
    /// Start and Update, which public lookups would miss.
    /// </summary>
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    public static void Main(string[] args)
    {
        LauncherWindow window = new GameObject("LauncherWindow").AddComponent<LauncherWindow>();
        List<Button> buttons = new List<Button>();
        foreach (string arg in args)
        {
            buttons.Add(new GameObject(arg).AddComponent<Button>());
        }
        // The list is put into the window's private field before Start is sent, as the engine
        // would fill it from the scene first.
        typeof(LauncherWindow).GetField("btns", Private).SetValue(window, buttons);
        SendMessage(window, "Start");
        foreach (Button button in buttons)
        {
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                // A failing click is printed and the loop goes on, so every later button still
                // gets its click.
                Console.WriteLine(button.gameObject.name + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        Dispatcher dispatcher = new GameObject("Dispatcher").AddComponent<Dispatcher>();
        ProgressReporter reporter = new ProgressReporter();
        reporter.ProgressChanged.AddListener(progress =>
        {
            // Read on the worker thread, before the action is handed to the dispatcher, so the
            // printed line can show both thread ids.
            int worker = Environment.CurrentManagedThreadId;
            dispatcher.Invoke(() => Console.WriteLine("Progress reported on thread " + worker
                + " handled by the dispatcher on main thread " + Environment.CurrentManagedThreadId));
        });
        Thread patcher = new Thread(() => reporter.Report(new UpdateProgress()));
        patcher.Start();
        // Join makes sure the report has finished on the worker before Update is sent on the main
        // thread.
        patcher.Join();
        SendMessage(dispatcher, "Update");
    }

    /// <summary>
    /// Calls a private instance method by name with no arguments; if no such method exists,
    /// GetMethod returns null and Invoke throws a NullReferenceException.
    /// </summary>
    private static void SendMessage(MonoBehaviour behaviour, string method)
    {
        behaviour.GetType().GetMethod(method, Private).Invoke(behaviour, null);
    }
}
