// Stand-in for the phone's call log: the calls are read from the text file that the environment
// variable CALL_LOG names, one call a line, tab-separated: StartTime, EndTime, IsConnected,
// IsEnded, IsOutgoing, IsRoaming (0 or 1), CallerID (a number), CallerName, CallerNumber.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WindowsMobile6.Phone
{
    public enum CallerIdType { }

    public class CallLogEntry
    {
        public DateTime StartTime { get; internal set; }
        public DateTime EndTime { get; internal set; }
        public bool IsConnected { get; internal set; }
        public bool IsEnded { get; internal set; }
        public bool IsOutgoing { get; internal set; }
        public bool IsRoaming { get; internal set; }
        public CallerIdType CallerID { get; internal set; }
        public string CallerName { get; internal set; }
        public string CallerNumber { get; internal set; }
    }

    public static class CallLog
    {
        public static IEnumerable<CallLogEntry> Entries
        {
            get
            {
                foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("CALL_LOG")))
                {
                    string[] field = line.Split('\t');
                    yield return new CallLogEntry
                    {
                        StartTime = DateTime.Parse(field[0], CultureInfo.InvariantCulture),
                        EndTime = DateTime.Parse(field[1], CultureInfo.InvariantCulture),
                        IsConnected = field[2] == "1",
                        IsEnded = field[3] == "1",
                        IsOutgoing = field[4] == "1",
                        IsRoaming = field[5] == "1",
                        CallerID = (CallerIdType)int.Parse(field[6]),
                        // An empty name or number is none.
                        CallerName = field[7] == "" ? null : field[7],
                        CallerNumber = field[8] == "" ? null : field[8]
                    };
                }
            }
        }
    }
}
