// Stand-in for the publisher's cloud spreadsheets SDK. No cloud answers here, so it does the SDK's
// offline work: a book is a folder named by its id, each sheet a CSV file whose header row names
// the public fields of the row type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class LANRIDORCloud
{
    /// <summary> The folder of local books; by default the data that ships with the game. </summary>
    public static string folder = Path.Combine(AppContext.BaseDirectory, "Data");

    static readonly List<Action<string, bool>> listeners = new List<Action<string, bool>>();

    public static void AddOnLoadListener(Action<string, bool> listener) { listeners.Add(listener); }
    public static void RemoveOnLoadListener(Action<string, bool> listener) { listeners.Remove(listener); }

    /// <summary> Tells each listener that every local book is loaded; false: from the file, not the cloud. </summary>
    public static void OnLoadEnded()
    {
        if (!Directory.Exists(folder)) return;
        foreach (var book in Directory.GetDirectories(folder).OrderBy(d => d))
            foreach (var listener in listeners.ToArray())
                listener(Path.GetFileName(book), false);
    }

    /// <summary> The sheet's rows, or null when the sheet has no file or no rows. </summary>
    public static T[] ReadSheet<T>(string bookId, string sheetName) where T : new()
    {
        string file = Path.Combine(folder, bookId ?? "", sheetName + ".csv");
        if (!File.Exists(file)) return null;
        var lines = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).ToArray();
        if (lines.Length < 2) return null;
        var fields = lines[0].Split(',').Select(h => typeof(T).GetField(h.Trim())).ToArray();
        var rows = new T[lines.Length - 1];
        for (int i = 1; i < lines.Length; i++)
        {
            var cells = lines[i].Split(',');
            object row = new T();
            for (int j = 0; j < fields.Length && j < cells.Length; j++)
                if (fields[j] != null)
                    fields[j].SetValue(row, Convert.ChangeType(cells[j].Trim(), fields[j].FieldType, CultureInfo.InvariantCulture));
            rows[i - 1] = (T)row;
        }
        return rows;
    }
}
