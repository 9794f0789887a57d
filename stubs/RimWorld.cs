/*
 * Stand-in for the game's RimWorld: a plain base escape interval.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace RimWorld;

/// <summary>
/// The game weighs the prisoner's circumstances; this stub always returns 20.
/// </summary>
public static class PrisonBreakUtility
{
    public const float BaseMtbDays = 20;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float InitiatePrisonBreakMtbDays(Verse.Pawn pawn, StringBuilder sb = null, bool ignoreAsleep = false)
    {
        if (!pawn.IsPrisoner || pawn.Dead)
            return -1;
        sb?.Append("Base: " + BaseMtbDays + " days");
        return BaseMtbDays;
    }
}
