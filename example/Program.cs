// The start: sets the stand-in's settings, loads the Menu scene and feeds it the player's input,
// one command a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float Step = 0.1f;

    public static void Main(string[] args)
    {
        var settings = args.Where(a => a.Contains('=')).ToDictionary(a => a.Split('=')[0], a => a.Substring(a.IndexOf('=') + 1));
        Func<string, string, string> setting = (key, fallback) =>
            settings.TryGetValue(key, out string v) ? v : Environment.GetEnvironmentVariable(key) ?? fallback;
        Application.companyName = setting("COMPANY_NAME", "Big Mad Games");
        Application.productName = setting("PRODUCT_NAME", "Kitchen Rush");
        Application.bundleIdentifier = setting("BUNDLE_ID", "com.example.kitchenrush");
        PlayerPrefs.path = setting("PREFS_FILE", "playerprefs.txt");
        LANRIDORCloud.folder = setting("CLOUD_DATA", LANRIDORCloud.folder);

        Scenes.Register();
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Run(words); }
            catch (Exception e) { Console.WriteLine("Error: " + (e.InnerException ?? e).Message); }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click": Click(Find(words[1]), words[2], words.Skip(3).ToArray()); break;
            case "wait": Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture), Step); break;
            case "key": Engine.Frame(Step, Enum.Parse<KeyCode>(words[1])); break;
            case "goto": GoTo(Find(words[1])); break;
            case "show": Show(Find(words[1]), ""); break;
            default: Console.WriteLine("Unknown command: " + words[0]); break;
        }
    }

    /// <summary> The active object so named; NAME#N is the N-th of them (from 0); NAME/CHILD/... goes
    /// down to a child by name or index, active or not. </summary>
    public static GameObject Find(string path)
    {
        var parts = path.Split('/');
        var first = parts[0].Split('#');
        var found = Engine.FindAll(first[0]).ElementAtOrDefault(first.Length > 1 ? int.Parse(first[1]) : 0);
        if (found == null) throw new ArgumentException("No active object " + parts[0]);
        var t = found.transform;
        foreach (var part in parts.Skip(1))
            t = int.TryParse(part, out int i) ? t.GetChild(i) : Enumerable.Range(0, t.childCount).Select(t.GetChild).First(c => c.name == part);
        return t.gameObject;
    }

    /// <summary> Calls a public method on the object, or on its component that has it, as a button does. </summary>
    public static object Click(GameObject target, string methodName, params string[] args)
    {
        foreach (var component in new object[] { target }.Concat(target.GetComponents<Component>()))
            foreach (var method in component.GetType().GetMethods().Where(m => m.Name == methodName))
            {
                var parameters = method.GetParameters();
                if (args.Length > parameters.Length || parameters.Skip(args.Length).Any(p => !p.IsOptional)) continue;
                var values = parameters.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                var result = method.Invoke(component, values);
                if (method.ReturnType != typeof(void)) Console.WriteLine("= " + result);
                return result;
            }
        throw new ArgumentException("No method " + methodName + " on " + target.name);
    }

    static object Parse(string arg, Type type)
    {
        if (arg.StartsWith("@"))
        {
            var named = Find(arg.Substring(1));
            return type == typeof(GameObject) ? named : named.GetComponents<Component>().First(type.IsInstanceOfType);
        }
        if (type.IsEnum) return Enum.Parse(type, arg);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary> Puts the player one unit in front of the object, facing it, and runs a frame. </summary>
    public static void GoTo(GameObject target)
    {
        var player = PlayerController.Instance.transform;
        player.position = target.transform.position - new Vector3(0, 0, 1);
        player.rotation = Quaternion.LookRotation(target.transform.position - player.position);
        Engine.Frame(Step);
        Console.WriteLine("Player at " + target.name);
    }

    static void Show(GameObject go, string indent)
    {
        string line = indent + go.name;
        foreach (var c in go.GetComponents<Component>())
        {
            if (c is Text text) line += " text=\"" + text.text + "\"";
            if (c is Image image) line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
