// Stand-in for the NeverSleep agent, the Windows service whose settings ObnoNix shows. It holds
// the settings in memory and applies nothing to the machine: it listens on the loopback port given
// as its first argument, starts from the Name=Value arguments after it, answers "GET" with a
// Name=Value line for each value and "SET Name=Value" with "OK", and prints each SET it takes.
namespace NeverSleepAgent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;

    public static class Program
    {
        public static void Main(string[] args)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string name in new[] { "NeverSleepIsEnabled", "AudioIsMuted", "DoNotDisturbIsEnabled", "LyncIsInstalled", "LyncDisplayOn", "EnterS3DND", "DCSleepEnabled", "DCIsSupported" })
            {
                values[name] = bool.FalseString;
            }

            values["DNDStartTime"] = "22";
            values["DNDEndTime"] = "6";
            for (int i = 1; i < args.Length; i++)
            {
                Store(values, args[i]);
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("NeverSleep agent stand-in listening on port " + args[0]);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    string request = reader.ReadLine() ?? string.Empty;
                    if (request == "GET")
                    {
                        foreach (KeyValuePair<string, string> value in values)
                        {
                            writer.WriteLine(value.Key + "=" + value.Value);
                        }
                    }
                    else if (request.StartsWith("SET ") && request.Contains("="))
                    {
                        Store(values, request.Substring(4));
                        writer.WriteLine("OK");
                        Console.WriteLine(request);
                    }
                }
            }
        }

        private static void Store(Dictionary<string, string> values, string setting)
        {
            int separator = setting.IndexOf('=');
            values[setting.Substring(0, separator)] = setting.Substring(separator + 1);
        }
    }
}
