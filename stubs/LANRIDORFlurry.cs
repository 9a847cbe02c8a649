// Stand-in for the analytics SDK: keeps each event, in order; nothing is uploaded.
using System.Collections.Generic;

public class LANRIDORFlurry
{
    public static LANRIDORFlurry Instance { get; } = new LANRIDORFlurry();

    public readonly List<string> events = new List<string>();

    public void pSetEventStr(string s) { events.Add(s); }
    public void pSetEventKeyVal(string key, string val) { events.Add(key + ": " + val); }
    public void pSetEventNameKeyVal(string s, string key, string val) { events.Add(s + ": " + key + "=" + val); }
}
