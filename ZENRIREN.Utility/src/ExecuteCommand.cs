using System.Diagnostics;

namespace ZENRIREN.Utility
{
    public static class ExecuteCommand
    {
        /// <summary>
        /// Runs a command line in a command interpreter, after switching to the drive and folder
        /// given, so that redirects such as "&gt; file" work. What the interpreter prints is
        /// returned in output.
        /// </summary>
        public static void StartCmd(string workingDirectory, string command, string drive, out string output)
        {
            var info = new ProcessStartInfo("cmd.exe")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(info))
            {
                process.StandardInput.WriteLine(drive.TrimEnd('\\'));
                process.StandardInput.WriteLine("cd \"" + workingDirectory + "\"");
                process.StandardInput.WriteLine(command);
                process.StandardInput.WriteLine("exit");
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }
    }
}
