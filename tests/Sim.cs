/*
 * Test fixture for the module stand-in (stubs/modsim/modsim.py): writes the profile a test gives,
 * starts the stand-in on it in a temp folder, points the program at its ptys (DCON_COM_PATH) and
 * stops it on Dispose.
 *
 * Mono's SerialPort opens a pty only with the preload library in the environment of `dotnet test`:
 *     bash stubs/build.sh    (gcc -shared -fPIC -o out/libptymodem.so stubs/preload/ptymodem.c -ldl)
 *     LD_PRELOAD=$PWD/out/libptymodem.so MONO_IOMAP=all dotnet test tests/DCON.Tests.csproj
 *
 * The program's ports are static (IOAPI), so the tests run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LANNOTRA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCON.Tests
{
    public sealed class Sim : IDisposable
    {
        public readonly string Dir;
        private readonly Process proc;

        /// <summary>
        /// The repository root: the folder above out/, where the test assembly is built (the
        /// runner may run a shadow copy, so its code base and base folder are tried too).
        /// </summary>
        public static string RepoRoot
        {
            get
            {
                foreach (string start in new[] { new Uri(typeof(Sim).Assembly.CodeBase).LocalPath,
                    typeof(Sim).Assembly.Location, AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
                {
                    string dir = start;
                    while (!string.IsNullOrEmpty(dir) && !File.Exists(Path.Combine(dir, "stubs", "modsim", "modsim.py")))
                        dir = Path.GetDirectoryName(dir);
                    if (!string.IsNullOrEmpty(dir)) return dir;
                }
                throw new DirectoryNotFoundException("no stubs/modsim/modsim.py above the test assembly");
            }
        }

        public Sim(string profileJson)
        {
            Dir = Path.Combine(Path.GetTempPath(), "modsim-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string profile = Path.Combine(Dir, "profile.json");
            File.WriteAllText(profile, profileJson);
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "\"" + Path.Combine(RepoRoot, "stubs", "modsim", "modsim.py") + "\" \"" + profile + "\" \"" + Dir + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            proc = Process.Start(psi);
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(Dir, "ready")); i++)
            {
                if (proc.HasExited) throw new InvalidOperationException("modsim.py ended: exit code " + proc.ExitCode);
                Thread.Sleep(50);
            }
            if (!File.Exists(Path.Combine(Dir, "ready"))) throw new TimeoutException("modsim.py made no ports");
            Environment.SetEnvironmentVariable("DCON_COM_PATH", Path.Combine(Dir, "COM{0}"));
        }

        public void Dispose()
        {
            for (int port = 0; port <= 16; port++) IOAPI.uart_Close(port);
            try { if (!proc.HasExited) { proc.Kill(); proc.WaitForExit(2000); } } catch (Exception) { }
            Environment.SetEnvironmentVariable("DCON_COM_PATH", null);
            try { Directory.Delete(Dir, true); } catch (Exception) { }
            DropScreenHandlers();
        }

        /// <summary>
        /// Unhooks from EventCenter the screens and controls a test made and did not close: a screen
        /// shows EventCenter's errors in a message box, which would stop a later test's unattended run.
        /// </summary>
        public static void DropScreenHandlers()
        {
            foreach (System.Reflection.FieldInfo f in typeof(EventCenter).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                Delegate d = f.GetValue(null) as Delegate;
                if (d == null) continue;
                foreach (Delegate h in d.GetInvocationList())
                    if (h.Target is System.Windows.Forms.Control) d = Delegate.Remove(d, h);
                f.SetValue(null, d);
            }
        }
    }
}
