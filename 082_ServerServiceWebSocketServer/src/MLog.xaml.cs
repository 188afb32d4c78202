/*
 * Keeps one process-wide, in-memory log of typed, timestamped lines and mirrors errors, warnings
 * and opted-in lines to a numbered text file under a hidden folder on a fixed drive. Static
 * methods do the logging and can be called from any thread; they share `_lock`, the capped
 * `_buffer` queue and the `_printBuffer` list of lines not yet shown. When a debug window builds
 * this control, a repeating timer moves pending lines into the on-screen list, where per-type
 * toggles shrink lines and a search box highlights matches. `Init` should run before logging,
 * because it sets the folder and app type that the file name and header depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;




namespace Server.Service.WebSocketServer
{
    public partial class MLog : UserControl
    {

        /// <summary>
        /// Time of the previous entry; `Log` measures the gap from it to the next entry.
        /// </summary>
        static DateTime _lastTime = DateTime.UtcNow;

        /// <summary>
        /// Guards the static buffers, the header fields and the log file name, which are touched
        /// from logging threads and the UI thread.
        /// </summary>
        static readonly object _lock = new Object();
        /// <summary>
        /// Picked on the first write to file and kept for the rest of the process.
        /// </summary>
        static string _logFileName = "";

        /// <summary>
        /// File name prefixes; a running number and ".txt" are added after them, e.g.
        /// "client_3.txt".
        /// </summary>
        public static readonly string ErrorLog_FileNameClient = "client_";
        public static readonly string ErrorLog_FileNameExtApp = "extApp_";
        public static readonly string ErrorLog_FileNameES = "es_";
        public static readonly string ErrorLog_FileNameWD = "wd_";
        public static readonly string LogFolderName = "Quant_logs";

        /// <summary>
        /// Stays null when `Init` has not run or found no fixed drive.
        /// </summary>
        public static string LogFolder { get; private set; }

        public delegate void OpenDebugWindowDlg();
        public delegate void UpdateUiDlg();



        // Setting IP
        // ----------------------------------------
        public static void SetIp(IPAddress ip)
        {
            // The header is rebuilt and appended only when the IP really changes, so repeating the
            // same value writes nothing to the file.
            lock (_lock)
            {
                if (_myIp == null || !_myIp.Equals(ip))
                {
                    _myIp = ip;
                    // The header must be rebuilt before it is appended, or the file would get the
                    // old values.
                    RebuildHeader();
                    TryAppendHeaderToLog(_customHeader);
                }
            }
        }

        public static void SetHostname(string hostname)
        {
            lock (_lock)
            {
                if (_myHostname != hostname)
                {
                    _myHostname = hostname;
                    RebuildHeader();
                    TryAppendHeaderToLog(_customHeader);
                }
            }
        }

        public static void SetClientAndDesktopId(int clientId, int desktopId)
        {
            lock (_lock)
            {
                // The desktop id is stored silently; it is not part of the header and only feeds
                // the saved file names.
                _myDesktopId = desktopId;

                if (_myClientId != clientId)
                {
                    _myClientId = clientId;
                    RebuildHeader();
                    TryAppendHeaderToLog(_customHeader);
                }   
            }   
        }

        public static void SetDns(string dns)
        {
            lock (_lock)
            {
                if (_myDnsName != dns)
                {
                    _myDnsName = dns;
                    RebuildHeader();
                    TryAppendHeaderToLog(_customHeader);
                }
            }
        }

        /// <summary>
        /// Only the Client app type gets a header (ip, clientId, hostname, dns on separate lines);
        /// for other types `_customHeader` keeps its current value, which starts empty. An unset
        /// client id prints as an empty value, not -1.
        /// </summary>
        static void RebuildHeader()
        {
            lock (_lock)
            {
                switch (_type)
                {
                    case AppType.Client:
                    _customHeader = Environment.NewLine + "ip=" + (_myIp == null ? "" : _myIp.ToString());
                    _customHeader += Environment.NewLine + "clientId=" + (_myClientId == -1 ? "" : _myClientId.ToString());
                    _customHeader += Environment.NewLine + "hostname=" + _myHostname;
                    _customHeader += Environment.NewLine + "dns=" + _myDnsName;
                    break;
                    case AppType.ConfigurationServer:
                    case AppType.Watchdog:
                    default:
                    {
                        break;
                    }
                }
            }
        }
        // ----------------------------------------

        private static void AddToFileOrCreateFile(string txt, AppType type)
        {
            // Runs once per process: it probes numbered names until one is free. For example, if
            // client_1.txt and client_2.txt exist, the log goes to client_3.txt, so earlier runs
            // are never overwritten.
            if (_isLogCreated == false)
            {
                int i = 1;
                switch(type)
                {
                    case AppType.Client:
                        {
                            _logFileName = LogFolder + "/" + ErrorLog_FileNameClient + i.ToString()+".txt";
                            while (File.Exists(_logFileName))
                            {
                                i++;
                                _logFileName = LogFolder + "/" + ErrorLog_FileNameClient + i.ToString() + ".txt";
                            }
                            break;
                        }
                    case AppType.ConfigurationServer:
                        {
                            _logFileName = LogFolder + "/" + ErrorLog_FileNameES + i.ToString()+".txt";
                            while (File.Exists(_logFileName))
                            {
                                i++;
                                _logFileName = LogFolder + "/" + ErrorLog_FileNameES + i.ToString() + ".txt";
                            }
                            break;
                        }
                    case AppType.Watchdog:
                        {
                            _logFileName = LogFolder + "/" + ErrorLog_FileNameWD + i.ToString()+".txt";
                            while (File.Exists(_logFileName))
                            {
                                i++;
                                _logFileName = LogFolder + "/" + ErrorLog_FileNameWD + i.ToString() + ".txt";
                            }
                            break;
                        }
                }
                
                // Set even when the type matched no case, in which case `_logFileName` stays empty
                // and later writes fail inside the try below.
                _isLogCreated = true;
            }

            try
            {
                txt += Environment.NewLine;
                // A new file starts with the current header so each file names the machine that
                // wrote it.
                if (!File.Exists(_logFileName))
                {
                    txt = _customHeader + Environment.NewLine + txt;
                }
                // Write failures are swallowed so logging never throws back into the caller.
                FileUtil.AppendAllText_timed(_logFileName, txt);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Adds the rebuilt header into the middle of an existing file so later lines can be tied
        /// to the new identity; it does nothing before the first file write, since
        /// `AddToFileOrCreateFile` prepends the header at that point.
        /// </summary>
        private static void TryAppendHeaderToLog(string txt)
        {
            if (_isLogCreated)
            {
                try
                {
                    txt += Environment.NewLine;
                    FileUtil.AppendAllText_timed(_logFileName, txt);
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Stores the app type and the callback that opens the debug window, then picks the log
        /// drive. A C:\ fixed drive is preferred; otherwise the first fixed drive found is used;
        /// with none, `LogFolder` stays null.
        /// </summary>
        public static void Init(AppType type, OpenDebugWindowDlg requestOpenDebugWinDlg)
        {
            _requestOpenDebugWinDlg = requestOpenDebugWinDlg;
            _type = type;

            var drives = System.IO.DriveInfo.GetDrives();
            DriveInfo drive = null;
            foreach (var d in drives)
            {
                if (d.DriveType == DriveType.Fixed)
                {
                    drive = d;
                    break;
                }
            }
            // if C: exists, use it 
            foreach (var d in drives)
            {
                if (d.DriveType == DriveType.Fixed && d.RootDirectory.ToString().ToLower() == @"c:\")
                {
                    drive = d;
                    break;
                }
            }

            if (drive == null)
            {
                return;
            }

            // `DriveInfo.ToString()` gives the drive name with its trailing backslash, so this
            // yields e.g. "C:\Quant_logs".
            LogFolder = drive?.ToString() + LogFolderName;
            try
            {


                // try to create it,
                if (!Directory.Exists(LogFolder))
                    (Directory.CreateDirectory(LogFolder)).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
            }
            catch
            {
                // This goes through `Log` as an Error, so it also tries the file and may ask for
                // the debug window.
                Log(LogType.Error, "Unable to create log folder", false);
            }
        }

        public static void LogError(string txt)
        {
            Log(LogType.Error, txt);
        }


        public static void LogWarning(string txt)
        {
            Log(LogType.Warning, txt);
        }

        /// <summary>
        /// Info lines reach the file only when `logToFile` is true; by default they stay in memory.
        /// </summary>
        public static void LogInfo(string txt, bool logToFile=false)
        {
            Log(LogType.Info, txt, logToFile);
        }

        public static void LogIf(bool enable, string txt, bool logToFile=false)
        {
            if (enable)
                Log(LogType.Info, txt, logToFile);
        }

        /// <summary>
        /// The names double as keys of the Style resources used for colouring, and as the type tag
        /// written by `GetAsString`.
        /// </summary>
        public enum LogType
        {
            Info,
            Warning,
            Error,
            NwIn,
            NwOut,
            FocusA,
            ConnMgr,
            WC,
            FocusD,
            FocusE,
            Skipped,
            FocusS,
            Zindex,
            EsConn
        }

        /// <summary>
        /// Formats the line, adds it to the capped history and pending lists, and writes it to file
        /// when needed, all under `_lock` so entries keep their order.
        /// </summary>
        public static void Log(LogType type, string txt, bool logToFile = false)
        {
            lock (_lock)
            {
                DateTime current = DateTime.Now;
                TimeSpan timeSinceLast = current.Subtract(_lastTime);
                _lastTime = current;
                // The gap to the previous entry is capped at 999 ms and padded to three digits,
                // e.g. 42 ms prints as "042" and 2.5 s as "999".
                int diff_ms = (int)Math.Min(999, timeSinceLast.TotalMilliseconds);
                
                // The en-US culture fixes the month abbreviation; "UTC" is copied literally and is
                // followed by the local offset.
                txt = String.Format("{0}: ({1}): [{2}] {3}",
                                    current.ToString("MMM dd. HH:mm:ss.fff UTCzzz", CultureInfo.CreateSpecificCulture("en-US")),
                                    diff_ms.ToString("D3"),
                                    type.ToString(),
                                    txt);
                
                var kv = new KeyValuePair<LogType, string>(type, txt);

                _buffer.Enqueue(kv);
                // Oldest lines are dropped once the count passes 8000, so memory stays bounded.
                while (_buffer.Count > _maxLineCount)
                    _buffer.Dequeue();

                // The pending list exists only after a view has started printing; without one,
                // lines just go into `_buffer`.
                if (_printBuffer != null)
                {
                    _printBuffer.Add(kv);
                    while (_printBuffer.Count > _maxLineCount)
                        _printBuffer.Remove(_printBuffer.First());
                }
                // Errors and warnings always go to file, whatever `logToFile` says.
                bool logToFile_final = type == LogType.Error || type == LogType.Warning || logToFile == true;
                if (logToFile_final)
                {
                    AddToFileOrCreateFile(txt, _type);

                }
            }

            // Runs after the lock is released, so the callback that opens a window does not run
            // while `_lock` is held.
            if (type == LogType.Error && _parentWindow == null && _requestOpenDebugWinDlg != null)
            {
                _requestOpenDebugWinDlg();
            }
        }

        /// <summary>
        /// Serialises the history as "Type" + delimiter + text, one entry per line;
        /// `LoadFromString` reads this format back.
        /// </summary>
        static string GetAsString()
        {
            string ret = "";
            lock(_lock)
            {
                foreach (var l in _buffer)
                {
                    ret += l.Key.ToString() + STRING_LOG_TYPE_DELIMITER + l.Value + STRING_LOG_ENTRY_DELIMITER;
                }
            }
            return ret;
        }

        static void LoadFromString(string logsStr)
        {
            lock (_lock)
            {
                _buffer.Clear();
                _printBuffer?.Clear();

                // Pieces without the type delimiter or with an unknown type name are skipped; this
                // includes the empty piece after the last newline and any continuation lines of
                // multi-line messages.
                var criticalEntry = logsStr.Split(new String[] { STRING_LOG_ENTRY_DELIMITER }, StringSplitOptions.None);
                foreach (var ce in criticalEntry)
                {
                    var parts = ce.Split(new String[] { STRING_LOG_TYPE_DELIMITER }, StringSplitOptions.None);
                    LogType type;
                    if (parts.Length > 1 && Enum.TryParse(parts[0], out type))
                    {
                        var kvP = new KeyValuePair<LogType, string>(type, parts[1]);
                        _buffer.Enqueue(kvP);
                        while (_buffer.Count > _maxLineCount)
                            _buffer.Dequeue();

                        if (_printBuffer != null)
                        {
                            _printBuffer.Add(kvP);
                            while (_printBuffer.Count > _maxLineCount)
                                _printBuffer.Remove(_printBuffer.First());
                        }
                    }
                }
            }
        }

        public static void SaveLogsDialog()
        {
            // The third slot is always empty, so with unset ids the name is
            // "qc_dId(-1)_cId(-1)_.txt".
            string fileName = String.Format("qc_dId({0})_cId({1})_{2}.txt", _myDesktopId.ToString(), _myClientId.ToString(), "");
            string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // An empty default path makes the dialog keep its own initial folder.
            if (!Directory.Exists(defaultPath))
                defaultPath = "";
            try
            {
                var fileDialog = new System.Windows.Forms.SaveFileDialog();
                fileDialog.Filter = " Txt|*.txt";
                fileDialog.Title = "Save a log File";
                if (defaultPath != "")
                {
                    fileDialog.InitialDirectory = defaultPath;
                    fileDialog.RestoreDirectory = true;
                }
                fileDialog.FileName = fileName;
                fileDialog.DefaultExt = "*.txt";
                var result = fileDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName1 = fileDialog.FileName;
                    string txt = GetAsString();
                    FileUtil.WriteAllText_timed(fileName1, txt);
                }
            }
            catch (Exception ex)
            {
                LogError("Unable to save logs. ex=" + ex.Message);
            }
        }

        public static void LoadLogsDialog()
        {
            var fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Title = "Open QC log file";
            fileDialog.Filter = "TXT files|*.txt";
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            var result = fileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Loading replaces the in-memory history; the new lines reach the screen through
                // the pending list on the next UI tick.
                string txt = FileUtil.ReadAllText_timed(fileDialog.FileName);
                LoadFromString(txt);
            }
        }

        /// <summary>
        /// Writes the data tree and the log history into `LogFolder` as two files. The tree lives
        /// in the view, so a debug window is requested first, and the callback is expected to build
        /// it synchronously. The window is closed again whatever happens.
        /// </summary>
        public static void AutoSaveToLogs()
        {
            if (_parentWindow == null && _requestOpenDebugWinDlg != null)
            {
                _requestOpenDebugWinDlg();
            }

            if (_parentWindow == null)
            {
                LogError("AutoSaveToLogs(): Failed to open debugger window for printing");
                return;
            }

            if (_current == null)
            {
                LogError("AutoSaveToLogs(): _current == null");
                _parentWindow.Close();
                return;
            }

            if (LogFolder == null || LogFolder == "")
            {
                LogError("AutoSaveToLogs(): LogFolder == null || LogFolder == ''");
                _parentWindow.Close();
                return;
            }

            // Tick counts make each name unique, so repeated auto-saves don't overwrite each
            // other.
            string logFileName = String.Format("qc_dId({0})_cId({1})_{2}_{3}_logs.txt", _myDesktopId.ToString(), _myClientId.ToString(), "", DateTime.UtcNow.Ticks);

            string dataTreeFileName = String.Format("qc_dId({0})_cId({1})_{2}_{3}_dataTree.txt", _myDesktopId.ToString(), _myClientId.ToString(), "", DateTime.UtcNow.Ticks);
            try
            {
                string dataTreeTxt = "";
                string logTxt = "";
                // Tree and log are captured under the lock so both files reflect the same moment.
                lock (_lock)
                {
                    dataTreeTxt = _current.PrintTree();
                    logTxt = GetAsString();
                }
                FileUtil.WriteAllText_timed(LogFolder + "\\" + dataTreeFileName, dataTreeTxt);
                FileUtil.WriteAllText_timed(LogFolder + "\\" + logFileName, logTxt);
            }
            catch (Exception ex)
            {
                LogError("Unable to save logs. ex=" + ex.Message);
            }
            finally
            {
                if (_parentWindow != null)
                {
                    try
                    {
                        _parentWindow.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Renders one node and its children as ASCII tree lines. A last child gets "\-" and its
        /// children are indented by two spaces; other children get "|-" and "| ", so a root with
        /// children A and B prints "|-A", "| |-..." and "| \-B".
        /// </summary>
        static string PrintNodes(TreeViewItem node, string indent, bool last)
        {
            var ret = indent;
            if (last)
            {
                ret += "\\-";
                indent += "  ";
            }
            else
            {
                ret += "|-";
                indent += "| ";
            }

            // A null node or header yields just the prefix, without a newline.
            if (node == null || node.Header == null)
                return ret;

            ret += node.Header.ToString();
            ret += Environment.NewLine;

            for(int i=0; i<node.Items.Count; ++i)
            {
                try
                {

                    // Children that are not `TreeViewItem`s fail the cast and are skipped.
                    ret += PrintNodes((TreeViewItem)node.Items[i], indent, i == node.Items.Count - 1);
                }
                catch
                {
                }    
            }
            return ret;
        }


        /// <summary>
        /// Stops the repeating UI refresh; static buffers are left untouched.
        /// </summary>
        public void Close()
        {
            _timer_uiUpdate.Cancel();
        }

        //--- LOGBOX -------------------------

        static Queue<KeyValuePair<LogType, string>> _buffer = new Queue<KeyValuePair<LogType, string>>();
        /// <summary>
        /// Lines logged since the last refresh; null means no view is collecting them, and
        /// `PrintBuffer` then copies the whole `_buffer` once.
        /// </summary>
        static List<KeyValuePair<LogType, string>> _printBuffer = null;
        /// <summary>
        /// Maps each displayed line to its type; it must gain and lose entries together with
        /// `LogBox.Items`, because search walks its keys.
        /// </summary>
        static Dictionary<TextBlock, LogType> _logLookup = new Dictionary<TextBlock, LogType>();

        
        /// <summary>
        /// Caps the history queue, the pending list and the on-screen list alike.
        /// </summary>
        static int _maxLineCount = 8000;
        MTimer _timer_uiUpdate = new MTimer();
        UpdateUiDlg _updateUidlg;
        /// <summary>
        /// The view most recently built; static methods reach the UI through it and fall back to
        /// `_buffer` when it is null.
        /// </summary>
        static MLog _current = null;

        static IPAddress _myIp = null;
        static string _myHostname = "";
        static int _myClientId = -1;
        static int _myDesktopId = -1;
        static string _myDnsName = "";
        static string _customHeader = "";

        static AppType _type = AppType.Watchdog;

        static bool _isLogCreated = false;

        public System.Windows.Controls.TreeView DataTree { get { return dTree; } }
        public System.Windows.Controls.Primitives.ToggleButton Info { get { return Toggle_info; } }


        static string STRING_LOG_ENTRY_DELIMITER = Environment.NewLine;
        /// <summary>
        /// Separates type from text in saved files; it has to be a string that never appears in a
        /// type name.
        /// </summary>
        static string STRING_LOG_TYPE_DELIMITER = "<<][dEliM>>";

        static Window _parentWindow = null;
        static OpenDebugWindowDlg _requestOpenDebugWinDlg;

        /// <summary>
        /// Searches shorter than or equal to this run only when the box loses focus.
        /// </summary>
        static int MIN_SEARCH_LENGTH = 5;



        //--- INIT -------------------------

        public MLog(UpdateUiDlg updateUiDlg, Window parentWindow)
        {
            
            InitializeComponent();
            _updateUidlg = updateUiDlg;
            // `_parentWindow` and `_current` are static, so only the latest view is tracked and it
            // decides whether errors reopen a window.
            _parentWindow = parentWindow;
            _parentWindow.Closing += _parentWindow_Closing;
            this.Loaded += MLog_Loaded;
            _current = this;

            this.MouseEnter += MLog_MouseEnter;
            this.MouseLeave += MLog_MouseLeave;
        }


        bool _isMouseOver = false;
        private void MLog_MouseLeave(object sender, MouseEventArgs e)
        {
            _isMouseOver = false;
        }

        private void MLog_MouseEnter(object sender, MouseEventArgs e)
        {
            _isMouseOver = true;
        }

        private void MLog_Loaded(object sender, RoutedEventArgs e)
        {
            // Scroll to bottom when parent window is opened
            if (LogBox.Items.Count > 0)
            {
                object lastItem = LogBox.Items[LogBox.Items.Count - 1];
                LogBox.ScrollIntoView(lastItem);
            }
        }

        /// <summary>
        /// Resets the static view state so later errors ask for a new window, and nulls
        /// `_printBuffer` so pending lines stop piling up for a view that is gone.
        /// </summary>
        private void _parentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _timer_uiUpdate.Cancel();
            _parentWindow = null;
            _current = null;

            lock (_lock)
            {
                _printBuffer = null;
            }
        }

        /// <summary>
        /// Skips painting while the window is minimised, then re-arms `_timer_uiUpdate` with
        /// itself, forming a loop that `Close` and the Closing handler stop with `Cancel`.
        /// </summary>
        public void UpdateUI()
        {
            if (_parentWindow.WindowState != WindowState.Minimized)
            {
                PrintBuffer();

                if (_updateUidlg != null)
                    _updateUidlg();
            }

            _timer_uiUpdate.Start(500, UpdateUI, null);
        }

        /// <summary>
        /// Moves new lines to the screen. On the first call the whole history is copied and the
        /// pending list is created; after that only the pending list is drained. The copy is taken
        /// under the lock, while TextBlocks are built outside it so logging threads aren't blocked
        /// by UI work.
        /// </summary>
        public void PrintBuffer()
        {
            if (_buffer.Count > 0)
            {
                List<KeyValuePair<LogType, string>> bufferCopy = new List<KeyValuePair<LogType, string>>();
                bool needScroll = false;
                lock (_lock)
                {
                    if (_printBuffer == null)
                    {
                        bufferCopy = new List<KeyValuePair<LogType, string>>(_buffer);
                        _printBuffer = new List<KeyValuePair<LogType, string>>();
                    }
                    else
                    {
                        bufferCopy = new List<KeyValuePair<LogType, string>>(_printBuffer);
                        _printBuffer.Clear();
                    }
                }

                foreach (var line in bufferCopy)
                {
                    needScroll = true;
                    TextBlock tb = new TextBlock();
                    tb.Text = line.Value;
                    LogBox.Items.Add(tb);
                    _logLookup.Add(tb, line.Key);

                    // The Style is looked up by type name; `SetLineHeight` later finds the type
                    // again by comparing styles.
                    tb.Style = (Style)this.Resources[line.Key.ToString()];
                    SetLineHeight(tb);

                    // Trims the oldest on-screen lines to the cap, removing them from `_logLookup`
                    // as well.
                    while (LogBox.Items.Count > _maxLineCount)
                    {
                        _logLookup.Remove((TextBlock)LogBox.Items[0]);
                        LogBox.Items.Remove(LogBox.Items[0]);
                    }
                }

                // Auto-scroll happens only when the mouse is outside the control, so a user
                // reading older lines isn't moved.
                if (needScroll && LogBox.Items.Count > 0 && _isMouseOver == false)
                {
                    // Scroll to bottom
                    object lastItem = LogBox.Items[LogBox.Items.Count - 1];
                    LogBox.ScrollIntoView(lastItem);
                }
            }
        }

        /// <summary>
        /// Applies changed toggle states to every line already on screen; new lines get theirs in
        /// `PrintBuffer`.
        /// </summary>
        private void Toggle_change(object sender, RoutedEventArgs e)
        {
            if (LogBox != null)
            {
                foreach (TextBlock i in LogBox.Items)
                {
                    SetLineHeight(i);
                }
            }
        }


        /// <summary>
        /// A checked toggle shows its type at font size 10; an unchecked one shrinks it to 0.5,
        /// which hides the line while keeping it in the list. The WC type follows `Toggle_focusC`
        /// and Skipped follows `Toggle_focusF`.
        /// </summary>
        private void SetLineHeight(TextBlock tb)
        {
            double btnDown = 10, btnUp = 0.5;
            // Error
            if (tb.Style == (Style)this.Resources[LogType.Error.ToString()])
            {
                if (Toggle_error.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }// Warning
            else if (tb.Style == (Style)this.Resources[LogType.Warning.ToString()])
            {
                if (Toggle_warning.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }// Info
            else if (tb.Style == (Style)this.Resources[LogType.Info.ToString()])
            {
                if (Toggle_info.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//NwIn
            else if (tb.Style == (Style)this.Resources[LogType.NwIn.ToString()])
            {
                if (Toggle_nwReceived.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//NwOut
            else if (tb.Style == (Style)this.Resources[LogType.NwOut.ToString()])
            {
                if (Toggle_nwSend.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//FocusA
            else if (tb.Style == (Style)this.Resources[LogType.FocusA.ToString()])
            {
                if (Toggle_focusA.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            } // ConnMgr
            else if (tb.Style == (Style)this.Resources[LogType.ConnMgr.ToString()])
            {
                if (Toggle_ConnMgr.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }// WC
            else if (tb.Style == (Style)this.Resources[LogType.WC.ToString()])
            {
                if (Toggle_focusC.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//FocusD
            else if (tb.Style == (Style)this.Resources[LogType.FocusD.ToString()])
            {
                if (Toggle_focusD.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//FocusS
            else if (tb.Style == (Style)this.Resources[LogType.FocusS.ToString()])
            {
                if (Toggle_focusS.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }// Zindex
            else if (tb.Style == (Style)this.Resources[LogType.Zindex.ToString()])
            {
                if (Toggle_Zindex.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            } // EsConn
            else if (tb.Style == (Style)this.Resources[LogType.EsConn.ToString()])
            {
                if (Toggle_EsConn.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }//FocusE
            else if (tb.Style == (Style)this.Resources[LogType.FocusE.ToString()])
            {
                if (Toggle_focusE.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }
            else if (tb.Style == (Style)this.Resources[LogType.Skipped.ToString()])
            {
                if (Toggle_focusF.IsChecked == true)
                    tb.FontSize = btnDown;
                else
                    tb.FontSize = btnUp;
            }
        }

        //-----------------------------------

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A search runs while typing only from six characters on; e.g. "error" waits for focus
            // to leave, while "errors" searches at once.
            if (SearchBox.Text.Length > MIN_SEARCH_LENGTH)
                ApplySearch(SearchBox.Text);
        }


        private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // This also covers an empty box, which clears every highlight.
            if (SearchBox.Text.Length <= MIN_SEARCH_LENGTH)
                ApplySearch(SearchBox.Text);
        }

        Regex regex;
        private void ApplySearch(string searchText)
        {
            string plainText = searchText;

            // protect [ ] ( ) { } 
            searchText = Regex.Escape(searchText);

            try
            {
                regex = new Regex("(" + searchText + ")", RegexOptions.IgnoreCase);
            }
            catch
            {
                return; // text still unfinished
            }

            var culture = CultureInfo.InvariantCulture;
            foreach (var tBlock in _logLookup.Keys)
            {
                // The invariant, case-insensitive check decides which lines get highlights; an
                // empty search matches at index 0, so it takes the reset branch below.
                if (culture.CompareInfo.IndexOf(tBlock.Text, plainText, CompareOptions.IgnoreCase) >= 0)
                {
                    if (plainText.Length == 0)
                    {
                        // Text is read before `Inlines.Clear`, because the TextBlock's text is
                        // built from its inlines.
                        var tmp = tBlock.Text;
                        tBlock.Inlines.Clear();
                        tBlock.Inlines.Add(tmp);
                        continue;
                    }
                    // Something has been found

                    var texts = regex.Split(tBlock.Text);
                    tBlock.Inlines.Clear();
                    foreach (string text in texts)
                    {
                        if (regex.Match(text).Success)
                        {
                            var highlight = new Run(text);
                            highlight.Background = Brushes.Red;
                            tBlock.Inlines.Add(highlight);
                        }
                        else
                            tBlock.Inlines.Add(text);
                    }

                }
                else
                {
                    var tmp = tBlock.Text;
                    tBlock.Inlines.Clear();
                    tBlock.Inlines.Add(tmp);
                }
            }
        }

        private void menu_copyAll_Click(object sender, RoutedEventArgs e)
        {
            CopyAllLog();
        }

        /// <summary>
        /// With a view open it copies what is on screen, which may have been cleared; otherwise it
        /// copies the whole history. Lines are joined by newlines with none at the end, and
        /// clipboard failures are ignored.
        /// </summary>
        public static void CopyAllLog()
        {
            string txt = "";
            if (_current != null)
            {
                foreach (var item in _current.LogBox.Items)
                {
                    if (txt != "")
                        txt += Environment.NewLine;
                    txt += ((TextBlock)item).Text;
                }
            }
            else
            {
                lock (_lock)
                {
                    foreach (var kv in _buffer)
                    {
                        if (txt != "")
                            txt += Environment.NewLine;
                        txt += kv.Value;
                    }
                }
            }
            try
            {
                System.Windows.Clipboard.SetData(DataFormats.Text, txt);
            }
            catch
            {
            }
        }



        private void menu_CopyLine_Click(object sender, RoutedEventArgs e)
        {
            string txt = "";
            // With nothing selected, an empty string is put on the clipboard.
            if (LogBox.SelectedItem != null)
                txt = ((TextBlock)LogBox.SelectedItem).Text;

            try
            {
                System.Windows.Clipboard.SetData(DataFormats.Text, txt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears only the display; `_buffer` keeps the history for saving and copying when no view
        /// is open.
        /// </summary>
        private void ClearButon_Click(object sender, RoutedEventArgs e)
        {
            LogBox.Items.Clear();
            _logLookup.Clear();
        }

        /// <summary>
        /// Each top-level node is printed as a non-last child, so every root line starts with "|-".
        /// </summary>
        private string PrintTree()
        {
            string ret = "";
            foreach (TreeViewItem node in DataTree.Items)
            {
                ret += PrintNodes(node, "", false);
            }
            return ret;
        }
    }
}
