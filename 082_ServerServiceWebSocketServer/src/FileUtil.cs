/*
 * Static file-system helpers for the server: granting and checking full control for the
 * Authenticated Users group on folders, sharing a folder through net.exe, writing desktop
 * shortcuts, and small text files that each hold a single int, double, bool, string or Version
 * value. The typed read methods go through ReadAllText_timed or ReadAllBytes_timed, and the write
 * methods go through WriteAllText_timed or WriteAllBytes_timed. Those wrappers pass straight to
 * System.IO.File, and the typed methods catch their errors, log them through MLog and return a
 * false or empty result. FixFolder ties the folder helpers together: it creates the folder, then
 * checks the permission and adds it only when the check fails. The class keeps no state besides a
 * constant, so its methods can be called in any order.
 */
namespace Server.Service.WebSocketServer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Windows;

    public class FileUtil
    {
        public static readonly int SLOW_IO_ms = 20;

        /// <summary>
        /// Returns true only when the folder exists and the first access rule found for the
        /// Authenticated Users group is an Allow rule with exactly FullControl, no propagation
        /// flags, and both container and object inheritance. A missing folder, no rule for that
        /// group, any other first rule, or any exception gives false.
        /// </summary>
        public static bool IsFolderPermissionOK(string fullPath)
        {
            if (Directory.Exists(fullPath))
            {
                try
                {
                    var winDirInfo = new DirectoryInfo(fullPath);
                    var directoryInfoSecurity = winDirInfo.GetAccessControl();
                    var valueType = typeof(NTAccount);
                    // Both explicit and inherited rules are requested, with identities given as
                    // NTAccount names, so each identity is translated back to a SID below before
                    // it is compared with the well-known group SID.
                    var authorizationRuleCollection = directoryInfoSecurity.GetAccessRules(true, true, valueType);
                    var SecurityId = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                    // The loop returns at the first rule whose identity is Authenticated Users, so
                    // a later rule for the same group is never looked at once an earlier one fails
                    // the test.
                    foreach (FileSystemAccessRule fileSystemAccessRule in authorizationRuleCollection)
                    {
                        if ((SecurityIdentifier)fileSystemAccessRule.IdentityReference.Translate(typeof(SecurityIdentifier)) == SecurityId)
                        {
                            // All four fields must match exactly; for example, a rule granting
                            // Modify, or one with only ContainerInherit, makes the method return
                            // false.
                            if (fileSystemAccessRule.AccessControlType == AccessControlType.Allow &&
                                fileSystemAccessRule.FileSystemRights == FileSystemRights.FullControl &&
                                fileSystemAccessRule.PropagationFlags == PropagationFlags.None &&
                                fileSystemAccessRule.InheritanceFlags == (InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                catch
                {
                    // Failing to read the ACL or to translate an identity counts as not OK instead
                    // of propagating the exception.
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds two Allow FullControl rules for Authenticated Users, one inherited by subfolders
        /// and one by files, and writes the ACL back to the folder. It then reports what
        /// IsFolderPermissionOK sees afterwards instead of trusting the write.
        /// </summary>
        public static bool AddFolderPermission(string fullPath)
        {
            if (Directory.Exists(fullPath))
            {
                try
                {
                    var winDirInfo = new DirectoryInfo(fullPath);
                    var dirSecId = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                    var dirSecurity = winDirInfo.GetAccessControl();
                    dirSecurity.AddAccessRule(new FileSystemAccessRule(dirSecId, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
                    dirSecurity.AddAccessRule(new FileSystemAccessRule(dirSecId, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                    // Nothing changes on disk until SetAccessControl, because the rules added
                    // above only alter the in-memory copy. This call throws if the process may not
                    // change the folder's permissions, which leads to false below.
                    winDirInfo.SetAccessControl(dirSecurity);
                    // The recheck makes true mean that the folder now passes the same test
                    // FixFolder uses.
                    bool permesissionWasSet = IsFolderPermissionOK(fullPath);
                    return permesissionWasSet;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shares an existing folder under shareName by running net share with full access for
        /// everyone, and returns true only when net.exe exits with code 0. A missing folder, or a
        /// quote in either argument, returns false without starting a process.
        /// </summary>
        public static bool CreateSharedFolder(string shareName, string fullPath, string sharedFolder_Description)
        {
            if (Directory.Exists(fullPath))
            {
                // One trailing backslash is dropped, so "C:\data\" becomes "C:\data" and the path
                // sits directly before the closing quote of the argument.
                if (fullPath.EndsWith(@"\"))
                {
                    fullPath = fullPath.Substring(0, fullPath.Length - 1);
                }
                // The share spec is wrapped in double quotes on the command line, so a quote
                // inside the name or path would end that argument early; such input is refused. A
                // null share name is treated as empty for this check.
                if ((shareName ?? "").Contains("\"") || fullPath.Contains("\""))
                {
                    return false;
                }
                // For the name "docs" and the path "C:\data", the arguments are: share
                // "docs=C:\data" /GRANT:everyone,FULL.
                string cmdArgs = "share \"" + shareName + "=" + fullPath + "\" /GRANT:everyone,FULL";
                var processInfo = new ProcessStartInfo("net.exe", cmdArgs);
                // Output is redirected so nothing from net.exe reaches the server's console. Both
                // streams are read to the end and discarded before waiting, and only the exit code
                // decides the result.
                processInfo.RedirectStandardOutput = true;
                processInfo.RedirectStandardError = true;
                processInfo.UseShellExecute = false;
                using (var process = Process.Start(processInfo))
                {
                    process.StandardOutput.ReadToEnd();
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes linkName.url on the current user's desktop as an Internet shortcut whose target
        /// and icon are this assembly's file. An existing file of that name is overwritten.
        /// </summary>
        public static void AddShortcutToDesktop(string linkName)
        {
            using (StreamWriter writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + linkName + ".url"))
            {
                string appPath = Assembly.GetExecutingAssembly().Location;
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=file:///" + appPath);
                writer.WriteLine("IconIndex=0");
                string icon = appPath.Replace('\\', '/');
                writer.WriteLine("IconFile=" + icon);
                writer.Flush();
            }
        }

        /// <summary>
        /// Runs one Directory.GetFiles per pattern and joins the results in pattern order. A file
        /// that matches two patterns appears twice, and a missing directory gives an empty list
        /// instead of an exception.
        /// </summary>
        public static List<string> GetFilesInDirectory(string path, List<string> listOfSearchPatterns, SearchOption searchOption)
        {
            var dirFileList = new List<string>();
            if (Directory.Exists(path))
            {
                foreach (var searchPattern in listOfSearchPatterns)
                {
                    dirFileList.AddRange(Directory.GetFiles(path, searchPattern, searchOption));
                }
            }
            return dirFileList;
        }

        /// <summary>
        /// Lists image files with the five extensions below in the folder itself, not its
        /// subfolders, as full paths grouped by extension.
        /// </summary>
        public static List<string> GetImgFiles(string path)
        {
            List<string> searchPatterns = new List<string>();

            searchPatterns.Add("*.png");
            searchPatterns.Add("*.jpg");
            searchPatterns.Add("*.jpeg");
            searchPatterns.Add("*.bmp");
            searchPatterns.Add("*.gif");

            return GetFilesInDirectory(path, searchPatterns, SearchOption.TopDirectoryOnly);

        }

        /// <summary>
        /// Returns the file's text, but the missing-file and error cases also come back as strings.
        /// A missing file gives "" when allowFileNotFound is set and otherwise the text "File not
        /// found: " plus the path. A read error is logged and gives "", so an empty file and a
        /// failed read give the same value.
        /// </summary>
        public static string ReadFile(string path, bool allowFileNotFound)
        {
            try
            {
                if (File.Exists(path))
                {
                    return ReadAllText_timed(path);
                }
                else
                {
                    if (allowFileNotFound)
                    {
                        return "";
                    }
                    return "File not found: " + path;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return "";
                   
            }
        }

        /// <summary>
        /// Returns the whole file as bytes with true; package stays null whenever false is
        /// returned, whether the file was missing or the read threw.
        /// </summary>
        public static bool ReadDataFromFile(string path, out byte[] package, bool allowFileNotFound)
        {
            package = null;
            try
            {
                if (File.Exists(path))
                {
                    package = ReadAllBytes_timed(path);
                    return true;
                }
                else
                {
                    // allowFileNotFound only silences the log entry; the result is false either
                    // way.
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }

                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        /// <summary>
        /// The int, double, bool, string and Version overloads share one pattern. Each sets the out
        /// value to a default, reads the whole file as text, parses it, and returns true only when
        /// the file exists and parses. Missing files are logged unless allowFileNotFound is set,
        /// and parse or read failures are always logged.
        /// </summary>
        public static bool ReadDataFromFile(string path, out int intVal, bool allowFileNotFound)
        {
            intVal = 0;
            try
            {
                if (File.Exists(path))
                {
                    var intStr = ReadAllText_timed(path);
                    // int.TryParse accepts leading and trailing whitespace, so a file holding "42"
                    // followed by a newline yields 42; on failure it sets intVal back to 0.
                    if (int.TryParse(intStr, out intVal))
                    {
                        return true;
                    }
                    else
                    {
                        MLog.LogError("Unable to parse integer in file: " + path);
                        return false;
                    }
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }
                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        public static bool ReadDataFromFile(string path, out double doubleVal, bool allowFileNotFound)
        {
            doubleVal = 0;
            try
            {
                if (File.Exists(path))
                {
                    var string_val = ReadAllText_timed(path);
                    // double.TryParse here uses the current culture, as does the double.ToString()
                    // in WriteDataToFile, so files written and read under the same culture
                    // round-trip.
                    if (double.TryParse(string_val, out doubleVal))
                    {
                        return true;
                    }
                    else
                    {
                        MLog.LogError("Unable to parse double in file: " + path);
                        return false;
                    }
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }
                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        public static bool ReadDataFromFile(string path, out string strVal, bool allowFileNotFound)
        {
            strVal = "";
            try
            {
                if (File.Exists(path))
                {
                    // Any content, including an empty file, counts as success, because there is no
                    // parse step for strings.
                    strVal = ReadAllText_timed(path);
                    return true;
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }
                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        public static bool ReadDataFromFile(string path, out bool boolVal, bool allowFileNotFound)
        {
            boolVal = false;

            try
            {
                if (File.Exists(path))
                {
                    var boolStr = ReadAllText_timed(path);
                    // bool.TryParse accepts "True" or "False" in any letter case with surrounding
                    // whitespace, which covers what WriteDataToFile(bool) writes; "1" or "yes"
                    // fail.
                    if (bool.TryParse(boolStr, out boolVal))
                    {
                        return true;
                    }
                    else
                    {
                        MLog.LogError("Unable to parse bool in file: " + path);
                        return false;
                    }
                    
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }
                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        public static bool ReadDataFromFile(string path, out Version verVal, bool allowFileNotFound)
        {
            verVal = new Version();
            try
            {
                if (File.Exists(path))
                {
                    var verStr = ReadAllText_timed(path);

                    if (Version.TryParse(verStr, out verVal))
                    {
                        return true;
                    }
                    else
                    {
                        //try weird version format, probably major, (minor=0), update 
                        if (verStr.Length > 2)
                        {
                            int major = 0;
                            int update = 0;

                            // The first character is the major number and everything after it is
                            // the update, so "812" becomes 8.0.12. "8u12" fails because "u12" is
                            // not an integer.
                            var majorSuccess = int.TryParse(verStr.First().ToString(), out major);
                            var updateSuccess = int.TryParse(verStr.Substring(1), out update);

                            if (majorSuccess && updateSuccess)
                            {
                                verVal = new Version(major, 0, update);
                                return true;
                            }
                            else
                            {
                                MLog.LogError("Unable to parse version in file: " + path);
                                return false;
                            }
                        }
                        else
                        {
                            MLog.LogError("Unable to parse version in file: " + path);
                            return false;
                        }
                    }
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                        MLog.LogError("File not found: '" + path + "'");
                    }
                    return false;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                return false;
            }
        }

        /// <summary>
        /// Reads a double from the file or stores the default. A missing file or unparseable
        /// content is replaced on disk by defaultValue, which is also returned in doubleVal, with
        /// true. Only an exception while checking or reading returns false, leaving doubleVal at
        /// the default.
        /// </summary>
        public static bool ReadDataFromFileOrSetDefault(string path, double defaultValue, out double doubleVal)
        {
            doubleVal = defaultValue;
            try
            {
                if (File.Exists(path))
                {
                    var string_val = ReadAllText_timed(path);
                    // double.TryParse sets doubleVal to 0 on failure, which is why the default is
                    // assigned again before it is written back.
                    if (double.TryParse(string_val, out doubleVal))
                    {
                        return true;
                    }
                    else
                    {
                        doubleVal = defaultValue;
                        WriteDataToFile(path, defaultValue);

                        return true;
                    }
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                    return false;
            }

            // Reached only when the file does not exist. The result of the write is not checked,
            // so true is returned even if the default could not be stored.
            WriteDataToFile(path, defaultValue);

            return true;
        }

        /// <summary>
        /// Same flow as the double version, for int: missing or unparseable files are rewritten
        /// with defaultValue and true is returned. A read exception returns false with intVal still
        /// at the default.
        /// </summary>
        public static bool ReadDataFromFileOrSetDefault(string path, int defaultValue, out int intVal)
        {
            intVal = defaultValue;

            try
            {
                if (File.Exists(path))
                {
                    var intStr = ReadAllText_timed(path);
                    if (int.TryParse(intStr, out intVal))
                    {
                        return true;
                    }
                    else
                    {
                        intVal = defaultValue;
                        WriteDataToFile(path, defaultValue);
                        return true;
                    }
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                    return false;
            }

            WriteDataToFile(path, defaultValue);

            return true;

        }

        /// <summary>
        /// The string version has no parse step, so an existing file always wins, even when empty,
        /// and only a missing file causes defaultValue to be written.
        /// </summary>
        public static bool ReadDataFromFileOrSetDefault(string path, string defaultValue, out string strVal)
        {
            strVal = defaultValue;
            try
            {
                if (File.Exists(path))
                {
                    strVal = ReadAllText_timed(path);
                    return true;
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                    return false;
            }

            WriteDataToFile(path, defaultValue);
            
            return true;
        }

        /// <summary>
        /// Same flow for bool: content that bool.TryParse rejects, such as "1", is overwritten with
        /// "True" or "False" from defaultValue.
        /// </summary>
        public static bool ReadDataFromFileOrSetDefault(string path, bool defaultValue, out bool boolVal)
        {
            boolVal = defaultValue;

            try
            {
                if (File.Exists(path))
                {
                    var boolStr = ReadAllText_timed(path);
                    if (bool.TryParse(boolStr, out boolVal))
                    {
                        return true;
                    }
                    else
                    {
                        boolVal = defaultValue;
                        WriteDataToFile(path, defaultValue);
                        return true;
                    }
                }
            }
            catch
            {
                    MLog.LogError("Unable to read file '" + path + "'");
                    return false;
            }

            WriteDataToFile(path, defaultValue);

            return true;
        }

        /// <summary>
        /// Each WriteDataToFile overload replaces the whole file, creating it if absent. When the
        /// write throws, for example because the parent folder does not exist, it logs and returns
        /// false.
        /// </summary>
        public static bool WriteDataToFile(string path, byte[] package)
        {
            try
            {
                WriteAllBytes_timed(path, package);
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        public static bool WriteDataToFile(string path, int intVal)
        {
            try
            {
                // Values are stored as plain text via ToString, which the matching
                // ReadDataFromFile overload parses back.
                WriteAllText_timed(path, intVal.ToString());
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        public static bool WriteDataToFile(string path, double doubleVal)
        {
            try
            {
                WriteAllText_timed(path, doubleVal.ToString());
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        public static bool WriteDataToFile(string path, string strVal)
        {
            try
            {
                WriteAllText_timed(path, strVal);
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        public static bool WriteDataToFile(string path, Version verVal)
        {
            try
            {
                // Version.ToString writes only the parts that were set, so new Version(8, 0, 12)
                // is stored as "8.0.12" and later reads back through the standard parse.
                WriteAllText_timed(path, verVal.ToString());
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        public static bool WriteDataToFile(string path, bool boolVal)
        {
            try
            {
                WriteAllText_timed(path, boolVal.ToString());
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to write data to file: " + path);
                return false;
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does not fail when the
        /// folder already exists, so true means the folder is present afterwards.
        /// </summary>
        public static bool TryCreateDirectory(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch
            {
                    MLog.LogError("Unable to create directory: " + path);
                return false;
            }
        }

        /// <summary>
        /// Deletes the folder with all its contents. A missing folder is ignored, and a failure is
        /// logged without being reported to the caller.
        /// </summary>
        public static void TryDeleteFolder(string path)
        {
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch
                {
                        MLog.LogError("Unable to delete folder: " + path);
                }
            }
        }

        /// <summary>
        /// Returns true only when the file existed and was deleted. A missing file or a failed
        /// delete returns false, and allowFileNotFound only silences the missing-file log.
        /// </summary>
        public static bool TryDeleteFile(string path, bool allowFileNotFound)
        {
            try
            {
                if (File.Exists(path))
                {
                    Delete_timed(path);
                    return true;
                }
                else
                {
                    if (!allowFileNotFound)
                    {
                            MLog.LogError("Tried to delete file, it was not found: " + path);
                    }
                }
            }
            catch
            {
                    MLog.LogError("Failed to delete file: " + path);
            }
            return false;
        }

        /// <summary>
        /// Returns full paths of the files directly in the folder, or an empty list when the folder
        /// is missing or listing fails.
        /// </summary>
        public static List<string> TryGetFiles(string path)
        {
            if (Directory.Exists(path))
            {
                try
                {
                    return Directory.GetFiles(path).ToList();
                }
                catch
                {
                        MLog.LogError("TryGetFailes failed for directory: " + path);
                }
            }

            return new List<string>();
        }
        /// <summary>
        /// With fullPath false, only the last path segment of each subfolder is kept, so
        /// "C:\data\logs" becomes "logs". A missing folder or a listing error gives an empty list.
        /// </summary>
        public static List<string> TryGetFolders(string path, bool fullPath)
        {
            var list = new List<string>();

            if (Directory.Exists(path))
            {
                try
                {
                    if (fullPath)
                    {
                        list = Directory.GetDirectories(path).ToList();
                    }
                    else
                    {
                        foreach (var folder in Directory.GetDirectories(path))
                        {
                            list.Add(Path.GetFileName(folder));
                        }
                    }
                }
                catch
                {
                        MLog.LogError("Failed to get directories in folder: " + path);
                }
            }

            return list;
        }

        /// <summary>
        /// Copies a tree depth-first: at each level, subfolders are copied by recursion before the
        /// files. Existing destination files are overwritten, and a failure on one file is logged
        /// without stopping the rest.
        /// </summary>
        public static void CopyFilesAndFolders(string sourcePath, string destPath, List<string> blackList)
        {
            //if destination path does not exist, create it
            if (!Directory.Exists(destPath))
            {
                try
                {
                    // A failed create is only logged; the file copies below then fail one by one
                    // and are logged individually.
                    Directory.CreateDirectory(destPath);
                }
                catch
                {
                        MLog.LogError("Unable to create directory '" + destPath + "'");
                }
            }

            //copy folders
            foreach (var sourceFolder in Directory.GetDirectories(sourcePath))
            {
                // The folder listing in the loop header is outside any try, so a missing or
                // unreadable source folder throws to the caller instead of being logged.
                var folderName = Path.GetFileName(sourceFolder);

                // A blacklist entry matches a folder name exactly or matches its lowercase form,
                // so "bin" skips "Bin" and "BIN" while "Bin" skips only "Bin". The check applies
                // at every level and only to folder names, never to files.
                if (!blackList.Contains(folderName.ToLower())
                    && !blackList.Contains(folderName))
                {
                    // Paths are joined with a backslash, so the destination mirrors the source
                    // layout.
                    CopyFilesAndFolders(sourcePath + @"\" + folderName, destPath + @"\" + folderName, blackList);
                }
            }

            //copy files
            try
            {
                foreach (var file in Directory.GetFiles(sourcePath, "*", SearchOption.TopDirectoryOnly))
                {
                    var destFile = destPath + @"\" + Path.GetFileName(file);
                    try
                    {
                        Copy_timed(file, destFile, true);
                    }
                    catch (Exception ex)
                    {
                            MLog.LogError("Unable to copy file '" + destFile + "'. e=" + ex.Message);
                    }
                }
            }
            catch (Exception ex1)
            {
                    MLog.LogError("CopyFilesAndFolders failed, source='" + sourcePath + "', dest='" + destPath + "'. e=" + ex1.Message);
            }
        }

        /// <summary>
        /// Moves a file by copying it and then deleting the source, without File.Move. If the
        /// delete fails the file is left in both places, and if the copy fails the source is
        /// untouched.
        /// </summary>
        public static void TryMove(string source, string destination, bool overwrite, bool allowNoSource, bool allowWriteFailure)
        {
            if (File.Exists(source))
            {
                try
                {
                    // With overwrite false, an existing destination makes the copy throw, which
                    // lands in the outer catch; allowWriteFailure only decides whether that is
                    // logged.
                    Copy_timed(source, destination, overwrite);
                    
                    try
                    {
                        Delete_timed(source);
                    }
                    catch
                    {
                            MLog.LogError("Copy succeeded, but we could not delete the source '" + source + "' after copying");
                    }
                }
                catch
                {
                    if (!allowWriteFailure)
                    {
                            MLog.LogError("Failed to copy '" + source + "' to '" + destination + "', destination coult not be created");
                    }
                }
            }
            else
            {
                if (!allowNoSource)
                {
                        MLog.LogError("Failed to copy '" + source + "' to '" + destination + "', source not found");
                }
            }
        }

        /// <summary>
        /// Makes sure the folder exists and that Authenticated Users have full control. At the
        /// first step that fails it sets errorStr, prints it to the console and returns false; on
        /// success errorStr is "".
        /// </summary>
        public static bool FixFolder(string folder, out string errorStr)
        {
            //create directory if it does not exist
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    // Existence is checked again after CreateDirectory, and a folder that is still
                    // missing counts as a failure.
                    if (!Directory.Exists(folder))
                    {
                        errorStr = "Failed to create folder: " + folder;
                        Console.WriteLine(errorStr);
                        return false;
                    }
                }
                catch
                {
                    errorStr = "Failed to create folder: " + folder;
                    Console.WriteLine(errorStr);
                    return false;
                }

            }

            //fix folder permissions
            if (!FileUtil.IsFolderPermissionOK(folder))
            {
                // Permissions are added only when the check fails, so a folder that already passes
                // is left unchanged.
                if (!FileUtil.AddFolderPermission(folder))
                {
                    errorStr = "Failed to set folder permissions: " + folder;
                    Console.WriteLine(errorStr);
                    return false;
                }
            }

            errorStr = "";

            return true;
        }

        /// <summary>
        /// Returns the size in bytes as an int, clamped to int.MaxValue with a log entry, so a 3 GB
        /// file reports 2147483647. A missing file returns 0, the same as an empty one.
        /// </summary>
        public static int GetFileSize(string fullPath)
        {
            if (File.Exists(fullPath))
            {
                var fi = new FileInfo(fullPath);
                if (fi.Length > int.MaxValue)
                {
                        MLog.LogError("Filesize too large for file=" + fullPath);
                        return int.MaxValue;
                }
                return (int)fi.Length;
            }
            return 0;
        }

        /// <summary>
        /// Returns true only when the source existed and the copy succeeded. allowFailure silences
        /// only the missing-source log, while copy exceptions are always logged.
        /// </summary>
        public static bool TryCopy(string from, string to, bool overwrite, bool allowFailure)
        {
            if (File.Exists(from))
            {
                try
                {
                    Copy_timed(from, to, overwrite);
                }
                catch
                {
                        MLog.LogError(string.Format("Failed to copy \'{0}\' to \'{1}\'", from, to));
                        return false;
                }

                return true;
            }
            else
            {
                if (!allowFailure)
                {
                        MLog.LogError(string.Format("Failed to copy \'{0}\' to \'{1}\', file did not exist", from, to));
                }
            }

            return false;
        }

        /// <summary>
        /// ReadAllText_timed and the other *_timed methods below each pass straight to the
        /// System.IO.File method of the same name with no handling of their own, so any exception
        /// reaches the caller.
        /// </summary>
        public static string ReadAllText_timed(string filename)
        {
            return File.ReadAllText(filename);
        }

        public static byte[] ReadAllBytes_timed(string filename)
        {
            return File.ReadAllBytes(filename);
        }

        public static void AppendAllText_timed(string filename, string text)
        {
            File.AppendAllText(filename, text);
        }

        /// <summary>
        /// Without the overwrite flag, File.Copy throws when the destination already exists.
        /// </summary>
        public static void Copy_timed(string sourceFileName, string destFileName)
        {
            File.Copy(sourceFileName, destFileName);

        }

        public static void Copy_timed(string sourceFileName, string destFileName, bool overwrite)
        {
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        public static void Delete_timed(string fileName)
        {
            File.Delete(fileName);
        }

        public static void Move_timed(string sourceFileName, string destFileName)
        {
            File.Move(sourceFileName, destFileName);
        }

        public static void WriteAllBytes_timed(string filename, byte[] bytes)
        {
            File.WriteAllBytes(filename, bytes);
        }

        public static void WriteAllText_timed(string filename, string str)
        {
            File.WriteAllText(filename, str);
        }

        /// <summary>
        /// Deletes everything inside the folder but keeps the folder itself. It carries on past
        /// failures and returns false if any file or subfolder could not be removed, and logErrors
        /// decides whether those failures are logged.
        /// </summary>
        public static bool TryEmptyFolder(string path, bool logErrors=false)
        {
            return TryEmptyFolder(new DirectoryInfo(path),logErrors);
        }

        /// <summary>
        /// The GetFiles and GetDirectories calls are outside any try, so a missing folder throws to
        /// the caller instead of returning false.
        /// </summary>
        private static bool TryEmptyFolder(DirectoryInfo directoryInfo, bool logErrors)
        {
            var success = true;

            foreach (var file in directoryInfo.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch
                {
                        if (logErrors)
                        {
                            MLog.LogError(string.Format("Failed to delete file '{0}'", file.ToString()) );
                        }
                        success = false;
                }
            }

            foreach (var subDir in directoryInfo.GetDirectories())
            {
                // Each subfolder is emptied first because DirectoryInfo.Delete without arguments
                // only removes an empty folder. If anything inside survived, that delete throws
                // and also counts as a failure.
                if (!TryEmptyFolder(subDir, logErrors))
                {
                    success = false;
                }

                try
                {
                    subDir.Delete();
                }
                catch
                {
                        if (logErrors)
                        {
                            MLog.LogError(string.Format("Failed to delete folder '{0}'", subDir.ToString()) );
                        }
                        success = false;
                }
            }

            return success;
        }
    }
}
