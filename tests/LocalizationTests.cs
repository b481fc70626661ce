/*
 * Tests the localization driver against files written into a fresh temporary resources root: a
 * JSON language file, a zlib-compressed AMF3 section file built byte by byte, missing files, and
 * the static interface over the shipped texts. The constructor repoints Resources.RootFolder, and
 * Dispose restores it before deleting the folder. WriteSection, WriteString and WriteUtf together
 * build the stream that the binary loader reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using allalor.localization.driver;
using allalor.localization.driver.loaders;
using LorvaTor.Localization;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one at a time, so tests that swap the shared
/// Resources.RootFolder never overlap.
/// </summary>
[Collection("Resources folder")]
public class LocalizationTests : IDisposable
{
    private const string ALIAS = "com.garrarel.snowstorm.core.resource.amf.LocalizationSection";

    private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "loc-tests-" + Guid.NewGuid().ToString("N"));
    private readonly string m_OldRoot = Resources.RootFolder;

    public LocalizationTests()
    {
        Directory.CreateDirectory(Path.Combine(m_Folder, "Localization", "en"));
        Resources.RootFolder = m_Folder;
    }

    public void Dispose()
    {
        Resources.RootFolder = m_OldRoot;
        Directory.Delete(m_Folder, true);
    }

    /// <summary>
    /// Stays null unless LoadSection calls back before it returns; asserting True or False on null
    /// fails, so these tests require the load to finish synchronously.
    /// </summary>
    private static bool? Load(LocalizationDriver aDriver, string aName)
    {
        bool? tResult = null;
        aDriver.LoadSection(aName, delegate(bool aLoaded) { tResult = aLoaded; });
        return tResult;
    }

    [Fact]
    public void JsonLoaderLoadsALanguageFile()
    {
        // The JSON loader looks for a file named after the section passed to Load, here "en",
        // directly in the Localization folder.
        File.WriteAllText(Path.Combine(m_Folder, "Localization", "en.json"), "{\"UI_HUD\":{\"HELLO\":\"Hello {0}\"},\"Error_msg\":{}}");
        LocalizationDriver tDriver = new LocalizationDriver(new UnityResourcesJsonLocalizationLoader(), "Localization", "en");

        Assert.True(Load(tDriver, "en"));
        string tText;
        Assert.True(tDriver.TryGetString("UI_HUD", "HELLO", out tText));
        Assert.Equal("Hello {0}", tText);
        Assert.False(tDriver.TryGetString("UI_HUD", "BYE", out tText));
        Assert.Null(tText);
    }

    [Fact]
    public void BinaryLoaderLoadsTwoSectionsFromZlibAmf3()
    {
        List<byte> tAmf = new List<byte> { 0x09, 0x05, 0x01 };
        // The second text is 10 characters but 11 UTF-8 bytes, so lengths and offsets must count
        // bytes, not characters.
        WriteSection(tAmf, true, "UI_HUD", new[] { "TITLE", "OK" }, new[] { "Le titre", "D'accord \u00e9" });
        WriteSection(tAmf, false, "Error_msg", new[] { "NO_NET" }, new[] { "No network" });
        MemoryStream tCompressed = new MemoryStream();
        // Disposing the ZLibStream writes its trailer, so ToArray runs only after the using block.
        using (ZLibStream tZlib = new ZLibStream(tCompressed, CompressionLevel.Optimal))
        {
            tZlib.Write(tAmf.ToArray());
        }
        File.WriteAllBytes(Path.Combine(m_Folder, "Localization", "en", "sections.bytes"), tCompressed.ToArray());
        LocalizationDriver tDriver = new LocalizationDriver(new UnityResourcesBinaryLocalizationLoader(), "Localization", "en");

        Assert.True(Load(tDriver, "sections"));
        string tText;
        Assert.True(tDriver.TryGetString("UI_HUD", "OK", out tText));
        Assert.Equal("D'accord \u00e9", tText);
        Assert.True(tDriver.TryGetString("Error_msg", "NO_NET", out tText));
        Assert.Equal("No network", tText);
        Assert.False(tDriver.TryGetString("Error_msg", "TITLE", out tText));
    }

    [Fact]
    public void MissingFileEndsWithLoadCompleteFalse()
    {
        // No "nothing" bytes file and no de.json exist, so each load must report false rather than
        // stay null.
        Assert.False(Load(new LocalizationDriver(new UnityResourcesBinaryLocalizationLoader(), "Localization", "en"), "nothing"));
        Assert.False(Load(new LocalizationDriver(new UnityResourcesJsonLocalizationLoader(), "Localization", "de"), "de"));
    }

    [Fact]
    public void InterfaceSplitsKeysAndPassesUnknownKeysThrough()
    {
        // Back to the real root, so this test reads the shipped texts instead of the empty
        // temporary folder.
        Resources.RootFolder = m_OldRoot;
        LocalizationInterface.Initialize(0);

        Assert.Equal("Your turn", LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_CHANGE_TURN_OWN"));
        Assert.Equal("UI_HUD/NO_SUCH_ID", LocalizationInterface.GetLocalizedText("UI_HUD/NO_SUCH_ID"));
        Assert.Null(LocalizationInterface.GetLocalizedText(null));
        Assert.Equal("NO_SUCH_ID", LocalizationUtil.LocalizeString(ELocalizationSection.Error_msg, "NO_SUCH_ID"));
    }

    /// <summary>
    /// Writes a typed AMF3 object with 4 sealed members; the first one sends its traits inline,
    /// later ones refer to them. Ids and texts are stored as 2-byte big-endian length + UTF-8.
    /// </summary>
    private static void WriteSection(List<byte> aAmf, bool aInlineTraits, string aName, string[] aIds, string[] aTexts)
    {
        List<byte> tGuids = new List<byte>();
        List<byte> tStrings = new List<byte>();
        // The first section sends its traits inline (0x43, then the alias and the four member
        // names); the second sends 0x01, a reference to those traits, so the loader must keep
        // traits across objects.
        aAmf.Add(0x0A);
        if (aInlineTraits)
        {
            aAmf.Add(0x43);
            foreach (string tName in new[] { ALIAS, "sectionName", "sortedByGuid", "guids", "strings" })
            {
                WriteString(aAmf, tName);
            }
        }
        else
        {
            aAmf.Add(0x01);
        }
        aAmf.Add(0x06);
        WriteString(aAmf, aName);
        aAmf.AddRange(new byte[] { 0x09, (byte)(aIds.Length << 1 | 1), 0x01 });
        for (int i = 0; i < aIds.Length; i++)
        {
            // Each entry holds the byte offsets of its id and its text, read before WriteUtf
            // appends: for UI_HUD, OK sits at 7 (2 + 5 bytes of TITLE) and its text at 10 (2 + 8
            // bytes of "Le titre").
            aAmf.AddRange(new byte[] { 0x09, 0x05, 0x01, 0x04, (byte)tGuids.Count, 0x04, (byte)tStrings.Count });
            WriteUtf(tGuids, aIds[i]);
            WriteUtf(tStrings, aTexts[i]);
        }
        foreach (List<byte> tBlob in new[] { tGuids, tStrings })
        {
            aAmf.AddRange(new byte[] { 0x0C, (byte)(tBlob.Count << 1 | 1) });
            aAmf.AddRange(tBlob);
        }
    }

    private static void WriteString(List<byte> aAmf, string aText)
    {
        byte[] tBytes = Encoding.UTF8.GetBytes(aText);
        int tHeader = tBytes.Length << 1 | 1;
        // Uses the two-byte variable-length form when needed: a 70-byte name gives header 141,
        // written as 0x81 and then 0x0D, while the 60-byte alias gives 121, which fits in one
        // byte.
        if (tHeader >= 0x80)
        {
            aAmf.Add((byte)(tHeader >> 7 | 0x80));
        }
        aAmf.Add((byte)(tHeader & 0x7F));
        aAmf.AddRange(tBytes);
    }

    private static void WriteUtf(List<byte> aBlob, string aText)
    {
        byte[] tBytes = Encoding.UTF8.GetBytes(aText);
        aBlob.Add((byte)(tBytes.Length >> 8));
        aBlob.Add((byte)tBytes.Length);
        aBlob.AddRange(tBytes);
    }
}
