using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using JalnoFen.Common.Utility;

namespace JalnoFen.Views
{
    /// <summary>
    /// Helper class to identify the junk, empty and temporary files present in the system.
    /// 
    /// Contains methods to extract the information on various file types and extentions from different directories in the 
    /// system. Also it raises events that report the progress of the search and of the deletion of the junk, empty and
    /// temporary files.
    /// </summary>
    public class JunkHelper
    {
        #region Definition

        /// <summary>
        /// Public delegates to handle various events occuring during identification of the junk and empty files.
        /// </summary>
        public delegate void JunkFilesCountChangeDelegate(int count);
        public delegate void CurrentPathDelegate(string path);
        public delegate void IOStatusChangeDelegate(string label);
        #endregion

        #region EventHandler

        /// <summary>
        /// Event handler for the count of junk and empty files has changed
        /// </summary>
        [Description("Processing status has changed")]
        public event JunkFilesCountChangeDelegate JunkCountStatus;
        /// <summary>
        /// Event handler for path has changed
        /// </summary>
        [Description("Current processing path")]
        public event CurrentPathDelegate CurrentPath;
        /// <summary>
        /// Event handler for processing has changed
        /// </summary>
        [Description("Processing status has changed")]
        public event IOStatusChangeDelegate IOStatusChange;
        private string filepathInternet;
        private string filepathRecycle;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the array of Junk files extracted
        /// </summary>
        public FileInfo[] arr { get; set; }


        public int totalJunkCount { get; set; }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Navigate through the directory structure of the computer and identify the junknempty files.
        /// 
        /// Finds the if any empty and junk file is present in the directories under
        /// 1. Windows Directory 2.Documents and Settings/ User/ Temporary Internet files
        /// 3. Memory Dump  4. Minidump 5. Recycle bin 6. Temporary storage 
        /// </summary>
        /// <returns>List of junk and empty files present in the system.</returns>
        public List<JunkMetaData> GetJunkItems()
        {
            // Junkcounter and objColl are instance fields reset on every scan, so two scans
            // running at once on the same instance would share them. A list returned by an earlier
            // call is not touched, because a new list is created here.
            Junkcounter = 0;
            // Create collection object for meta info        
            objColl = new List<JunkMetaData>();

            // 1. Window directory , temporary storage
            try
            {
                DirectoryInfo objWiDirInfo = new DirectoryInfo(filepath);
                if (objWiDirInfo.Exists)
                {
                    // GetFiles with AllDirectories fails the whole call if any subfolder cannot be
                    // read, so one denied folder drops every file in this location. Each location
                    // therefore has its own try block, so a failure here never stops the locations
                    // after it.
                    FileInfo[] objWindowDirFileInfo = objWiDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objWindowDirFileInfo);

                    // CurrentPath is raised only after the files are listed. If it has no
                    // subscriber, the exception lands in the catch after the entries were added
                    // and skips this location's sleep.
                    CurrentPath(filepath);
                    Thread.Sleep(threadsleepcounter);
                } 
            }
            catch {}
            // 2.Downloaded Program files

            Thread.Sleep(threadsleepcounter);
            try
            {
                DirectoryInfo objWiAppDirInfo = new DirectoryInfo(filepathprogram);
                if (objWiAppDirInfo.Exists)
                {
                    FileInfo[] objWindowApplicationDirFileInfo = objWiAppDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objWindowApplicationDirFileInfo);

                    CurrentPath(filepathprogram);
                    Thread.Sleep(threadsleepcounter);          
                }
            }
            catch {
            }

            //4 Temporary Internet Files
            try
            {
                // Only these two exact strings from GetOSVersion select the AppData layout. Any
                // other value takes the older Local Settings path.
                if (CommonUtility.GetOSVersion() == "Windows 7" || CommonUtility.GetOSVersion() == "Windows Vista")
                   
                {
                     filepathInternet = 
                        (Environment.GetEnvironmentVariable("userprofile")) + "\\AppData\\Local\\Microsoft\\Windows\\Temporary Internet Files\\";
                }
                else
                {
                    filepathInternet = (Environment.GetEnvironmentVariable("userprofile")) + "\\Local Settings\\Temporary Internet Files\\"; 
                }
                DirectoryInfo objTempInterNetDirInfo = new DirectoryInfo(filepathInternet);
                if (objTempInterNetDirInfo.Exists)
                {
                    FileInfo[] objTempInterNetDirFileInfo = objTempInterNetDirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objTempInterNetDirFileInfo);
                    CurrentPath(filepathInternet);
                    Thread.Sleep(threadsleepcounter);                         
                }
            }
            catch {}
            //5. memeory dump File
            try
            {
                // A one-element array lets the single file go through the same IterateFileInfo
                // path as folder listings.
                FileInfo[] fileInfoList = new FileInfo[1];
                if (File.Exists(fileMemoryDump))
                {
                    fileInfoList[0] = new FileInfo(fileMemoryDump);
                    IterateFileInfo(fileInfoList);
                    CurrentPath(fileMemoryDump);
                }
                Thread.Sleep(threadsleepcounter); 
            }
            catch {}
            //6. Mini dump memory File
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(fileMiniDump);
                if (dirInfo.Exists)
                {
                    FileInfo[] dumpFileList = dirInfo.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(dumpFileList);
                    CurrentPath(fileMiniDump);
                    Thread.Sleep(threadsleepcounter);           
                }
            }
            catch{}
            //7. Recycler
            try
            {
                if (CommonUtility.GetOSVersion() == "Windows 7" || CommonUtility.GetOSVersion() == "Windows Vista")
                {
                    // On the AppData layout the bin is $Recycle.Bin on the system drive, otherwise
                    // Recycler. The listing includes every user's subfolder that can be read;
                    // another user's folder that is denied is skipped.
                    filepathRecycle = (Environment.GetEnvironmentVariable("Systemdrive")) + "\\$Recycle.Bin";
                }
                else
                {
                     filepathRecycle = (Environment.GetEnvironmentVariable("Systemdrive")) + "\\Recycler";
                }
                DirectoryInfo objRcycleInfo = new DirectoryInfo(filepathRecycle);
                if (objRcycleInfo.Exists)
                {
                    FileInfo[] objRecyleFileInfo = objRcycleInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly);
                    IterateFileInfo(objRecyleFileInfo);
                    foreach (DirectoryInfo userBin in objRcycleInfo.GetDirectories())
                    {
                        try { IterateFileInfo(userBin.GetFiles("*.*", SearchOption.AllDirectories)); }
                        catch (UnauthorizedAccessException) { }
                    }
                    CurrentPath(filepathRecycle);
                    Thread.Sleep(threadsleepcounter);
                }
            }
            catch{}
            //8 Hibernation File (c:\hiberfil.sys)
            try
            {
                FileInfo[] fileInfoListHibernate = new FileInfo[1];
                if (File.Exists(filepathHibernate))
                {
                    fileInfoListHibernate[0] = new FileInfo(filepathHibernate);
                    IterateFileInfo(fileInfoListHibernate);
                    CurrentPath(filepathHibernate);
                }
                Thread.Sleep(threadsleepcounter); 
            }
            catch{}
            //10 Local Temp User
            try
            {
                DirectoryInfo objtemp = new DirectoryInfo(filepathTemp);
                if (objtemp.Exists)
                {
                    FileInfo[] objLocalTempInfo = objtemp.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objLocalTempInfo);
                    CurrentPath(filepathTemp);
                    Thread.Sleep(threadsleepcounter); 
                } 
            }
            catch{
            }
            //11 Application Mini Dump
            try
            {
                DirectoryInfo objMinidump = new DirectoryInfo(filepathErrorReportArchive);
                if (objMinidump.Exists)
                {
                    FileInfo[] objminidumpInfo = objMinidump.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objminidumpInfo);
                    CurrentPath(filepathErrorReportArchive);
                    Thread.Sleep(threadsleepcounter); 
                } 
            }
            catch{
            }

            //11 Application Mini Dump
            try
            {
                DirectoryInfo objMinidump = new DirectoryInfo(filepathErrorReportQueue);
                if (objMinidump.Exists)
                {
                    FileInfo[] objminidumpInfo = objMinidump.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objminidumpInfo);
                    CurrentPath(filepathErrorReportQueue);
                    Thread.Sleep(threadsleepcounter);
                } 
            }
            catch{
            }
            //11 Application Mini Dump
            try
            {
                DirectoryInfo objMinidump = new DirectoryInfo(filepathAllUserErrorReportArchive);
                if (objMinidump.Exists)
                {
                    FileInfo[] objminidumpInfo = objMinidump.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objminidumpInfo);
                    CurrentPath(filepathAllUserErrorReportArchive);
                    Thread.Sleep(threadsleepcounter); 
                } 
            }
            catch{
            }
            //11 Application Mini Dump
            try
            {
                DirectoryInfo objMinidump = new DirectoryInfo(filepathAllUserErrorReportQueue);
                if (objMinidump.Exists)
                {
                    FileInfo[] objminidumpInfo = objMinidump.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objminidumpInfo);
                      CurrentPath(filepathAllUserErrorReportQueue);
                      Thread.Sleep(threadsleepcounter);  
                } 
            }
            catch{
            }
            //6 Obsolete file extention
            Thread.Sleep(threadsleepcounter); 
            try
            {
                // Here the path is reported before the search, unlike the other locations.
                CurrentPath(Environment.GetEnvironmentVariable("WINDIR"));
                DirectoryInfo objObsoleteFileInfo = new DirectoryInfo(Environment.GetEnvironmentVariable("WINDIR"));
                if (objObsoleteFileInfo.Exists)
                {
                    // Only *.tmp files directly in WINDIR are taken; subfolders are not searched
                    // here.
                    FileInfo[] fileList = objObsoleteFileInfo.GetFiles("*.tmp", SearchOption.TopDirectoryOnly);
                    IterateFileInfo(fileList);
                     Thread.Sleep(threadsleepcounter);
                }
            }
            catch
            {
            }
            Thread.Sleep(threadsleepcounter); 
            //11 Bad clusters (c:\*.chk)
            try
            {
                CurrentPath(Environment.GetEnvironmentVariable("Systemdrive"));
                // Only the root of drive C: is searched, one level deep, for *.chk entries.
                DirectoryInfo objBadClusterInfo = new DirectoryInfo("c:\\");
                if (objBadClusterInfo.Exists)
                {
                    FileSystemInfo[] objBadFileInfo = objBadClusterInfo.GetFileSystemInfos("*.chk");
                    IterateFileInfo(objBadFileInfo);
                    Thread.Sleep(threadsleepcounter);
                }
            }
            catch
            {
            }
            Thread.Sleep(threadsleepcounter); 
            //12 Backup Windows Folder
            try
            {
                DirectoryInfo objWinOldFile = new DirectoryInfo(filepathWindowsOld);
                if (objWinOldFile.Exists)
                {
                    FileInfo[] objWinOldFileDir = objWinOldFile.GetFiles("*.*", SearchOption.AllDirectories);
                    IterateFileInfo(objWinOldFileDir);
                    CurrentPath(filepathWindowsOld);
                    Thread.Sleep(threadsleepcounter);
                }
            }
            catch
            {
            }
            return objColl;
        }

        /// <summary>
        /// Math function calculating the cube of the input 
        /// </summary>
        /// <param name="number">Number to find the cube</param>
        /// <returns></returns>
        public double CalculateCube(int number)
        {
            // Math.Pow works in double, so large inputs do not overflow int; 1024 gives
            // 1,073,741,824.
            return Math.Pow(number, 3);
        }

        /// <summary>
        /// Converts the file size in terms of bytes in to the Kilobytes, Megabytes and gigabytes.
        /// </summary>
        /// <param name="bytes">File size in bytes</param>
        /// <param name="type">Type of the system should the size be converted in to.</param>
        /// <returns>File size in he terns of Kilobytes, Megabytes, Gigabytes or bytes as applicable</returns>
        public string ConvertSize(double bytes, string type)
        {
            try
            {
                // The type must match one of these codes exactly, case-sensitive. Any other value
                // returns the plain number with no unit.
                switch (type)
                {
                    case "BY":
                        // Convert.ToString uses the current culture, so the decimal separator
                        // follows the user's settings.
                        return Convert.ToString(Math.Round(bytes, 2)) + " BY";
                       
                    case "KB":
                        return Convert.ToString(Math.Round(bytes / 1024, 2)) + " KB";

                    case "MB":
                        return Convert.ToString(Math.Round(bytes / 1024 / 1024, 2)) + " MB";

                    case "GB":
                        // The divisor is 1024^3 = 1,073,741,824, so 2,147,483,648 bytes gives "2
                        // GB".
                        return Convert.ToString(Math.Round(bytes / CalculateCube(1024), 2)) + " GB";
                      
                }

                return bytes.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return string.Empty;
            }
        }

        #endregion

        #region SupportMethods

        /// <summary>
        /// Updates the junk counter and invokes the event handler to report the new count.
        /// </summary>
        /// <param name="file">File name to update the JunkCount</param>
        private void CallJunScanEvent(FileInfo[] file)
        {
            for (int i = 0; i < file.Length; i++)
            {
                Junkcounter++;
                JunkCountStatus(Junkcounter);
            }
        }

        /// <summary>
        /// Iterate the list of eligible files and genrate the list with file information like file name, file name, extention
        /// and size
        /// </summary>
        /// <param name="files">Array of files extracted based on the location and extention</param>
        private void IterateFileInfo(FileInfo[] files)
        {
            if (files.Length > 0)
            {
                foreach (FileInfo s in files)
                {
                    JunkMetaData objMetaData = new JunkMetaData();
                    // The ID is unique per entry, not per file. A path listed from two locations
                    // would get two entries with different IDs.
                    objMetaData.ID = Guid.NewGuid().ToString();
                    objMetaData.Checked = true;
                    objMetaData.FileName = s.Name;
                    objMetaData.FileLocation = s.FullName;
                    objMetaData.DirectoryName = s.DirectoryName;

                    // Reading Length throws if the file disappeared after enumeration. The
                    // caller's catch then skips the rest of that location, while entries already
                    // added stay in objColl.
                    if (!(s.Length > 1024))
                    {

                        // Files of up to 1024 bytes are shown in bytes, e.g. 1024 gives "1024 BY".
                        // Larger files are shown in KB, e.g. 5,242,880 bytes gives "5120 KB", and
                        // 1025 bytes rounds to "1 KB".
                        objMetaData.Size = ConvertSize(s.Length, "BY");
                    }
                    else if (s.Length > 1024)
                    {

                        objMetaData.Size = ConvertSize(s.Length, "KB");
                    }
                    else if (s.Length > 1048576)
                    {

                        objMetaData.Size = ConvertSize(s.Length, "MB");
                    }
                    
                    objColl.Add(objMetaData);
                    // Junkcounter counts entries, but this overload raises no JunkCountStatus.
                    // Only the FileSystemInfo overload reports each new count.
                    Junkcounter++;
                }

            }
        }

        /// <summary>
        /// Iterate the list of eligible files and genrate the list with file information like file name, file name, extention
        /// and size
        /// </summary>
        /// <param name="files">Array of files extracted based on the location and extention</param>
        private void IterateFileInfo(FileSystemInfo[] files)
        {
            if (files.Length > 0)
            {
                foreach (FileInfo s in files)
                {
                    
                    JunkMetaData objMetaData = new JunkMetaData();
                    objMetaData.ID = Guid.NewGuid().ToString();
                    objMetaData.Checked = true;
                    objMetaData.FileName = s.Name;
                    objMetaData.FileLocation = s.FullName;
                    objMetaData.DirectoryName = s.DirectoryName; 
                    if (!(s.Length > 1024))
                    {

                        objMetaData.Size = ConvertSize(s.Length, "BY");
                    }
                    else if (s.Length > 1024)
                    {
                        
                        objMetaData.Size = ConvertSize(s.Length, "KB");
                    }
                    else if (s.Length > 1048576)
                    {
                        
                        objMetaData.Size = ConvertSize(s.Length, "MB");
                    }
                    objColl.Add(objMetaData);
                    Junkcounter++;
                    // Raised once per entry. With no subscriber this throws, and the caller's
                    // catch drops the rest of that array.
                    JunkCountStatus(Junkcounter);
                }

            }
        }

       

        /// <summary>
        /// Normalize the file size in to the desired formats
        /// </summary>
        /// <param name="length">File size in bytes</param>
        /// <returns>File size in the desired formats.</returns>
        private string getFilesize(double length)
        {
            return length.ToString() + " KB";
        }

        #endregion

        #region Delete File

        /// <summary>
        /// Deletes the junk and empty files present in the system.
        /// 
        /// Invokes the event handlers for the completion status (Start and end) and method to delete the files.
        /// 1. Windows Directory 2.Window Application directory 3. Download 4. Documents and Settings/ User/ Temporary Internet files
        /// 5. Memory Dump  6. Minidump 7. Recycle bin 8. Temporary storage
        /// </summary>
        /// <param name="delObj">List of junk files to be deleted</param>
        /// <returns>If the files are successfully deleted then true else false</returns>
        public bool DeleteJunkItems(List<JunkMetaData> delObj)
        {
            // IOStatusChange is raised outside any try block, so it must have a subscriber or
            // DeleteJunkItems throws before deleting anything.
            IOStatusChange("FixStart");
            bool deleted = true;
            // Three 1600 ms pauses add 4.8 seconds to every delete, on top of the deletions
            // themselves.
            Thread.Sleep(statusPause);
            foreach (JunkMetaData junkItem in delObj)
            {
                // Only entries still checked are deleted. IterateFileInfo marks every entry
                // checked, so everything is selected unless the user clears it.
                if (junkItem.Checked)
                    deleted &= DeleteFile(junkItem.FileLocation);
            }
            Thread.Sleep(statusPause);
            IOStatusChange("FixEnd");
            Thread.Sleep(statusPause);
            // False when a file could not be deleted, such as a locked or read-only one; it is
            // left in place and the other files are still deleted.
            return deleted;

        }

        /// <summary>
        /// Deletes the file present in the specified path; false when the delete failed
        /// </summary>
        /// <param name="strFileName">File path location</param>
        private static bool DeleteFile(string strFileName)
        {
            try
            {
                // Entries removed since the scan are skipped here, and an error from Delete gives
                // false so the loop continues with the next entry.
                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Private Declaration
       
        List<JunkMetaData> objColl = null;
        int statusPause = 1600;
        int itemPause = 200;
        int Junkcounter = 0;//  Used to update the junk count
        int threadsleepcounter = 1000;
        string filepathWindowsOld = Environment.GetEnvironmentVariable("Systemdrive") + "\\windows.old";
        /// <summary>
        /// These paths are built once, when the instance is created. If a variable is missing,
        /// GetEnvironmentVariable returns null and the path reduces to the suffix alone, e.g.
        /// "\\temp", which resolves against the current drive's root.
        /// </summary>
        string filepath = Environment.GetEnvironmentVariable("WINDIR") + "\\temp";
        string filepathprogram = Environment.GetEnvironmentVariable("WINDIR") + "\\Downloaded Program Files";
       
        string filepathHibernate = Environment.GetEnvironmentVariable("Systemdrive") + "\\hiberfil.sys";
        string filepathTemp = Environment.GetEnvironmentVariable("userprofile") + "\\AppData\\Local\\Temp";
        string fileMemoryDump = Environment.GetEnvironmentVariable("WINDIR") + "\\memory.dmp";
        string fileMiniDump = Environment.GetEnvironmentVariable("WINDIR") + "\\Minidump";
       
        string filepathErrorReportArchive = Environment.GetEnvironmentVariable("userprofile") + "\\AppData\\Local\\Microsoft\\Windows\\WER\\ReportArchive";
        string filepathErrorReportQueue = Environment.GetEnvironmentVariable("userprofile") + "\\AppData\\Local\\Microsoft\\Windows\\WER\\ReportQueue";
        string filepathAllUserErrorReportArchive = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + "\\Microsoft\\Windows\\WER\\ReportArchive";
        string filepathAllUserErrorReportQueue = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + "\\Microsoft\\Windows\\WER\\ReportQueue";
        List<FileInfo> lstTotalfiles = null;
        #endregion

        /// <summary>
        /// Collects matching non-directory entries into lstFileSysInfo and recurses into every
        /// subfolder. A folder that cannot be read is skipped alone, because each recursive call
        /// has its own catch. Recursion depth equals folder depth.
        /// </summary>
        private void SearchDirectory(DirectoryInfo dirInfo,
                                    List<FileSystemInfo> lstFileSysInfo,
                                    string FileExtention)
        {
          try
          {
              FileSystemInfo[] myFileSystemInfo = dirInfo.GetFileSystemInfos(FileExtention);
              foreach (FileSystemInfo fileSysInfo in myFileSystemInfo)
              {
                  // GetFileSystemInfos also returns folders whose names match the pattern; this
                  // test keeps them out of the list.
                  if ((fileSysInfo.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                      lstFileSysInfo.Add(fileSysInfo);
              }
              // Searching files inside every directory recursively
              DirectoryInfo[] directoryInfo = dirInfo.GetDirectories();
              foreach (DirectoryInfo di in directoryInfo)
              {
                  SearchDirectory(di, lstFileSysInfo, FileExtention);
              }
          }
          catch (Exception)
          {
              
          }
           
        }
    }
}
