/*
 * Stores the on/off switch and the multiplier that the settings screen edits and the patch reads.
 */
using Verse;

namespace CustomPrisonBreakInterval
{
    public class CustomPrisonBreakIntervalSettings : ModSettings
    {
        public bool enableMod = true;
        public float delayFactor = 10.0f;

        public override void ExposeData()
        {
            Scribe_Values.Look(ref enableMod, "enableMod", true);
            // Saves without these keys fall back to 10, matching the field default.
            Scribe_Values.Look(ref delayFactor, "delayFactor", 10.0f);
            base.ExposeData();
        }
    }
}
