/*
 * Builds a configuration, takes copies of its endpoints and URLs with CopyTo, then merges a
 * partial IP_Port through SetIpPort and sets one URL directly. Printing the copy, the merged
 * endpoints and two Equals comparisons shows which parts changed.
 */
using System;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            ConfigList config = new ConfigList
            {
                version = "1.0.0",
                iP_Port = new IP_Port { _LS_ip = "127.0.0.1", _LS_port = 7000, _WS_ip = "127.0.0.1", _WS_port = 7100 },
                resourceUrl = new ResourceUrl { signUpUrl = AppConfig.webSite + "/signup" }
            };
            // The copies are needed because the merge and the URL assignment change config's own
            // objects in place.
            IP_Port before = config.iP_Port.CopyTo();
            ResourceUrl urlsBefore = config.resourceUrl.CopyTo();

            // Only the world server moves; the empty address and port 0 keep the login server.
            config.iP_Port.SetIpPort(new IP_Port { _LS_ip = "", _WS_ip = "127.0.0.2", _WS_port = 7200 });
            config.resourceUrl.findIDPWUrl = AppConfig.webSite + "/find";

            Console.WriteLine("before: " + before);
            Console.WriteLine("merged: " + config.iP_Port);
            Console.WriteLine("endpoints changed: " + !before.Equals(config.iP_Port));
            Console.WriteLine("urls changed: " + !urlsBefore.Equals(config.resourceUrl));
        }
    }
}
