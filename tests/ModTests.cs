/*
 * Tests the mod's jobs as the game joins them and the rules the postfix rests on.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using RimWorld;
using Verse;
using Xunit;
using static CustomPrisonBreakInterval.Patches.PrisonBreakUtility_InitiatePrisonBreakMtbDays_Patch;

namespace CustomPrisonBreakInterval;

public class ModTests
{
    static ModContentPack content = new(AppContext.BaseDirectory + "../../../..");
    static Pawn prisoner = new() { IsPrisoner = true };
    static Mod mod;
    static (bool, float) loaded;

    /// <summary>
    /// A second mod whose settings are not yet loaded, so GetSettings reads back whatever
    /// WriteSettings last saved to the Config file.
    /// </summary>
    class Reader() : Verse.Mod(content);

    static ModTests()
    {
        // Clears saved settings from earlier runs so the mod loads its defaults, which the (true,
        // 10) check expects.
        if (Directory.Exists("Config"))
            Directory.Delete("Config", true);
        mod = new Mod(content); // once, as the game does
        // Snapshot taken before any test changes the shared settings.
        loaded = (Mod.Settings.enableMod, Mod.Settings.delayFactor);
    }

    /// <summary>
    /// Every test writes the same static settings, so each call sets both values first; for
    /// example, on with factor 10 turns the base 20 days into 200.
    /// </summary>
    static float Days(bool on, float factor, Pawn pawn, StringBuilder sb = null)
    {
        Mod.Settings.enableMod = on;
        Mod.Settings.delayFactor = factor;
        return PrisonBreakUtility.InitiatePrisonBreakMtbDays(pawn, sb);
    }

    [Fact]
    public void LoadsDefaultsAndPatchesOnce()
    {
        Assert.Equal((true, 10f), loaded);
        Assert.Equal(200, Days(true, 10, prisoner));
    }

    [Fact]
    public void SettingsScreenSavesAndHidesSliderWhenOff()
    {
        Assert.Equal("Custom Prison Break Interval", mod.SettingsCategory());
        Days(true, 10, prisoner);
        // The empty line leaves the checkbox on and 2.5 sets the slider; on the second screen x
        // turns the mod off, the slider is hidden, and 7 goes unread, so the factor stays 2.5.
        Console.SetIn(new StringReader("\n2.5\nx\n7\n"));
        mod.DoSettingsWindowContents(default);
        mod.WriteSettings();
        Assert.Equal(2.5f, new Reader().GetSettings<CustomPrisonBreakIntervalSettings>().delayFactor);
        mod.DoSettingsWindowContents(default);
        Assert.Equal((false, 2.5f), (Mod.Settings.enableMod, Mod.Settings.delayFactor));
    }

    [Fact]
    public void StartupLogsMessage()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // A type initializer runs at most once per process, so the message is captured only if
        // nothing ran ModStartup earlier.
        RuntimeHelpers.RunClassConstructor(typeof(ModStartup).TypeHandle);
        Assert.Equal("[<color=#ff8c00>Custom Prison Break Interval</color>] loaded.\n", output.ToString());
    }

    [Fact]
    public void MultipliesPrisonerIntervalWithBreakdownLine()
    {
        var sb = new StringBuilder();
        string line = "  - Escape multiplier x2.5: 250%";
        // 20 base days times 2.5 gives 50, and the postfix adds its line after the base line.
        Assert.Equal(50, Days(true, 2.5f, prisoner, sb));
        Assert.Equal("Base: 20 days\n" + line, sb.ToString());
        float days = 20;
        // Called on an empty builder, the postfix writes its line with no leading newline.
        Postfix(prisoner, sb.Clear(), false, ref days);
        Assert.Equal(line, sb.ToString());
    }

    [Fact]
    public void LeavesOtherCasesUnchanged()
    {
        // A non-prisoner or a dead prisoner gets -1, which stays -1 rather than being multiplied;
        // a disabled mod or a factor of 0 leaves the 20 days as they are.
        Assert.Equal(-1, Days(true, 2.5f, new Pawn()));
        Assert.Equal(-1, Days(true, 2.5f, new Pawn { IsPrisoner = true, Dead = true }));
        Assert.Equal(20, Days(false, 2.5f, prisoner));
        Assert.Equal(20, Days(true, 0, prisoner));
        float days = 0;
        // A null builder and 0 days go through without change.
        Postfix(prisoner, null, false, ref days);
        Assert.Equal(0, days);
    }
}
