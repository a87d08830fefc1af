using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using TORBEDOR.Information.Collector.Facade;
using Xunit;

namespace TORBEDOR.Information.Collector.Tests
{
    // One class, so the tests that change the registry or start vmtoolsd never run beside another.
    public class CollectorTests
    {
        private const string NetFrameworkKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
        private const string PowershellEngineKey = @"SOFTWARE\Microsoft\PowerShell\3\PowerShellEngine";

        [Fact]
        public void WindowLoadGivesEveryBoxItsTextAndColour()
        {
            var ok = Color.FromArgb(39, 174, 96);
            var err = Color.FromArgb(231, 76, 60);
            using (var window = new Collector())
            {
                // Show raises the Load event, and the boxes are checked only after it.
                window.Show();
                foreach (var name in new[] { "NetVersionTextBox", "VmwareToolsTextBox", "MachineDomainTextBox",
                             "PowershellVersionTextBox", "PowershellRemotingTextBox" })
                {
                    // The indexer gives null for an unknown name, so a renamed box fails here.
                    var box = window.Controls[name];
                    Assert.False(string.IsNullOrEmpty(box.Text), name);
                    Assert.True(box.BackColor == ok || box.BackColor == err, name + ": " + box.BackColor);
                }
                Assert.Equal(ok, window.Controls["MachineDomainTextBox"].BackColor);
            }
        }

        [Fact]
        public void DotNetCheckPassesFromRelease379893()
        {
            // Two values one apart pin the threshold exactly: 379893 passes and 379892 fails.
            WithRegistryValue(NetFrameworkKey, "Release", 379893,
                () => Assert.True(new CollectorFacade().CollectData().DotNetVersionSupported));
            WithRegistryValue(NetFrameworkKey, "Release", 379892,
                () => Assert.False(new CollectorFacade().CollectData().DotNetVersionSupported));
        }

        [Fact]
        public void PowershellVersionIsTheMajorPartOrZeroWhenMissing()
        {
            // Only the part before the first dot counts, so "5.1.14393" gives 5.
            WithRegistryValue(PowershellEngineKey, "PowerShellVersion", "5.1.14393",
                () => Assert.Equal(5, new CollectorFacade().CollectData().PowershellVersion));
            WithRegistryValue(PowershellEngineKey, "PowerShellVersion", null,
                () => Assert.Equal(0, new CollectorFacade().CollectData().PowershellVersion));
        }

        [Fact]
        public void VmwareToolsRunsOnlyWhileVmtoolsdDoes()
        {
            var vmtoolsd = Path.Combine(Path.GetTempPath(), "vmtoolsd");
            // The process name comes from the file name, so this copy of sleep shows up as
            // vmtoolsd.
            File.Copy("/bin/sleep", vmtoolsd, true);
            using (var process = Process.Start(vmtoolsd, "60"))
            {
                Assert.True(new CollectorFacade().CollectData().VmwareToolsRunning);
                process.Kill();
                // Waiting for exit keeps the killed process from still being listed at the next
                // check.
                process.WaitForExit();
            }
            Assert.False(new CollectorFacade().CollectData().VmwareToolsRunning);
        }

        [Fact]
        public void PowershellRemotingIsDisabledWithoutWinRm()
        {
            // Expects a host where WinRM is not running.
            Assert.False(new CollectorFacade().CollectData().PowershellRemotingEnabled);
        }

        // Sets the value (null deletes it) for the check, then puts back what was there.
        private static void WithRegistryValue(string subKey, string name, object value, Action check)
        {
            // A missing value reads as null, so restoring it deletes the value again.
            var old = Registry.LocalMachine.CreateSubKey(subKey).GetValue(name);
            SetRegistryValue(subKey, name, value);
            try
            {
                check();
            }
            finally
            {
                // Restores the value even when the assertion throws.
                SetRegistryValue(subKey, name, old);
            }
        }

        private static void SetRegistryValue(string subKey, string name, object value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(subKey))
            {
                // Passing false means a value that is already absent does not throw.
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }
    }
}
