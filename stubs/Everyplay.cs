// Stand-in for Everyplay, the screen-recording plug-in: it records nothing, keeps whether it records and
// the metadata, and prints a line when it starts and when it stops.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Everyplay
{
    static bool recording;
    static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

    public static bool IsRecordingSupported() => true;

    public static bool IsRecording() => recording;

    public static void StartRecording()
    {
        recording = true;
        Console.WriteLine("Everyplay: recording started");
    }

    public static void StopRecording()
    {
        recording = false;
        Console.WriteLine("Everyplay: recording stopped, " + string.Join(", ", metadata.Select(m => m.Key + "=" + m.Value)));
    }

    public static void SetMetadata(string key, object value) => metadata[key] = value;
}
