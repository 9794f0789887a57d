/*
 * Stand-in for the game (Verse, RimWorld, UnityEngine), not the game itself: only the members the
 * mod calls. Settings are saved under Config/, texts come from the mod's Languages folder, and the
 * settings screen is drawn on the console and answered on standard input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using Verse;

namespace UnityEngine
{
    public struct Rect
    {
    }
}

namespace Verse
{
    public class ModContentPack
    {
        public string RootDir;

        public ModContentPack(string rootDir)
        {
            RootDir = rootDir;
        }
    }

    public class ModSettings
    {
        public virtual void ExposeData()
        {
        }
    }

    public abstract class Mod
    {
        private ModSettings settings;

        public Mod(ModContentPack content)
        {
            foreach (string file in Directory.GetFiles(Path.Combine(content.RootDir, "Languages", "English", "Keyed"), "*.xml"))
                foreach (XElement text in XElement.Load(file).Elements())
                    Translator.Texts[text.Name.LocalName] = text.Value;
        }

        private static string FileFor(Type type)
        {
            return Path.Combine("Config", type.Name + ".xml");
        }

        public T GetSettings<T>() where T : ModSettings, new()
        {
            if (settings == null)
            {
                settings = new T();
                Scribe_Values.Saving = false;
                Scribe_Values.Node = File.Exists(FileFor(typeof(T))) ? XElement.Load(FileFor(typeof(T))) : new XElement("settings");
                settings.ExposeData();
            }
            return (T)settings;
        }

        public void WriteSettings()
        {
            Scribe_Values.Saving = true;
            Scribe_Values.Node = new XElement("settings");
            settings.ExposeData();
            Directory.CreateDirectory("Config");
            Scribe_Values.Node.Save(FileFor(settings.GetType()));
        }

        public virtual void DoSettingsWindowContents(UnityEngine.Rect inRect)
        {
        }

        public virtual string SettingsCategory()
        {
            return "";
        }
    }

    public static class Scribe_Values
    {
        internal static bool Saving;
        internal static XElement Node;

        public static void Look<T>(ref T value, string label, T defaultValue)
        {
            XElement element = Node.Element(label);
            if (Saving)
                Node.Add(new XElement(label, Convert.ToString(value, CultureInfo.InvariantCulture)));
            else
                value = element == null ? defaultValue : (T)Convert.ChangeType(element.Value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class Listing_Standard
    {
        public void Begin(UnityEngine.Rect rect)
        {
        }

        public void CheckboxLabeled(string label, ref bool checkOn)
        {
            Console.Write($"[{(checkOn ? "X" : " ")}] {label} (any text toggles, empty keeps): ");
            if (!string.IsNullOrEmpty(Console.ReadLine()))
                checkOn = !checkOn;
        }

        public float SliderLabeled(string label, float val, float min, float max)
        {
            Console.Write($"{label} [{min}-{max}] (a number sets it, empty keeps): ");
            return float.TryParse(Console.ReadLine(), NumberStyles.Float, CultureInfo.InvariantCulture, out float answer) ? Math.Clamp(answer, min, max) : val;
        }

        public void End()
        {
        }
    }

    public static class Translator
    {
        internal static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public static string Translate(this string key, params object[] args)
        {
            return string.Format(Texts.TryGetValue(key, out string text) ? text : key, args);
        }

        public static string ToStringPercent(this float value)
        {
            return (value * 100f).ToString("F0") + "%";
        }
    }

    public static class Log
    {
        public static void Message(string text)
        {
            Console.WriteLine(text);
        }
    }

    public static class LongEventHandler
    {
        public static void QueueLongEvent(Action action, string textKey, bool doAsynchronously, Action<Exception> exceptionHandler)
        {
            action();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class StaticConstructorOnStartup : Attribute
    {
    }

    public class Pawn
    {
        public bool IsPrisoner;
        public bool Dead;
    }
}

namespace RimWorld
{
    public static class PrisonBreakUtility
    {
        public const float BaseMtbDays = 20f;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float InitiatePrisonBreakMtbDays(Pawn pawn, StringBuilder sb = null, bool ignoreAsleep = false)
        {
            if (!pawn.IsPrisoner || pawn.Dead)
                return -1f;
            sb?.Append("Base interval: " + BaseMtbDays + " days");
            return BaseMtbDays;
        }
    }
}
