/*
 * Postfix on the game's mean-days-between-escape-attempts calculation that multiplies the result
 * by the configured factor. When a breakdown builder is passed, it also appends a line naming the
 * factor. Non-prisoners, dead pawns, non-positive base values, a disabled switch and a factor of 0
 * or less leave the result unchanged.
 */
using HarmonyLib;
using RimWorld;
using Verse;
using System.Text;

namespace CustomPrisonBreakInterval.Patches
{
    [HarmonyPatch(typeof(PrisonBreakUtility), "InitiatePrisonBreakMtbDays")]
    public static class PrisonBreakUtility_InitiatePrisonBreakMtbDays_Patch
    {
        // Postfix patch to modify the result after InitiatePrisonBreakMtbDays is called
        public static void Postfix(Pawn pawn, StringBuilder sb, bool ignoreAsleep, ref float __result)
        {
            if (pawn == null || !pawn.IsPrisoner || pawn.Dead)
                return;

            // Safeguard: Skip modification if the base value is 0 or less
            if (__result <= 0)
                return;

            if (Mod.Settings == null || !Mod.Settings.enableMod)
                return;

            float delayFactor = Mod.Settings.delayFactor;
            
            // Apply delay factor if set
            if (delayFactor > 0)
            {
                // Example: a base of 7 days with factor 10.0 becomes 70 days.
                __result *= delayFactor;
            
                // Add StringBuilder entry if provided
                if (sb != null)
                {
                    string delayFactorLabel = "CustomPrisonBreakInterval.DelayFactorLabel".Translate(delayFactor.ToString("F1"));
                    // Adds a newline only between entries, so an empty builder gets no leading
                    // blank line.
                    if (sb.Length > 0)
                        sb.AppendLine();
                    sb.Append("  - " + delayFactorLabel + ": " + delayFactor.ToStringPercent());
                }
            }
        }
    }
}
