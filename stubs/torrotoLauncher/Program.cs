// A stand-in for the launcher program, which is not part of this project: it prints the
// argument it was started with, then prints each line that arrives on the launcher's pipe.
using System;
using System.IO;
using System.IO.Pipes;

namespace torrotoLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            using (var pipeServer = new NamedPipeServerStream(AppConfig.pipeGuid, PipeDirection.In))
            {
                Console.WriteLine("argument: " + string.Join(" ", args));
                while (true)
                {
                    pipeServer.WaitForConnection();
                    var sr = new StreamReader(pipeServer, leaveOpen: true);
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        Console.WriteLine("pipe: " + line);
                    }
                    pipeServer.Disconnect();
                }
            }
        }
    }
}
