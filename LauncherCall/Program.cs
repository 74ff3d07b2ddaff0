/*
 * Takes the first command-line argument, URL-unescapes it and drops one trailing slash before
 * passing it to the launcher. If no process named torrotoLauncher is running, it reads the
 * launcher's path from the machine registry and starts it with the message as a quoted argument.
 * Otherwise it writes the message to a local named pipe. Any exception, including a missing
 * argument, is only printed to the console.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using Microsoft.Win32;

namespace LauncherCall
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string msg = args[0];

                msg = Uri.UnescapeDataString(msg);

                // An empty message throws here and ends in the catch; only one slash is removed,
                // so "a//" becomes "a/".
                if (msg[msg.Length - 1] == '/')
                {
                    msg = msg.Substring(0, msg.Length - 1);
                }

                var launcherProcesses = Process.GetProcessesByName("torrotoLauncher");

                if (launcherProcesses.Length == 0)
                {
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\torrotoLauncher", false);
                    string launcherPath = registryKey.GetValue("Launcher").ToString();
                    registryKey.Close();

                    ProcessStartInfo procInfo = new ProcessStartInfo
                    {
                        FileName = launcherPath,
                        Arguments = QuoteArgument(msg)
                    };

                    Process.Start(procInfo);
                }
                else
                {
                    SendPipe(msg);
                }

            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Quotes text so the Windows command-line parser returns it unchanged; backslashes are
        /// held back until the next character decides how many to emit.
        /// </summary>
        private static string QuoteArgument(string arg)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Backslashes before a quote are doubled and one more escapes the quote, so
                    // a\" becomes a\\\".
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote stays unescaped, so c:\
            // becomes "c:\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        private static void SendPipe(string msg)
        {
            using (var pipeClient = new NamedPipeClientStream(".", "24027E0F-884C-4FB6-9E71-AE35278B0932", PipeDirection.Out))
            {
                if (!pipeClient.IsConnected)
                {
                    // Waits up to 100 ms; a timeout throws and is caught in Main.
                    pipeClient.Connect(100);
                }
                using (var sw = new StreamWriter(pipeClient))
                {
                    sw.WriteLine(msg);
                    sw.Flush();
                }
            }
        }
    }
}
