/*
 * Does the game's part: loads the mod from the repo's folder, runs its startup classes, shows its
 * settings screen on the console and saves it, then prints the escape interval of a few pawns.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using RimWorld;
using Verse;

var mod = new CustomPrisonBreakInterval.Mod(new ModContentPack(Path.Combine(AppContext.BaseDirectory, "../../../..")));
foreach (Type type in mod.GetType().Assembly.GetTypes())
{
    if (type.IsDefined(typeof(StaticConstructorOnStartup), false))
        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
}

Console.WriteLine("== " + mod.SettingsCategory() + " ==");
mod.DoSettingsWindowContents(new UnityEngine.Rect());
mod.WriteSettings();

foreach ((string name, Pawn pawn) in new[] { ("Living prisoner", new Pawn { IsPrisoner = true }), ("Dead prisoner", new Pawn { IsPrisoner = true, Dead = true }), ("Colonist", new Pawn()) })
{
    var sb = new StringBuilder();
    Console.WriteLine($"\n{name}: {PrisonBreakUtility.InitiatePrisonBreakMtbDays(pawn, sb)} days\n{sb}");
}
