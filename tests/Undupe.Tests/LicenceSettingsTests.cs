using System;
using System.Collections;
using System.IO;
using System.Text;
using HardwareInfo;
using LicenseConstants;
using Xunit;

namespace Undupe.Tests
{
    // Licence settings saved by CacheStore and read back through IniDocument and LoadLicense.
    public class LicenceSettingsTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("undupe-licence").FullName;

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private static Bridge.CacheStore ChosenStore()
        {
            Bridge.CacheStore store = new Bridge.CacheStore();
            store.HasIssueDate = true;
            store.IssueDate = new DateTime(2026, 3, 4);
            store.Dock = TrialUnit.Runtime_Minutes;
            store.Level = 3;
            store.ItemCount = 7;
            store.Depth = 2;
            store.IsHorizontal = true;
            store.HasProductName = true;
            store.HasLicenseKey = false;
            store.IsActive = false;
            store.HasVersion = false;
            store.IsComplete = true;
            store.IsBackground = true;
            store.IsEnabled = true;
            store.IsBusy = false;
            store.Cursor = "Write to sales";
            ((Hashtable)store.Entries)["user|name"] = "Ann|Lee";
            ((Hashtable)store.Entries)["seats"] = "5;6";
            Bridge.IniDocument embedded = new Bridge.IniDocument();
            embedded.Sections.Add(new Bridge.IniSection("Embedded"));
            store.Decoder = embedded;
            ((Bridge.Signer)store.CurrentItems).GetKeyBytes();
            return store;
        }

        private static Bridge.CacheStore Load(byte[] document)
        {
            Bridge.CacheStore loaded = new Bridge.CacheStore();
            loaded.LoadLicense(new Bridge.IniDocument(new MemoryStream(document)));
            return loaded;
        }

        private static void AssertSameSettings(Bridge.CacheStore expected, Bridge.CacheStore actual)
        {
            Assert.Equal(expected.HasIssueDate, actual.HasIssueDate);
            Assert.Equal(expected.IssueDate, actual.IssueDate);
            Assert.Equal(expected.Dock, actual.Dock);
            Assert.Equal(expected.Level, actual.Level);
            Assert.Equal(expected.ItemCount, actual.ItemCount);
            Assert.Equal(expected.Depth, actual.Depth);
            Assert.Equal(expected.IsHorizontal, actual.IsHorizontal);
            Assert.Equal(expected.HasProductName, actual.HasProductName);
            Assert.Equal(expected.HasLicenseKey, actual.HasLicenseKey);
            Assert.Equal(expected.IsActive, actual.IsActive);
            Assert.Equal(expected.HasVersion, actual.HasVersion);
            Assert.Equal(expected.IsComplete, actual.IsComplete);
            Assert.Equal(expected.IsBackground, actual.IsBackground);
            Assert.Equal(expected.IsEnabled, actual.IsEnabled);
            Assert.Equal(expected.IsBusy, actual.IsBusy);
            Assert.Equal(expected.Cursor, actual.Cursor);
            Assert.Equal((byte[])expected.Buffer, (byte[])actual.Buffer);
            Assert.Equal(expected.Entries, actual.Entries);
            Assert.Equal("Embedded", ((Bridge.IniDocument)actual.Decoder).Sections[0].Name());
            Assert.Equal(((Bridge.Signer)expected.CurrentItems).GetBuffer(), ((Bridge.Signer)actual.CurrentItems).GetBuffer());
        }

        [Fact]
        public void SavedSettingsComeBackThroughLoadLicense()
        {
            Bridge.CacheStore store = ChosenStore();
            string file = Path.Combine(this.folder, "settings.lic");

            store.Save(file, false);

            AssertSameSettings(store, Load(File.ReadAllBytes(file)));
        }

        [Fact]
        public void CompressedPlainAndProtectedFilesReadBackThroughTheDecryptingMembers()
        {
            Bridge.CacheStore store = ChosenStore();
            Bridge bridge = new Bridge();
            string compressed = Path.Combine(this.folder, "compressed.lic");
            string plain = Path.Combine(this.folder, "plain.lic");
            string protectedFile = Path.Combine(this.folder, "protected.lic");

            // each report makes a new key pair buffer, so each file is checked right after its save
            store.SaveCompressed(compressed);
            AssertSameSettings(store, Load(bridge.DecryptSettingsStream(new MemoryStream(File.ReadAllBytes(compressed)), true)));

            store.SaveToFile(plain);
            Bridge.IniSection envelope = Load2(bridge.DecryptSettingsStream(new MemoryStream(File.ReadAllBytes(plain)), false));
            AssertSameSettings(store, Load(bridge.DecryptSettingsStream(new MemoryStream(Convert.FromBase64String(envelope.GetValue("SettingsBytes"))), true)));

            store.SaveProtected(protectedFile);
            Bridge.IniSection signed = Load2(bridge.DecryptSettingsStream(new MemoryStream(File.ReadAllBytes(protectedFile)), true));
            byte[] data = Convert.FromBase64String(signed.GetValue("SettingsBytes"));
            byte[] signature = Convert.FromBase64String(signed.GetValue("SettingsSignature"));
            Bridge.RsaAlgorithm signer = ((Bridge.Signer)store.CurrentItems).GetAlgorithm();
            Assert.True(Bridge.Signer.VerifyHashWithAlgorithm(signer, data, signature));
            AssertSameSettings(store, Load(bridge.DecryptSettingsStream(new MemoryStream(data), true)));
        }

        private static Bridge.IniSection Load2(byte[] document)
        {
            return new Bridge.IniDocument(new MemoryStream(document)).Sections["LicenseSettingsPackage"];
        }

        [Fact]
        public void ReportForBytesLeavesThePathsOutAndReportWithSetupAddsTheMessages()
        {
            Bridge.CacheStore store = new Bridge.CacheStore();
            store.CurrentValue = "data.txt";
            Bridge bridge = new Bridge();

            Bridge.SectionCollection full = new Bridge.IniDocument(new MemoryStream(bridge.DecryptSettingsStream(new MemoryStream(store.SerializeCompressed()), true))).Sections;
            Bridge.SectionCollection forBytes = new Bridge.IniDocument(new MemoryStream(bridge.DecryptSettingsStream(new MemoryStream(store.EncodeToBytes()), true))).Sections;
            Bridge.SectionCollection withSetup = new Bridge.IniDocument(new MemoryStream(bridge.DecryptSettingsStream(new MemoryStream(store.EncodeWithSetup()), true))).Sections;

            Assert.Equal("data.txt", full["LicenseSettingsPaths"].GetValue("CurrentFilePath"));
            Assert.Null(full["LicenseSettingsMessages"]);
            Assert.Null(forBytes["LicenseSettingsPaths"]);
            Assert.Equal(store.Owner, withSetup["LicenseSettingsMessages"].GetValue("OwnerMessage"));
        }

        [Fact]
        public void MissingOrUnreadableSettingsTakeTheirDefaults()
        {
            Bridge.CacheStore loaded = Load(Encoding.UTF8.GetBytes(
                "[LicensingProject]\nHorizontalLayoutEnabled = maybe\nEvaluationTrialUnitType = Weeks\nLicenseEditionLevelUsed = high\nNumberOfDevicesAllowed = 4\n"));

            Assert.False(loaded.IsHorizontal);
            Assert.Equal(TrialUnit.Trial_Days, loaded.Dock);
            Assert.Equal(1, loaded.Level);
            Assert.Equal(4, loaded.ItemCount);
            Assert.Equal(5, loaded.Depth);
            Assert.True(loaded.HasLicenseKey);
            Assert.True(loaded.IsActive);
            Assert.True(loaded.IsBusy);
            Assert.NotEmpty((byte[])loaded.Buffer);
            Assert.Empty((Hashtable)loaded.Entries);
        }

        [Fact]
        public void PathHelpersKeepWhatIsNotUnderTheFilesFolder()
        {
            Bridge.CacheStore store = new Bridge.CacheStore();
            string settings = Path.Combine(this.folder, "settings.lic");
            string elsewhere = Path.Combine(Path.GetTempPath(), "elsewhere", "data.txt");

            Assert.Equal(elsewhere, store.MakeRelativePath(settings, elsewhere));
            Assert.Equal("<ApplicationFolder>", store.MakeAbsolutePath(settings, "<ApplicationFolder>"));
            Assert.Equal(elsewhere, store.MakeAbsolutePath(settings, elsewhere));
            Assert.Equal(this.folder + "\\data.txt", store.MakeAbsolutePath(settings, "data.txt"));
        }
    }
}
