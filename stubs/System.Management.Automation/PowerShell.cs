// Stand-in for Windows PowerShell's hosting assembly, which does not load for net48 under Mono.
// It keeps only the members the collector calls and hands each script to real PowerShell, the
// pwsh on PATH, throwing when the script fails as the real Invoke does.
using System.Diagnostics;
using System.Text;

namespace System.Management.Automation
{
    public sealed class PowerShell : IDisposable
    {
        private readonly StringBuilder script = new StringBuilder();

        private PowerShell()
        {
        }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        public PowerShell AddScript(string script)
        {
            this.script.AppendLine(script);
            return this;
        }

        /// <summary>
        /// Runs the script as pwsh -NoProfile -NonInteractive -OutputFormat Text -EncodedCommand (the
        /// script in UTF-16 base64, so it needs no quoting); a non-zero exit throws with its error text.
        /// </summary>
        public void Invoke()
        {
            var encoded = Convert.ToBase64String(Encoding.Unicode.GetBytes(script.ToString()));
            var start = new ProcessStartInfo("pwsh", "-NoProfile -NonInteractive -OutputFormat Text -EncodedCommand " + encoded)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(error.Result);
                }
            }
        }

        // Each Invoke's process is already disposed; there is no runspace to release.
        public void Dispose()
        {
        }
    }
}
