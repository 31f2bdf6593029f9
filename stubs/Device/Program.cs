// Stand-in for the record device behind the serial port. socat puts it on the far end of a pty:
// it reads the program's newline-ended JSON commands on stdin, writes one JSON frame a line on
// stdout and echoes each command to stderr. Its record memory is loaded from the JSON file named
// on the command line (records.json beside it is a sample).
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Device
{
    static class Program
    {
        static void Main(string[] args)
        {
            JObject memory = JObject.Parse(File.ReadAllText(args[0]));
            JArray records = (JArray)memory["Records"];
            TextReader input = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
            Stream output = Console.OpenStandardOutput();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                Console.Error.WriteLine(line);
                JObject command;
                try
                {
                    command = JObject.Parse(line);
                }
                catch (JsonException)
                {
                    continue;
                }
                switch ((int?)command["PkgID"])
                {
                    case 0: // time and version: answer with the device info
                        Send(output, new JObject
                        {
                            ["PkgID"] = 1,
                            ["DevName"] = memory["DevName"],
                            ["DevVer"] = memory["DevVer"],
                            ["TotalRec"] = memory["TotalRec"],
                            ["Used"] = records.Count,
                            ["BaudRate"] = memory["BaudRate"],
                        });
                        break;
                    case 2: // all records: columns, each record, end of transfer
                        Send(output, new JObject { ["PkgID"] = 7, ["Displays"] = memory["Displays"] });
                        foreach (JObject record in records)
                        {
                            JObject frame = new JObject { ["PkgID"] = 3 };
                            frame.Merge(record);
                            Send(output, frame);
                        }
                        Send(output, new JObject { ["PkgID"] = 4 });
                        break;
                    case 5: // clear the memory
                        records.Clear();
                        Send(output, new JObject { ["PkgID"] = 6 });
                        break;
                }
            }
        }

        static void Send(Stream output, JObject frame)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(frame.ToString(Formatting.None) + "\n");
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
