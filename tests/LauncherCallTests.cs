/*
 * Runs LauncherCall.exe under mono against the torrotoLauncher build, with a private mono registry
 * for each test, and gathers both processes' output in one queue. Each test checks one route:
 * starting the launcher from the registered path, handing the link over the pipe to a launcher
 * that is already running, or failing with an error. Dispose kills any launcher processes that
 * appeared during the test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    // LauncherCall run under mono as a browser runs it; the launcher is stubs/torrotoLauncher.
    // The tests share a process name and a pipe, so they stay in this one class and run in turn.
    public class LauncherCallTests : IDisposable
    {
        /// <summary>
        /// LauncherCall is expected to percent-decode the link and drop its trailing slash, which
        /// gives Unescaped: %22 becomes a quote and %5C a backslash.
        /// </summary>
        const string Link = "veltadormetaverse://enter?name=a%22b%5Cc/";
        const string Unescaped = "veltadormetaverse://enter?name=a\"b\\c";
        /// <summary>
        /// The tests run from bin/&lt;configuration&gt;/&lt;framework&gt;, so the parent folder's
        /// name, such as Debug, selects the matching builds of the other projects.
        /// </summary>
        static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
        static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        static readonly string LauncherCallExe = Path.Combine(Root, "LauncherCall/bin", Configuration, "net48/LauncherCall.exe");
        static readonly string StandIn = Path.Combine(Root, "stubs/torrotoLauncher/bin", Configuration, "net10.0/torrotoLauncher");

        readonly string registry = Directory.CreateTempSubdirectory().FullName;
        /// <summary>
        /// xUnit creates a new instance for each test, so this set holds the launcher processes
        /// that were already running when that test started.
        /// </summary>
        readonly HashSet<int> before = StandIns();
        readonly ConcurrentQueue<string> output = new ConcurrentQueue<string>();

        static HashSet<int> StandIns() => Process.GetProcessesByName(AppConfig.launcherFileNameWOE).Select(p => p.Id).ToHashSet();

        Process Start(string fileName, params string[] args)
        {
            var info = new ProcessStartInfo(fileName) { RedirectStandardOutput = true };
            foreach (string arg in args)
                info.ArgumentList.Add(arg);
            // Points mono's registry at the temporary directory, so the real registry is never
            // read or written.
            info.Environment["MONO_REGISTRY_PATH"] = registry;
            var process = new Process { StartInfo = info };
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            return process;
        }

        Process RunLauncherCall(string link)
        {
            Process process = Start("mono", LauncherCallExe, link);
            Assert.True(process.WaitForExit(30000));
            return process;
        }

        bool Printed(string line)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, because output arrives
            // asynchronously.
            for (int i = 0; i < 100 && !output.Contains(line); i++)
                Thread.Sleep(100);
            return output.Contains(line);
        }

        void Register()
        {
            string key = Path.Combine(registry, "LocalMachine/software/classes/torrotolauncher");
            Directory.CreateDirectory(key);
            // Mono keeps each registry key as a directory holding values.xml; this file sets the
            // Launcher value to the StandIn path.
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values><value name=\"Launcher\" type=\"string\">" + StandIn + "</value></values>");
        }

        public void Dispose()
        {
            foreach (int id in StandIns().Except(before))
            {
                Process process = Process.GetProcessById(id);
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(registry, true);
        }

        [Fact]
        public void StartsTheLauncherWithTheLinkWhenNoneRuns()
        {
            Register();
            RunLauncherCall(Link);
            Assert.True(Printed("argument: " + Unescaped), string.Join("\n", output));
        }

        [Fact]
        public void HandsTheLinkToTheRunningLauncher()
        {
            Start(StandIn, "running");
            Assert.True(Printed("argument: running"));
            RunLauncherCall(Link);
            Assert.True(Printed("pipe: " + Unescaped), string.Join("\n", output));
        }

        [Fact]
        public void BadCallPrintsTheErrorAndStartsNothing()
        {
            Process noKey = RunLauncherCall(Link);
            Register();
            Process emptyLink = RunLauncherCall("");
            Assert.Empty(StandIns().Except(before));
            // The parameterless WaitForExit also waits until redirected output has been fully
            // read, so the count below sees every line.
            noKey.WaitForExit();
            emptyLink.WaitForExit();
            // Each failed call, the missing key and the empty link, is expected to print exactly
            // one non-empty line.
            Assert.Equal(2, output.Count(line => line.Length > 0));
        }
    }
}
