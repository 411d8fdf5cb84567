namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Threading;
    using Microsoft.Win32;
    using ROOT_KEY = cLightning.ROOT_KEY;

    /// <summary>
    /// The registry cleaner's scan: for each selected category it reads the registry and reports
    /// every value or key that points at nothing (a missing file, an unregistered CLSID or class,
    /// a missing service). Findings are raised through MatchItem and kept in Data; the scan
    /// itself changes nothing.
    /// </summary>
    public class cRegScan
    {
        private const string CurrentVersion = @"SOFTWARE\Microsoft\Windows\CurrentVersion";
        private const string ControlSet = @"SYSTEM\CurrentControlSet";
        private static readonly ROOT_KEY[] MachineAndUser = { ROOT_KEY.HKEY_LOCAL_MACHINE, ROOT_KEY.HKEY_CURRENT_USER };
        private static readonly char[] ArgumentBreaks = { ' ', ',' };
        private static readonly char[] NotInPaths = Path.GetInvalidPathChars().Concat(new[] { '*', '?' }).ToArray();

        public cRegScan()
        {
            Data = new List<ScanData>();
        }

        public event Action<int> ScanCount;
        public event Action<string> StatusChange;
        public event Action<string, string> CurrentPath;
        public event Action KeyCount;
        public event Action<string, string> LabelChange;
        public event Action<ROOT_KEY, string, string, string, RESULT_TYPE> MatchItem;
        public event Action<string> SubScanComplete;
        public event Action ProcessChange;
        public event RunWorkerCompletedEventHandler ProcessCompleted;
        public event Action ScanComplete;

        public bool ScanControl { get; set; }
        public bool ScanUser { get; set; }
        public bool ScanFile { get; set; }
        public bool ScanFont { get; set; }
        public bool ScanHelp { get; set; }
        public bool ScanSharedDll { get; set; }
        public bool ScanStartupEntries { get; set; }
        public bool ScanUninstallStrings { get; set; }
        public bool ScanVDM { get; set; }
        public bool ScanHistory { get; set; }
        public bool ScanDeep { get; set; }
        public bool ScanMru { get; set; }

        /// <summary>
        /// Every finding of the last scan.
        /// </summary>
        public List<ScanData> Data { get; set; }

        /// <summary>
        /// Runs the scan on a thread of its own and returns at once.
        /// </summary>
        public void AsyncScan()
        {
            new Thread(StartScan) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Scans the selected categories and returns when all are done.
        /// </summary>
        public void StartScan()
        {
            Data = new List<ScanData>();
            bool[] selected = { ScanControl, ScanUser, ScanFile, ScanFont, ScanHelp, ScanSharedDll, ScanStartupEntries, ScanUninstallStrings, ScanVDM, ScanHistory, ScanDeep, ScanMru };
            ScanCount?.Invoke(selected.Count(s => s));
            Category(ScanControl, "Scanning: System Control Classes", "CONTROL", CheckClassServers, CheckBrowserHelpers, CheckToolbars, CheckContextMenus, CheckNamespaces);
            Category(ScanUser, "Scanning: User Software", "USER", CheckUserSoftware, CheckSoundEvents);
            Category(ScanFile, "Scanning: Software Registrations", "SOFTWARE", CheckExtensions, CheckDocumentTypes);
            Category(ScanFont, "Scanning: System Fonts", "FONT", CheckFonts, CheckOldFonts);
            Category(ScanHelp, "Scanning: Registered Help Files", "HELP", CheckHelpFiles);
            Category(ScanSharedDll, "Scanning: Shared Libraries", "SHAREDDLL", CheckSharedDlls);
            Category(ScanStartupEntries, "Scanning: Startup Options", "STARTUP", CheckStartup);
            Category(ScanUninstallStrings, "Scanning: Installed Software", "UNINSTALL", CheckUninstall);
            Category(ScanVDM, "Scanning: Virtual Devices", "VDM", CheckVirtualDevices, CheckDeviceFilters, CheckDrivers);
            Category(ScanHistory, "Scanning: Application History", "HISTORY", CheckAppPaths, CheckUserAssist);
            Category(ScanDeep, "Scanning: Deep System Scan", "DEEP", CheckDeep);
            Category(ScanMru, "Scanning: Most Recently Used Lists", "MRU", CheckMru);
            ProcessCompleted?.Invoke(this, new RunWorkerCompletedEventArgs(null, null, false));
            ScanComplete?.Invoke();
        }

        /// <summary>
        /// Raises the status label and then the fix label ("FIX" appended) of every chosen category;
        /// the deletes themselves are the caller's, through cLightning.
        /// </summary>
        public void FakeFixRegistry(bool control, bool user, bool system, bool fonts, bool startup, bool install, bool virtualDevice, bool deep, bool history, bool help, bool library, bool mru)
        {
            bool[] chosen = { control, user, system, fonts, startup, install, virtualDevice, deep, history, help, library, mru };
            string[] labels = { "CONTROL", "USER", "SYSTEM", "FONTS", "STARTUP", "INSTALL", "VIRTUALDEVICE", "DEEP", "HISTORY", "HELP", "LIBRARY", "MRU" };
            for (int i = 0; i < labels.Length; i++)
            {
                if (chosen[i])
                {
                    StatusChange?.Invoke(labels[i]);
                    // The screen spells history's fix label "HISTORYLFIX".
                    StatusChange?.Invoke(labels[i] == "HISTORY" ? "HISTORYLFIX" : labels[i] + "FIX");
                }
            }
        }

        private void Category(bool selected, string label, string id, params Action[] checks)
        {
            if (!selected)
            {
                return;
            }
            StatusChange?.Invoke(label);
            LabelChange?.Invoke(id, label);
            foreach (Action check in checks)
            {
                check();
            }
            SubScanComplete?.Invoke(id);
            ProcessChange?.Invoke();
        }

        // HKCR\CLSID\{x}\InprocServer32 and LocalServer32: the server file named by the unnamed value.
        private void CheckClassServers()
        {
            EachSubKey(ROOT_KEY.HKEY_CLASSES_ROOT, "CLSID", (clsid, path) =>
            {
                foreach (string server in new[] { "InprocServer32", "LocalServer32" })
                {
                    CheckValue(ROOT_KEY.HKEY_CLASSES_ROOT, path + "\\" + server, string.Empty, RESULT_TYPE.SoftwareClassPaths);
                }
            });
        }

        // Browser helper objects: subkeys named by a CLSID that is not registered (a key each).
        private void CheckBrowserHelpers()
        {
            EachSubKey(ROOT_KEY.HKEY_LOCAL_MACHINE, CurrentVersion + @"\Explorer\Browser Helper Objects", (bho, path) =>
            {
                string clsid = Path.GetFileName(path);
                if (IsClsid(clsid) && !Registered(clsid))
                {
                    Match(ROOT_KEY.HKEY_LOCAL_MACHINE, path, null, clsid, RESULT_TYPE.InvalidBHO);
                }
            });
        }

        // Internet Explorer toolbars: values named by a CLSID that is not registered.
        private void CheckToolbars()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                foreach (string path in new[] { "", @"\WebBrowser", @"\ShellBrowser" })
                {
                    EachValue(root, @"SOFTWARE\Microsoft\Internet Explorer\Toolbar" + path, (key, name, text) =>
                    {
                        if (IsClsid(name) && !Registered(name))
                        {
                            Match(root, key, name, text, RESULT_TYPE.ToolbarEntries);
                        }
                    });
                }
            }
        }

        // Context-menu handlers whose unnamed value is a CLSID that is not registered.
        private void CheckContextMenus()
        {
            foreach (string type in new[] { "*", "AllFilesystemObjects", "Directory", @"Directory\Background", "Drive", "Folder" })
            {
                EachSubKey(ROOT_KEY.HKEY_CLASSES_ROOT, type + @"\shellex\ContextMenuHandlers", (handler, path) =>
                {
                    string clsid = handler.GetValue(string.Empty) as string;
                    if (IsClsid(clsid) && !Registered(clsid))
                    {
                        Match(ROOT_KEY.HKEY_CLASSES_ROOT, path, string.Empty, clsid, RESULT_TYPE.ContextMenuEntries);
                    }
                });
            }
        }

        // Explorer namespace items: subkeys named by a CLSID that is not registered (a key each).
        private void CheckNamespaces()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                foreach (string place in new[] { "Desktop", "MyComputer", "ControlPanel" })
                {
                    EachSubKey(root, CurrentVersion + @"\Explorer\" + place + @"\NameSpace", (item, path) =>
                    {
                        string clsid = Path.GetFileName(path);
                        if (IsClsid(clsid) && !Registered(clsid))
                        {
                            Match(root, path, null, clsid, RESULT_TYPE.MissingNSIEntries);
                        }
                    });
                }
            }
        }

        // HKCU\Software below the vendors' keys (not Microsoft's, not Classes): values naming a
        // program (.exe) that is missing.
        private void CheckUserSoftware()
        {
            using (RegistryKey software = Open(ROOT_KEY.HKEY_CURRENT_USER, "Software"))
            {
                if (software == null)
                {
                    return;
                }
                foreach (string vendor in software.GetSubKeyNames().Where(n => !n.Equals("Microsoft", StringComparison.OrdinalIgnoreCase) && !n.Equals("Classes", StringComparison.OrdinalIgnoreCase)))
                {
                    Walk(ROOT_KEY.HKEY_CURRENT_USER, @"Software\" + vendor, (key, name, text) =>
                    {
                        if (text != null && text.IndexOf(".exe", StringComparison.OrdinalIgnoreCase) >= 0 && Missing(text))
                        {
                            Match(ROOT_KEY.HKEY_CURRENT_USER, key, name, text, RESULT_TYPE.MissingSoftware);
                        }
                    });
                }
            }
        }

        // Sound events: HKCU\AppEvents\Schemes\Apps\{app}\{event}\{scheme}, the sound file in the
        // unnamed value.
        private void CheckSoundEvents()
        {
            EachSubKey(ROOT_KEY.HKEY_CURRENT_USER, @"AppEvents\Schemes\Apps", (app, appPath) =>
                EachSubKey(ROOT_KEY.HKEY_CURRENT_USER, appPath, (soundEvent, eventPath) =>
                    EachSubKey(ROOT_KEY.HKEY_CURRENT_USER, eventPath, (scheme, schemePath) =>
                        CheckValue(ROOT_KEY.HKEY_CURRENT_USER, schemePath, string.Empty, RESULT_TYPE.MissingSoundEvent))));
        }

        // File extensions (HKCR\.ext) whose ProgID, the unnamed value, is not registered.
        private void CheckExtensions()
        {
            EachSubKey(ROOT_KEY.HKEY_CLASSES_ROOT, string.Empty, (extension, path) =>
            {
                string progId = path.StartsWith(".") ? extension.GetValue(string.Empty) as string : null;
                if (!string.IsNullOrEmpty(progId) && !Exists(ROOT_KEY.HKEY_CLASSES_ROOT, progId))
                {
                    Match(ROOT_KEY.HKEY_CLASSES_ROOT, path, string.Empty, progId, RESULT_TYPE.MissingType);
                }
            });
        }

        // Document types (HKCR\{type}\shell\open\command) whose program is missing.
        private void CheckDocumentTypes()
        {
            using (RegistryKey classes = Open(ROOT_KEY.HKEY_CLASSES_ROOT, string.Empty))
            {
                foreach (string type in classes == null ? new string[0] : classes.GetSubKeyNames().Where(n => !n.StartsWith(".")))
                {
                    CheckValue(ROOT_KEY.HKEY_CLASSES_ROOT, type + @"\shell\open\command", string.Empty, RESULT_TYPE.DocumentTypeEntries);
                }
            }
        }

        // Fonts (HKLM, and HKCU's per-user fonts) whose file is missing; a bare file name is in the
        // fonts folder.
        private void CheckFonts()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                EachValue(root, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", (key, name, text) =>
                {
                    if (Missing(FontFile(text)))
                    {
                        Match(root, key, name, text, RESULT_TYPE.MissingFonts);
                    }
                });
            }
        }

        // The fonts key of old Windows (HKLM\...\CurrentVersion\Fonts): reported as a key when it
        // lists fonts and every one of their files is missing.
        private void CheckOldFonts()
        {
            const string path = CurrentVersion + @"\Fonts";
            using (RegistryKey key = Open(ROOT_KEY.HKEY_LOCAL_MACHINE, path))
            {
                if (key != null && key.ValueCount > 0 && key.GetValueNames().All(n => Missing(FontFile(key.GetValue(n) as string))))
                {
                    Match(ROOT_KEY.HKEY_LOCAL_MACHINE, path, null, string.Empty, RESULT_TYPE.OldFonts);
                }
            }
        }

        // Help and HTML Help: the value names a help file, its data the folder that holds it.
        private void CheckHelpFiles()
        {
            foreach (string list in new[] { "Help", "HTML Help" })
            {
                EachValue(ROOT_KEY.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows\" + list, (key, name, text) =>
                {
                    string file = text == null || text.EndsWith(name, StringComparison.OrdinalIgnoreCase) ? text : text.TrimEnd('\\', '/') + Path.DirectorySeparatorChar + name;
                    if (Missing(file))
                    {
                        Match(ROOT_KEY.HKEY_LOCAL_MACHINE, key, name, text, RESULT_TYPE.BadHelpFiles);
                    }
                });
            }
        }

        // SharedDLLs: the value names are the files.
        private void CheckSharedDlls()
        {
            using (RegistryKey key = Open(ROOT_KEY.HKEY_LOCAL_MACHINE, CurrentVersion + @"\SharedDLLs"))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    if (Missing(name))
                    {
                        Match(ROOT_KEY.HKEY_LOCAL_MACHINE, CurrentVersion + @"\SharedDLLs", name, Convert.ToString(key.GetValue(name)), RESULT_TYPE.BrokenSharedDLL);
                    }
                }
            }
        }

        // Run (BrokenStartupLocations) and RunOnce (UnwantedStartups) of HKLM and HKCU.
        private void CheckStartup()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                CheckValues(root, CurrentVersion + @"\Run", RESULT_TYPE.BrokenStartupLocations);
                CheckValues(root, CurrentVersion + @"\RunOnce", RESULT_TYPE.UnwantedStartups);
            }
        }

        // Uninstall entries of HKLM and HKCU: a missing InstallLocation folder or uninstall program.
        private void CheckUninstall()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                EachSubKey(root, CurrentVersion + @"\Uninstall", (entry, path) =>
                {
                    CheckValue(root, path, "InstallLocation", RESULT_TYPE.BrokenInstallLocations);
                    CheckValue(root, path, "UninstallString", RESULT_TYPE.IncorrectUninstallEntries);
                });
            }
        }

        // Virtual device drivers: each missing path of the VDD multi-string (reported as "VDD").
        private void CheckVirtualDevices()
        {
            const string path = ControlSet + @"\Control\VirtualDeviceDrivers";
            using (RegistryKey key = Open(ROOT_KEY.HKEY_LOCAL_MACHINE, path))
            {
                foreach (string driver in key?.GetValue("VDD") as string[] ?? new string[0])
                {
                    if (Missing(driver))
                    {
                        Match(ROOT_KEY.HKEY_LOCAL_MACHINE, path, "VDD", driver, RESULT_TYPE.VirtualDevicesCleanup);
                    }
                }
            }
        }

        // Device classes' UpperFilters and LowerFilters naming a service that isn't there.
        private void CheckDeviceFilters()
        {
            EachSubKey(ROOT_KEY.HKEY_LOCAL_MACHINE, ControlSet + @"\Control\Class", (deviceClass, path) =>
            {
                foreach (string list in new[] { "UpperFilters", "LowerFilters" })
                {
                    foreach (string service in deviceClass.GetValue(list) as string[] ?? new string[0])
                    {
                        if (service.Length > 0 && !Exists(ROOT_KEY.HKEY_LOCAL_MACHINE, ControlSet + @"\Services\" + service))
                        {
                            Match(ROOT_KEY.HKEY_LOCAL_MACHINE, path, list, service, RESULT_TYPE.DeviceUpperLowerFilters);
                        }
                    }
                }
            });
        }

        // Services whose ImagePath program or driver is missing.
        private void CheckDrivers()
        {
            EachSubKey(ROOT_KEY.HKEY_LOCAL_MACHINE, ControlSet + @"\Services", (service, path) =>
                CheckValue(ROOT_KEY.HKEY_LOCAL_MACHINE, path, "ImagePath", RESULT_TYPE.BrokenDeviceDrivers));
        }

        // App Paths of HKLM and HKCU: the program in the unnamed value.
        private void CheckAppPaths()
        {
            foreach (ROOT_KEY root in MachineAndUser)
            {
                EachSubKey(root, CurrentVersion + @"\App Paths", (program, path) =>
                    CheckValue(root, path, string.Empty, RESULT_TYPE.BrokenSoftware));
            }
        }

        // UserAssist history: value names are ROT13-encoded program paths.
        private void CheckUserAssist()
        {
            EachSubKey(ROOT_KEY.HKEY_CURRENT_USER, CurrentVersion + @"\Explorer\UserAssist", (list, path) =>
                EachValue(ROOT_KEY.HKEY_CURRENT_USER, path + @"\Count", (key, name, text) =>
                {
                    string program = Rot13(name);
                    if (Missing(program))
                    {
                        Match(ROOT_KEY.HKEY_CURRENT_USER, key, name, program, RESULT_TYPE.UserAssistEntries);
                    }
                }));
        }

        // Every string value below HKLM\SOFTWARE that is an absolute path that is missing.
        private void CheckDeep()
        {
            Walk(ROOT_KEY.HKEY_LOCAL_MACHINE, "SOFTWARE", (key, name, text) =>
            {
                if (Missing(text))
                {
                    Match(ROOT_KEY.HKEY_LOCAL_MACHINE, key, name, text, RESULT_TYPE.DeepScan);
                }
            });
        }

        // Most-recently-used lists (keys below HKCU\Software\Microsoft with "MRU" in their path):
        // entries naming a missing file, after Office's "[...]*" prefix and RunMRU's "\1" ending.
        private void CheckMru()
        {
            Walk(ROOT_KEY.HKEY_CURRENT_USER, @"Software\Microsoft", (key, name, text) =>
            {
                if (text == null || key.IndexOf("MRU", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return;
                }
                string file = text.Substring(text.LastIndexOf('*') + 1);
                file = file.EndsWith(@"\1") ? file.Substring(0, file.Length - 2) : file;
                if (Missing(file))
                {
                    Match(ROOT_KEY.HKEY_CURRENT_USER, key, name, text, RESULT_TYPE.InvalidMRUList);
                }
            });
        }

        private void CheckValues(ROOT_KEY root, string path, RESULT_TYPE id)
        {
            EachValue(root, path, (key, name, text) =>
            {
                if (Missing(text))
                {
                    Match(root, key, name, text, id);
                }
            });
        }

        private void CheckValue(ROOT_KEY root, string path, string name, RESULT_TYPE id)
        {
            using (RegistryKey key = Open(root, path))
            {
                string text = key?.GetValue(name) as string;
                if (Missing(text))
                {
                    Match(root, path, name, text, id);
                }
            }
        }

        /// <summary>
        /// Reports a finding. A whole key passes a null value name and is reported with ""; a key's
        /// unnamed value ("") is reported as "Default".
        /// </summary>
        private void Match(ROOT_KEY root, string key, string value, string data, RESULT_TYPE id)
        {
            value = value == null ? string.Empty : value.Length == 0 ? "Default" : value;
            Data.Add(new ScanData(root, key, value, data, string.Empty, string.Empty, 0, (int)id));
            MatchItem?.Invoke(root, key, value, data, id);
        }

        /// <summary>
        /// Opens a key for reading and reports it as visited; null when it is missing or can't be
        /// opened.
        /// </summary>
        private RegistryKey Open(ROOT_KEY root, string path)
        {
            RegistryKey key;
            try
            {
                key = cLightning.Hive(root).OpenSubKey(path);
            }
            catch (SecurityException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            if (key != null)
            {
                CurrentPath?.Invoke(root.ToString(), path);
                KeyCount?.Invoke();
            }
            return key;
        }

        // Calls check with each subkey of path that opens, and its full path.
        private void EachSubKey(ROOT_KEY root, string path, Action<RegistryKey, string> check)
        {
            using (RegistryKey list = Open(root, path))
            {
                foreach (string name in list == null ? new string[0] : list.GetSubKeyNames())
                {
                    string subPath = path.Length == 0 ? name : path + "\\" + name;
                    using (RegistryKey key = Open(root, subPath))
                    {
                        if (key != null)
                        {
                            check(key, subPath);
                        }
                    }
                }
            }
        }

        // Calls check with the key's path, each value's name and its text (null when not a string).
        private void EachValue(ROOT_KEY root, string path, Action<string, string, string> check)
        {
            using (RegistryKey key = Open(root, path))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    check(path, name, key.GetValue(name) as string);
                }
            }
        }

        // EachValue for path and every key below it, each key opened once.
        private void Walk(ROOT_KEY root, string path, Action<string, string, string> check)
        {
            using (RegistryKey key = Open(root, path))
            {
                if (key == null)
                {
                    return;
                }
                foreach (string name in key.GetValueNames())
                {
                    check(path, name, key.GetValue(name) as string);
                }
                foreach (string name in key.GetSubKeyNames())
                {
                    Walk(root, path + "\\" + name, check);
                }
            }
        }

        private static bool Exists(ROOT_KEY root, string path)
        {
            using (RegistryKey key = cLightning.Hive(root).OpenSubKey(path))
            {
                return key != null;
            }
        }

        private static bool IsClsid(string text)
        {
            Guid clsid;
            return text != null && text.StartsWith("{") && Guid.TryParse(text, out clsid);
        }

        private static bool Registered(string clsid)
        {
            return Exists(ROOT_KEY.HKEY_CLASSES_ROOT, @"CLSID\" + clsid);
        }

        // A font value's file: a bare file name lies in the fonts folder.
        private static string FontFile(string text)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            return text == null || text.IndexOfAny(new[] { '\\', '/' }) >= 0 || folder.Length == 0 ? text : folder + Path.DirectorySeparatorChar + text;
        }

        private static string Rot13(string text)
        {
            return new string(text.Select(c => c >= 'a' && c <= 'z' ? (char)('a' + (c - 'a' + 13) % 26) : c >= 'A' && c <= 'Z' ? (char)('A' + (c - 'A' + 13) % 26) : c).ToArray());
        }

        /// <summary>
        /// True when text, environment variables expanded, names an absolute path (quoted, or
        /// followed by arguments or ",index") and no such file or folder exists. Anything that is
        /// not an absolute path is not missing.
        /// </summary>
        private static bool Missing(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            string path = Environment.ExpandEnvironmentVariables(text).Trim();
            if (path.StartsWith("\""))
            {
                int end = path.IndexOf('"', 1);
                path = end < 0 ? path.Substring(1) : path.Substring(1, end - 1);
                return Absolute(path) && !File.Exists(path) && !Directory.Exists(path);
            }
            int quote = path.IndexOf('"');
            path = quote < 0 ? path : path.Substring(0, quote).TrimEnd();
            if (!Absolute(path) || File.Exists(path) || Directory.Exists(path))
            {
                return false;
            }
            // Unquoted, the path may hold spaces: every part ending before a space or comma is
            // tried as the file, the rest taken as arguments.
            for (int i = path.LastIndexOfAny(ArgumentBreaks); i > 0; i = path.LastIndexOfAny(ArgumentBreaks, i - 1))
            {
                if (File.Exists(path.Substring(0, i)))
                {
                    return false;
                }
            }
            return true;
        }

        // No wildcards. Rooted is not enough on Windows, where "\x" and "/s" are rooted on the
        // current drive: there a drive ("C:\") or a share ("\\") must lead.
        private static bool Absolute(string path)
        {
            return path.IndexOfAny(NotInPaths) < 0 && Path.IsPathRooted(path)
                && (Path.VolumeSeparatorChar == '/' || path.StartsWith(@"\\") || (path.Length > 2 && path[1] == ':' && (path[2] == '\\' || path[2] == '/')));
        }
    }
}
