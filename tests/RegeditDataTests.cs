/*
 * Checks RegeditData against the registry key of the CRM server trace settings: ChangeRegedit
 * writes them and bumps the refresh counter, and the static getters read them back, each with its
 * own handling of a missing key.
 */
using IxriDor.Win.Datos;
using IxriDor.Win.Object;
using Microsoft.Win32;
using System;
using Xunit;

namespace IxriDor.Win.Tests
{
    // Runs on Mono's registry, moved by MONO_REGISTRY_PATH to a fresh folder.
    public class RegeditDataTests
    {
        const string Key = "Software\\Microsoft\\MSCRM";

        [Fact]
        public void ChangeRegeditWritesTheTraceSettingsAndAnEmptyStringDeletes()
        {
            // The key exists where the server is installed.
            Registry.LocalMachine.CreateSubKey(Key).Dispose();
            // Read first, so the increment can be checked whatever value an earlier run left.
            int refresh = RegeditData.GetValueInteger("TraceRefresh", Key);

            new RegeditData().ChangeRegedit(new RegeditObject { TraceCategories = "*:Verbose", TraceDirectory = "/tmp/traces", TraceEnabled = true });

            Assert.Equal("*:Verbose", RegeditData.GetValueString("TraceCategories", Key));
            Assert.Equal("/tmp/traces", RegeditData.GetValueString("TraceDirectory", Key));
            // TraceCallStack and TraceFileSizeLimit are not in the RegeditObject; the test expects
            // ChangeRegedit to set them itself.
            Assert.True(RegeditData.GetValueOption("TraceCallStack", Key));
            Assert.True(RegeditData.GetValueOption("TraceEnabled", Key));
            Assert.Equal(10, RegeditData.GetValueInteger("TraceFileSizeLimit", Key));
            // The server rereads the settings when the refresh counter changes.
            Assert.Equal(refresh + 1, RegeditData.GetValueInteger("TraceRefresh", Key));

            // An empty TraceCategories is expected to delete that value, and an unset TraceEnabled
            // to write false.
            new RegeditData().ChangeRegedit(new RegeditObject { TraceCategories = "", TraceDirectory = "/tmp/traces" });

            Assert.Null(RegeditData.GetValueString("TraceCategories", Key));
            Assert.False(RegeditData.GetValueOption("TraceEnabled", Key));
        }

        [Fact]
        public void AMissingKeyReadsAsZeroAndFalseAndFailsAsAString()
        {
            Assert.Equal(0, RegeditData.GetValueInteger("TraceFileSizeLimit", "Software\\Missing"));
            Assert.False(RegeditData.GetValueOption("TraceEnabled", "Software\\Missing"));
            // Unlike the other two getters, reading a string from a missing key is expected to
            // throw.
            Assert.Throws<NullReferenceException>(() => RegeditData.GetValueString("TraceDirectory", "Software\\Missing"));
        }
    }
}
