using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;

namespace JalnoFen.Common.BaseClasses
{
    /// <summary>
    /// Process and path helpers for the base-classes assembly; they mirror those in CommonUtility.
    /// </summary>
    public class AVUtility
    {
        /// <summary>
        /// Return the string present in the current directory
        /// </summary>
        /// <returns></returns>
        public static string CurrentDirectory()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Returns the OS Version
        /// </summary>
        /// <returns></returns>
        public static string GetOSVersion()
        {
            int Version = Environment.OSVersion.Version.Major;

            switch (Version)
            {
                // Windows XP
                case 5:
                    return "Windows XP";
                //Windows Vista , Windows 7, Windows 8  
                case 6:
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        // Windows Vista
                        case 0:
                            return "Windows Vista";
                        // Windows 7
                        case 1:
                            return "Windows 7";
                        //Windows 8
                        case 2:
                            return "Windows 8";
                        default:
                            return "Windows Vista & above";
                    }
                default:
                    return "Unknown";
            }
        }

        public static string CurrentAssemblyLocation()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        public static bool LaunchCommandLineApp(string pro, string arg)
        {
            // Create the ProcessInfo object
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Process cmd starts or not
            startInfo.CreateNoWindow = true;
            // Not using system shell to start process
            startInfo.UseShellExecute = false;
            // The file name like notepad, cmd etc...
            startInfo.FileName = pro;
            // Redirect the output stream to catch on code, to suppress cmd window
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // cmd.exe /C dir - / means switch so which means perform the operation inside the quotes and exit cmd appl
            startInfo.Arguments = arg;

            try
            {
                // Create a new process
                using (Process exeProcess = Process.Start(startInfo))
                {
                    // set the window puch to hidden after process initiated, can be set before also
                    exeProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // Reading all output before WaitForExit keeps the redirected pipe from filling
                    // up and blocking the child process.
                    exeProcess.StandardOutput.ReadToEnd();
                    // Wait untill process exit
                    exeProcess.WaitForExit();
                }
                return true;
            }
            catch (Exception) { }
            // A start failure, such as a missing executable, gives false.
            return false;
        }

        public static bool LaunchCommandLineAppXP(string pro, string arg)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = pro;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.Arguments = arg;

            try
            {
                
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        public static bool SetFireWallStatus(int Status)
        {
            string FWPath = "\"" + CurrentDirectory() + @"\" + "FWUtility.exe" + "\"";
            string param = @" -s """ + Status + @"""";
            return LaunchCommandLineApp(FWPath, param);
        }
    }
}
