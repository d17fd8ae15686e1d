using System;
using System.Diagnostics;
using System.IO;
using ELVELIA;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ELVELIA.Tests
{
    /// <summary>
    /// Starts the receiver stand-in (stubs/receiver/receiver) once per test run and points the
    /// program's settings at it.
    /// </summary>
    internal static class Receiver
    {
        private static bool _started;

        /// <summary>A loopback address that nothing listens on: the receiver is unreachable.</summary>
        public const string Unreachable = "127.0.0.2";

        public static string RepoDir
        {
            get
            {
                foreach (object a in typeof(Receiver).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false))
                {
                    System.Reflection.AssemblyMetadataAttribute m = (System.Reflection.AssemblyMetadataAttribute)a;
                    if (m.Key == "RepoDir")
                        return Path.GetFullPath(m.Value);
                }
                return null;
            }
        }

        /// <summary>The stand-in's state folder; its sandbox root is the folder "root" in it.</summary>
        public static string State
        {
            get { return Environment.GetEnvironmentVariable("RECEIVER_STATE") ?? "/tmp/elvelia-receiver"; }
        }

        /// <summary>A file of the receiver, as this machine sees it.</summary>
        public static string HostPath(string path)
        {
            return Path.Combine(State, "root", path);
        }

        public static void Start()
        {
            if (!_started)
            {
                // Mono's file dialogs open on the desktop folder and stop with a message box
                // when it does not exist.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                // The payload archives go where the program looks for them: under dotnet test
                // that is the test host's folder.
                Run("start --apps \"" + System.Windows.Forms.Application.StartupPath + "\"");
                _started = true;
            }
            Common.IpAddress = "127.0.0.1";
            Common.TelnetUsername = "root";
            Common.TelnetPassword = "";
            Common.FtpUsername = "root";
            Common.FtpPassword = "";
        }

        /// <summary>The stand-in started anew with options, e.g. "--no-ftp"; "" for the usual one.</summary>
        public static void Restart(string options)
        {
            Run("stop");
            Run("start " + options + " --apps \"" + System.Windows.Forms.Application.StartupPath + "\"");
            Start();
        }

        /// <summary>Runs the command on the receiver over telnet and returns its output lines.</summary>
        public static string[] Shell(string cmd)
        {
            TelnetConnection tn = Common.GetTelnetConnection();
            try
            {
                return Common.GetTelnetResponseFromCommand(tn, cmd);
            }
            finally
            {
                tn.Disconnect();
            }
        }

        /// <summary>Runs the stand-in's command with the given arguments and returns its output.</summary>
        public static string Run(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("/bin/bash",
                "-c '\"$0\" \"$@\" 2>&1' \"" + Path.Combine(RepoDir, "stubs", "receiver", "receiver") + "\" " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process p = Process.Start(psi);
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new Exception("receiver " + args + " failed: " + output);
            return output;
        }
    }
}
