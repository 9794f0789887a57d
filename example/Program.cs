/*
 * Does the game's part: loads the mod, starts it, shows its settings screen and asks for intervals.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using RimWorld;
using Verse;

var mod = new CustomPrisonBreakInterval.Mod(new ModContentPack(AppContext.BaseDirectory + "../../../.."));
foreach (Type type in mod.GetType().Assembly.GetTypes())
{
    if (type.IsDefined(typeof(StaticConstructorOnStartup), false))
        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
}

Console.WriteLine(mod.SettingsCategory());
mod.DoSettingsWindowContents(default);
mod.WriteSettings();

foreach (Pawn pawn in new Pawn[] { new() { IsPrisoner = true }, new() { IsPrisoner = true, Dead = true }, new() })
{
    var sb = new StringBuilder();
    Console.WriteLine($"\nPrisoner {pawn.IsPrisoner}, dead {pawn.Dead}: {PrisonBreakUtility.InitiatePrisonBreakMtbDays(pawn, sb)} days\n{sb}");
}
