/*
 * Loads the saved settings into a static field that the patch reads, applies the Harmony patches
 * in this assembly, and draws the settings screen. A separate startup class queues a log message
 * to be written during the game's startup long event.
 */
using UnityEngine;
using Verse;
using RimWorld;

namespace CustomPrisonBreakInterval
{
    public class Mod : Verse.Mod
    {
        public static CustomPrisonBreakIntervalSettings Settings;

        public Mod(ModContentPack content) : base(content)
        {
            // Assigned before PatchAll so the postfix has settings to read once the patches are
            // active.
            Settings = GetSettings<CustomPrisonBreakIntervalSettings>();
            new HarmonyLib.Harmony("ALNOVIA.CustomPrisonBreakInterval").PatchAll();
        }

        public override void DoSettingsWindowContents(Rect inRect)
        {
            Listing_Standard listingStandard = new Listing_Standard();
            listingStandard.Begin(inRect);

            listingStandard.CheckboxLabeled("CustomPrisonBreakInterval.EnableMod".Translate(), ref Settings.enableMod);

            // The slider is hidden while the switch is off, so the multiplier keeps its last
            // value.
            if (Settings.enableMod)
            {
                // Range 0 to 50. The postfix applies only factors above 0, so 0 leaves intervals
                // unchanged, and a factor below 1 shortens them.
                Settings.delayFactor = listingStandard.SliderLabeled(
                    "CustomPrisonBreakInterval.DelayFactor".Translate(Settings.delayFactor.ToString("F1")),
                    Settings.delayFactor, 0.0f, 50.0f);
            }

            listingStandard.End();
        }

        public override string SettingsCategory()
        {
            return "CustomPrisonBreakInterval.ModName".Translate();
        }
    }

    [StaticConstructorOnStartup]
    public static class ModStartup
    {
        static ModStartup()
        {
            LongEventHandler.QueueLongEvent(ShowModLoadedMessage, "CustomPrisonBreakInterval.ModName".Translate(), false, null);
        }

        private static void ShowModLoadedMessage()
        {
            string modName = "CustomPrisonBreakInterval.ModName".Translate();
            string message = "CustomPrisonBreakInterval.ModLoaded".Translate();
            Log.Message($"[<color=#ff8c00>{modName}</color>] {message}");
        }
    }
}
