/*
 * Stand-in for the game's Verse: only what the mod calls, on the console.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Verse;

public record ModContentPack(string RootDir);

public class ModSettings
{
    public virtual void ExposeData() { }
}

public abstract class Mod
{
    private ModSettings settings;

    public Mod(ModContentPack content)
    {
        foreach (string file in Directory.GetFiles(content.RootDir + "/Languages/English/Keyed", "*.xml"))
            foreach (XElement text in XElement.Load(file).Elements())
                Translator.Texts[text.Name.LocalName] = text.Value;
    }

    public T GetSettings<T>() where T : ModSettings, new()
    {
        if (settings == null)
        {
            string file = "Config/" + typeof(T).Name + ".xml";
            Scribe_Values.Saving = false;
            Scribe_Values.Node = File.Exists(file) ? XElement.Load(file) : null;
            (settings = new T()).ExposeData();
        }
        return (T)settings;
    }

    public void WriteSettings()
    {
        Scribe_Values.Saving = true;
        Scribe_Values.Node = new XElement("settings");
        settings.ExposeData();
        Directory.CreateDirectory("Config");
        Scribe_Values.Node.Save("Config/" + settings.GetType().Name + ".xml");
    }

    public virtual void DoSettingsWindowContents(UnityEngine.Rect inRect) { }

    public virtual string SettingsCategory() => "";
}

public static class Scribe_Values
{
    internal static bool Saving;
    internal static XElement Node;

    public static void Look<T>(ref T value, string label, T defaultValue)
    {
        if (Saving)
            Node.Add(new XElement(label, value));
        else
            value = Node?.Element(label) is XElement saved ? (T)Convert.ChangeType(saved.Value, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
    }
}

public class Listing_Standard
{
    public void Begin(UnityEngine.Rect rect) { }

    public void End() { }

    public void CheckboxLabeled(string label, ref bool checkOn)
    {
        Console.Write($"[{(checkOn ? 'X' : ' ')}] {label} ");
        // The game draws a clickable checkbox; this stub reads a console line instead, and any
        // non-empty line flips the box.
        checkOn ^= Console.ReadLine() is { Length: > 0 };
    }

    public float SliderLabeled(string label, float val, float min, float max)
    {
        Console.Write(label + " ");
        // The game draws a slider; this stub reads typed text, clamps it to min and max, and keeps
        // val when the text does not parse.
        return float.TryParse(Console.ReadLine(), CultureInfo.InvariantCulture, out float answer) ? Math.Clamp(answer, min, max) : val;
    }
}

public static class Translator
{
    internal static Dictionary<string, string> Texts = new();

    public static string Translate(this string key, params object[] args) => string.Format(Texts.GetValueOrDefault(key, key), args);

    public static string ToStringPercent(this float value) => value.ToString("0%");
}

public static class Log
{
    public static void Message(string text) => Console.WriteLine(text);
}

public static class LongEventHandler
{
    /// <summary>
    /// Runs the action at once on the calling thread and ignores the other arguments, unlike the
    /// game, which queues it.
    /// </summary>
    public static void QueueLongEvent(Action action, string textKey, bool doAsynchronously, Action<Exception> exceptionHandler) => action();
}

public class StaticConstructorOnStartup : Attribute { }

public class Pawn
{
    public bool IsPrisoner, Dead;
}
