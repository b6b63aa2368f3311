using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Tests.Helpers
{
    /// <summary>
    /// One phone: stubs/AndroidHost (MainActivity, its container and Screen, on its own main loop)
    /// run as its own process, since Xamarin.Forms keeps its state in statics. A test types the
    /// commands a user types and reads the screens the host prints.
    /// </summary>
    public sealed class Device : IDisposable
    {
        const string Separator = "------------------------------------------------------------\n";
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        readonly StringBuilder errors = new StringBuilder();
        readonly Backend backend;
        int mark;

        public string DataFolder { get; }

        /// <summary>
        /// Starts the host in the backend's folder (so the app reads the appsettings.json the
        /// server wrote) with a data folder of its own, or the one given (a restart).
        /// </summary>
        public Device(Backend backend, string dataFolder = null, params string[] arguments)
            : this(backend.Folder, dataFolder, arguments)
        {
            this.backend = backend;
        }

        public Device(string workingFolder, string dataFolder, params string[] arguments)
        {
            DataFolder = dataFolder ?? Backend.NewFolder("device");
            var start = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = workingFolder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            foreach (var argument in new[] { HostPath, "--data", DataFolder }.Concat(arguments))
                start.ArgumentList.Add(argument);
            process = Process.Start(start);
            Read(process.StandardOutput, output);
            Read(process.StandardError, errors);
        }

        /// <summary>stubs/AndroidHost's program, built beside this test project in the same configuration.</summary>
        static string HostPath
        {
            get
            {
                var testFolder = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
                var configuration = testFolder.Parent.Name;
                var root = testFolder.Parent.Parent.Parent.Parent.Parent.FullName;
                return Path.Combine(root, "stubs", "AndroidHost", "bin", configuration, testFolder.Name, "AndroidHost.dll");
            }
        }

        void Read(StreamReader reader, StringBuilder into)
        {
            new Thread(() =>
            {
                var buffer = new char[4096];
                int count;
                while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (output)
                    {
                        into.Append(buffer, 0, count);
                        Monitor.PulseAll(output);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>What the host wrote on its error output (unhandled exceptions, say).</summary>
        public string Errors
        {
            get { lock (output) return errors.ToString(); }
        }

        /// <summary>The screen the host printed last.</summary>
        public string Screen
        {
            get { lock (output) return Screens(0).LastOrDefault() ?? ""; }
        }

        /// <summary>The whole screens printed from the given place in the output on.</summary>
        List<string> Screens(int from)
        {
            var text = output.ToString();
            var screens = new List<string>();
            for (var start = text.IndexOf(Separator, from, StringComparison.Ordinal); start >= 0; start = text.IndexOf(Separator, start + 1, StringComparison.Ordinal))
            {
                var end = text.IndexOf("\n> ", start, StringComparison.Ordinal);
                if (end < 0)
                    break;
                screens.Add(text.Substring(start + Separator.Length, end + 1 - start - Separator.Length));
            }
            return screens;
        }

        /// <summary>Types a line as the user does; later waits look only at what is printed after it.</summary>
        public void Send(string command)
        {
            lock (output)
                mark = output.Length;
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
        }

        /// <summary>Waits until the host prints, after the last command, a screen that shows the text, and returns it.</summary>
        public string WaitFor(string text) => Wait(() => Screens(mark).LastOrDefault(screen => screen.Contains(text)), $"a screen with \"{text}\"");

        /// <summary>
        /// Waits until the host has taken every command and is idle, with nothing loading, and
        /// returns the screen then: "show" prints the screen once the host is idle, and that is the
        /// only print that repeats the one before it.
        /// </summary>
        public string Settle()
        {
            while (true)
            {
                // Twice: the first may print a change made as it was taken, which the second repeats.
                Send("show");
                Send("show");
                var screen = Wait(() =>
                {
                    var all = Screens(0);
                    for (var index = Math.Max(1, all.Count - Screens(mark).Count); index < all.Count; index++)
                    {
                        if (all[index] == all[index - 1])
                            return all[index];
                    }
                    return null;
                }, "the host to settle");
                if (!screen.Contains("(loading:"))
                    return screen;
                // what loads shows when it is done
                var printed = Screens(mark).Count;
                Wait(() => Screens(mark).Count > printed ? "" : null, "the loading to end");
            }
        }

        /// <summary>Taps the first numbered item of the screen whose text holds the given text.</summary>
        public void Tap(string text) => Send($"tap {Number(text, null)}");

        /// <summary>Types into the first entry (or picker, date, search) whose shown text holds the given text.</summary>
        public void Type(string field, string text) => Send($"type {Number(field, "entry|picker|date|search")} {text}");

        /// <summary>The number of the item showing the text on the latest screen, waiting until one does.</summary>
        int Number(string text, string kinds)
        {
            var item = new Regex(@"^\s*(\d+) +\[(" + (kinds ?? "[^\\]]+") + @")\] (.*)$", RegexOptions.Multiline);
            var tab = new Regex(@"(\d+)\.[\[ ]" + Regex.Escape(text));
            return int.Parse(Wait(() =>
            {
                var screen = Screens(0).LastOrDefault() ?? "";
                var all = new Regex(@"^\s*(\d+) +\[([^\]]+)\] (.*)$", RegexOptions.Multiline).Matches(screen).ToList();
                var lines = item.Matches(screen);
                var line = lines.FirstOrDefault(match => match.Groups[3].Value == text) ?? lines.FirstOrDefault(match => match.Groups[3].Value.Contains(text))
                    // else the first field after the item (a label, say) that shows the text
                    ?? all.SkipWhile(match => !match.Groups[3].Value.Contains(text)).FirstOrDefault(match => item.IsMatch(match.Value));
                if (line != null)
                    return line.Groups[1].Value;
                var tabLine = screen.Split('\n').FirstOrDefault(l => l.StartsWith("tabs:"));
                return kinds == null && tabLine != null && tab.IsMatch(tabLine) ? tab.Match(tabLine).Groups[1].Value : null;
            }, $"an item \"{text}\""));
        }

        /// <summary>Registers a new account as a user does, up to the Dashboard; returns its e-mail address.</summary>
        public string Register(string password = "Passw0rd!")
        {
            var email = $"user-{Guid.NewGuid():N}@example.com";
            Tap("Create Account");
            Tap("Accept Terms and Conditions");
            Type("Enter Email", email);
            Type("Enter Password", password);
            Type("Retype Password", password);
            Tap("Create an Account");
            WaitFor("Activation Code Sent");
            Type("Activation Code", backend.CodeFor("register", email));
            Tap("Submit Code");
            EnterPin("Create a 4 digit PIN");
            EnterPin("Confirm PIN");
            WaitFor("Enable License Expiration Reminders");
            Tap("No");
            WaitFor("tabs:");
            return email;
        }

        /// <summary>Links a sample licence by typing it on the Add License page, up to Home.</summary>
        public void LinkLicense(TestLicenseBase license)
        {
            Type("(First Name)", license.FirstName);
            Type("(Last Name)", license.LastName);
            Type("(123456789)", license.DriversLicenseNumber);
            Type("(1234)", license.AuditNumber);
            Tap("Add License");
            WaitFor("Purchase License");
        }

        /// <summary>Taps the PIN on the PIN pad once it asks with the given text and its circles are empty.</summary>
        public void EnterPin(string asking, string pin = "1234")
        {
            Wait(() => Screens(mark).LastOrDefault(screen => screen.Contains(asking) && screen.Contains("[images] pinEmpty pinEmpty pinEmpty pinEmpty\n")), $"the PIN pad asking \"{asking}\"");
            foreach (var digit in pin)
                Tap(digit.ToString());
        }

        string Wait(Func<string> found, string what)
        {
            var until = DateTime.UtcNow + Timeout;
            lock (output)
            {
                while (true)
                {
                    var result = found();
                    if (result != null)
                        return result;
                    var left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || process.HasExited)
                        throw new TimeoutException($"Waited for {what}; the screen is:\n{Screens(0).LastOrDefault()}\nafter the last command:\n{output.ToString().Substring(mark)}\nerrors:\n{errors}");
                    Monitor.Wait(output, left < TimeSpan.FromMilliseconds(500) ? left : TimeSpan.FromMilliseconds(500));
                }
            }
        }

        public void Dispose()
        {
            try
            {
                process.StandardInput.WriteLine("quit");
                process.StandardInput.Flush();
                if (!process.WaitForExit(5000))
                    process.Kill(true);
            }
            catch (Exception)
            {
                // the host has ended already
            }
            process.Dispose();
        }
    }
}
