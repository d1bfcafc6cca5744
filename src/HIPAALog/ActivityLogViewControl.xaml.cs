/*
 * Shows audit-log records in a list view that can be filtered, sorted and paged. When the control
 * loads, ResetLog sets a window from now to 24 hours later and starts a background thread. That
 * thread hands FillLog back to the dispatcher. FillLog fetches records from the business API into
 * _records, logs a "View" activity, fills the filter combo boxes and calls
 * ShowLogDataSortedFiltered. That method filters by the combo texts and dates, sorts the result
 * into _pagedRecords, and copies the first page into the collection bound to lstLog. The paging
 * buttons cut _pagedRecords again through AppResources.Paginate. Most state is static, so every
 * instance in the process shares it. InitializeBusinessApi has to run first, because _businessApi
 * is assigned nowhere else and FillLog dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Privevex.Noah.BusinessAPI;
using Privevex.Noah.BusinessAPI.Communication;
using Privevex.Noah.BusinessAPI.Internal;
using Privevex.Noah.ClientIF;
using Privevex.Noah.CommonUtil;
using log4net;
using Microsoft.Win32;
using BusinessControls.Controls;
using System.IO;
using System.Text;

namespace Privevex.Noah.HIPAALog
{
    public partial class ActivityLogViewControl : UserControl
    {
        /// <summary>
        /// Client obtained in NoahClientConnect; its session language id selects the resource
        /// texts, and it displays error messages.
        /// </summary>
        private INoahClient _noahClient;
        /// <summary>
        /// Copied from the static counter after it is incremented, so the first control constructed
        /// gets 1, the second 2.
        /// </summary>
        private int _instanceId;
        private static int _instance_counter;
        private string document_action;
        /// <summary>
        /// Static and created on the first construction only, so every instance logs through the
        /// same logger.
        /// </summary>
        private static ILog _log;
        /// <summary>
        /// Static and assigned only by InitializeBusinessApi. FillLog, AddActivityLog and
        /// cmbFilter_TextChanged dereference it.
        /// </summary>
        private static BusinessAPI.BusinessAPI _businessApi;

        /// <summary>
        /// Full result of the last fetch, shared by all instances. It is replaced only when
        /// GetAuditLog returns non-null, so a null result keeps the previous records.
        /// </summary>
        private static List<LogRecData> _records;
        // The filtered, sorted records that the paging buttons page
        private static LogRecData[] _pagedRecords;
        /// <summary>
        /// Assigned by the component connector when the markup loads. Because the field is static,
        /// each newly constructed control overwrites the popup reference.
        /// </summary>
        private static Popup _ppDateRange;
        /// <summary>
        /// Header clicked last; SortColumns compares against it to detect a repeated click on the
        /// same column.
        /// </summary>
        private static GridViewColumnHeader _curSortCol;

        private static LogFilter logFilter = new LogFilter();
        /// <summary>
        /// Page size for Paginate. The first-run paging label has fixed texts for 500 and 1000, and
        /// btnGetMoreData appears only when a page holds exactly this many rows.
        /// </summary>
        private static int _maxRecordsPerPage = 1000;
        private static int _maxRecordToRead = 25000;

        /// <summary>
        /// Bound as lstLog.ItemsSource; it is cleared and refilled with one page's records at a
        /// time, so the list never holds more than one page.
        /// </summary>
        public static ObservableCollection<LogRecData> _filterSortedRecords = new ObservableCollection<LogRecData>();
        /// <summary>
        /// Stored sort direction; the final switch in ShowLogDataSortedFiltered sets it from the
        /// rewritten column tag after each pass.
        /// </summary>
        private static ListSortDirection _listSortDirection = ListSortDirection.Descending;
        /// <summary>
        /// After the first sort this holds a header tag such as "1". Its initial "DateTime" matches
        /// none of the tags ShowLogDataSortedFiltered accepts, so a null-tag call does no filtering
        /// until a tag has been stored.
        /// </summary>
        private static string _listSortField = "DateTime";

        /// <summary>
        /// Nullable bounds of the date filter. GetCurrentFilter casts both to DateTime, which
        /// throws InvalidOperationException while either is null; ResetLog sets both before the
        /// first fill.
        /// </summary>
        private DateTime? _fromDate;
        private DateTime? _toDateTime;
        /// <summary>
        /// Result of PagingDisplay; element 0 is cast to LogRecData[] and shown as the current
        /// page. When it has exactly one element, both paging handlers return without acting.
        /// </summary>
        private List<object> _pagingSet;
        /// <summary>
        /// Each list starts with "Any" followed by the distinct values from _records. They are
        /// bound as combo ItemsSource, and FilterComboBox_OnPreviewMouseLeftButtonDown edits them
        /// in place.
        /// </summary>
        private List<string> _usersFilterList = null, _computerNameFilterList = null, _patientsNoFilterList = null, _activitysFilterList = null;
        private List<string> _patientsFirstNameFilterList = null, _patientsMiddleNameFilterList = null, _patientsLastNameFilterList = null, _noahVersionFilterList = null;
        /// <summary>
        /// Overwritten with localized text in SetTextOnControls; being static, the last instance to
        /// connect sets it for all.
        /// </summary>
        private static string _getMoreData = "Get more data by date";
        /// <summary>
        /// Maximum record count passed to StartFillLog whenever more data is fetched.
        /// </summary>
        private static int _maxRecGetMoreData = 1000;
        /// <summary>
        /// While false, FillInMoreDataInComboBox returns at once. It is cleared before a fetch
        /// starts, so the FillLog that fetch runs sees false when it calls that method again.
        /// </summary>
        private static bool _fillInMoreData = false;

        private bool _loadedInWindow = false;
        private bool _initialized = false;

        private static string[] _archivedFiles;
        private List<ArchivedFile> _archivedFilesList;
        private DateTime _archiveFromDate;
        private DateTime _archiveToDate;
        private string _recordsOf;
        private string _doYouWantToExportAllText;
        /// <summary>
        /// While true, ShowLogDataSortedFiltered resets the paging buttons and label to the first
        /// page instead of showing the "n records of m" text.
        /// </summary>
        private bool _firstRun;
        /// <summary>
        /// Thread started last by StartFillLog; each call replaces it.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Static flag that is true while FillLog runs and set back to false at its end.
        /// </summary>
        private static bool _fillLogRunning = false;
        /// <summary>
        /// Window hosting the control, captured on Loaded. Wait and arrow cursors are set on it as
        /// well as on the control; it stays null when there is no host window.
        /// </summary>
        private Window _window;
        /// <summary>
        /// Once set, UserControl_Loaded keeps MoreDataVisiblyAct hidden.
        /// </summary>
        private bool _hideArchiveFuncionality;

        /// <summary>
        /// Closed by btnClose_Click when set.
        /// </summary>
        public Window CallingWindow { get; set; }

        // The host titles its window with it
        public string Title { get; set; }

        #region Attached Properties

        /// <summary>
        /// A plain auto-property whose value lives in its backing field, not in the dependency
        /// property registered under the same name. That dependency property defaults to false,
        /// while this property starts true.
        /// </summary>
        public bool StackPanelPagingEnabledAct { get; set; } = true;

        public static readonly DependencyProperty _StackPanelPagingEnabledActProperty = DependencyProperty.Register(nameof(StackPanelPagingEnabledAct), typeof(bool), typeof(ActivityLogViewControl), new PropertyMetadata(false));

        /// <summary>
        /// Auto-properties such as this and NumberOfRecordsAct keep their own backing fields and do
        /// not read or write the dependency properties registered beside them.
        /// </summary>
        public int PageNumber { get; set; }
        public static readonly DependencyProperty _pageNumberProperty = DependencyProperty.Register(nameof(PageNumber), typeof(int), typeof(ActivityLogViewControl), new PropertyMetadata(0));

        public int NumberOfRecordsAct { get; set; }
        public static readonly DependencyProperty _numberOfRecordsActProperty = DependencyProperty.Register(nameof(NumberOfRecordsAct), typeof(int), typeof(ActivityLogViewControl), new PropertyMetadata(0));

        /// <summary>
        /// Reads and writes go through the dependency property, so WPF bindings and
        /// MainGrid_SizeChanged share one value; it starts at 489.
        /// </summary>
        public int ListHeightAct { get { return (int)GetValue(_listHeightActProperty); } set { SetValue(_listHeightActProperty, value); } } // MainGridAct
        public static readonly DependencyProperty _listHeightActProperty = DependencyProperty.Register(nameof(ListHeightAct), typeof(int), typeof(ActivityLogViewControl), new PropertyMetadata(489));

        /// <summary>
        /// Dependency-backed like ListHeightAct; it starts at 599 and MainGrid_SizeChanged sets it
        /// to the grid width minus 20.
        /// </summary>
        public int ListWidthAct { get { return (int)GetValue(_listWidthActProperty); } set { SetValue(_listWidthActProperty, value); } }
        public static readonly DependencyProperty _listWidthActProperty = DependencyProperty.Register(nameof(ListWidthAct), typeof(int), typeof(ActivityLogViewControl), new PropertyMetadata(599));
        
        /// <summary>
        /// Hidden by default; UserControl_Loaded sets it to Visible unless HideArchiveFuncionality
        /// was called.
        /// </summary>
        public Visibility MoreDataVisiblyAct { get { return (Visibility)GetValue(_moreDataVisiblyActProperty); } set { SetValue(_moreDataVisiblyActProperty, value); } }
        public static readonly DependencyProperty _moreDataVisiblyActProperty = DependencyProperty.Register(nameof(MoreDataVisiblyAct), typeof(Visibility), typeof(ActivityLogViewControl), new PropertyMetadata(Visibility.Hidden));

        public string PagingStateText { get; set; }

        /// <summary>
        /// Builds a new FilterData on every read, so it reflects the combo texts at that moment and
        /// throws while either date is null.
        /// </summary>
        private FilterData CurrentFilter => GetCurrentFilter();

        public string SelectedArchive { get; set; } = "";
        public static readonly DependencyProperty _selectedArchiveProperty = DependencyProperty.Register(nameof(SelectedArchive), typeof(string), typeof(ActivityLogViewControl), new PropertyMetadata(""));

        /// <summary>
        /// Dependency-backed; BtnViewArchive_OnClick assigns a new list, and
        /// BtnCloseArchive_OnClick resets it to null, the registered default.
        /// </summary>
        public List<ArchivedFile> ArchivedFilesList { get { return (List<ArchivedFile>)GetValue(_archivedFilesListProperty); } set { SetValue(_archivedFilesListProperty, value); } }
        public static readonly DependencyProperty _archivedFilesListProperty = DependencyProperty.Register(nameof(ArchivedFilesList), typeof(List<ArchivedFile>), typeof(ActivityLogViewControl), new PropertyMetadata(null));

        public int SelectedArchiveNumber { get; set; } = -1;
        public static readonly DependencyProperty _selectedArchiveNumberProperty = DependencyProperty.Register(nameof(SelectedArchiveNumber), typeof(int),
                                                                                                                typeof(ActivityLogViewControl), new PropertyMetadata(-1));


        #endregion Attached Properties

        /// <summary>
        /// InitializeComponent runs first because NoahClientConnect calls SetTextOnControls, which
        /// writes into labels and buttons created by the markup. The data fetch is not started
        /// here; it waits for the Loaded event.
        /// </summary>
        public ActivityLogViewControl()
        {
            InitializeComponent();
            Loaded += UserControl_Loaded;
            Unloaded += UserControl_Unloaded;

            // Get the instance identifier for this view
            _instance_counter++;
            _instanceId = _instance_counter;
            // The logger is static, so only the first instance creates it.
            if (_log == null)
            {
                _log = LogManager.GetLogger(typeof(ActivityLogViewControl));
            }

            // Set up the mainwindow resources and styles
            StyleInitializer.SetUpStyleInitializer();

            // This prevents the SI Control from resolving default controls.
            AppResources.ResolveDefaultControls = false;

            // Initialize the client
            NoahClientConnect();

        }

        #region EventHandlers

        /// <summary>
        /// Runs on the UI thread. StartFillLog's thread has to Invoke FillLog onto this same
        /// dispatcher, so the fill cannot run before this handler returns. That is why setting
        /// _firstRun after ResetLog still comes before FillLog.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _window = Window.GetWindow(this);
            // In the designer, no fetch is started.
            if (!((bool)GetValue(DesignerProperties.IsInDesignModeProperty)))
            {
                ResetLog();
            }
            _firstRun = true;
            _loadedInWindow = true;

            // Detect if archive files should be shown
            MoreDataVisiblyAct = _hideArchiveFuncionality ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Works before or after Loaded: before, the flag keeps the Loaded handler from showing the
        /// archive UI; after, the UI is hidden at once.
        /// </summary>
        public void HideArchiveFuncionality()
        {
            _hideArchiveFuncionality = true;
            MoreDataVisiblyAct = Visibility.Hidden;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        { }

        /// <summary>
        /// Collection events from the client are only written to the debug log.
        /// </summary>
        private void OnNoahClientCollectionEvent(object sender, EventArgs e)
        {
            _log.Debug("OnNoahClientCollectionEvent " + e);
        }

        //==============================================================================

        #endregion EventHandlers

        #region Initialization

        //==============================================================================
        private void SetTextOnControls()
        {
            // Set the text for the controls from the resource file
            AppResources appRes = AppResources.GetResource(_noahClient.BusinessInterface.ClientSession.LanguageId);
            // Used in the paging label, which is built as "<shown> <_recordsOf> <total>".
            _recordsOf = appRes.GetResText(this, "_recordsOf"); //       "records of";
            _doYouWantToExportAllText = appRes.GetResText(this, "_doYouWantToExportAllText"); //= "- The dates have been adjusted to fit your preferences.\n\r- There are {0} records for the selected time period. Do you want to export all records ?";

            LabelActivity.Content = appRes.GetResText(this, "Activity");
            LabelComputerName.Content = appRes.GetResText(this, "ComputerName");
            LabelDateTime.Content = appRes.GetResText(this, "DateTime");
            LabelUser.Content = appRes.GetResText(this, "User");
            LabelPatientNo.Content = appRes.GetResText(this, "PatientNo");
            LabelPatientFirstName.Content = appRes.GetResText(this, "PatientFirstName");
            LabelPatientMiddleName.Content = appRes.GetResText(this, "PatientMiddleName");
            LabelPatientLastName.Content = appRes.GetResText(this, "PatientLastName");
            LabelNoahVersion.Content = appRes.GetResText(this, "NOAHDesktopVersion");
            // The host uses this text as its window title.
            Title = appRes.GetResText(this, "title");
            lblDateRange.Content = appRes.GetResText(this, "DateTimeRange");
            btnCopy.Content = appRes.GetResText(this, "btnCopy");
            btnExport.Content = appRes.GetResText(this, "btnExport");
            LabelNotes.Content = appRes.GetResText(this, "Notes_text");

            _getMoreData = appRes.GetResText(this, "GetMoreData");
        }

        /// <summary>
        /// Switches copy, date range, export, refresh and the list together. Callers pass false
        /// before long work and true afterwards.
        /// </summary>
        private void Enable_DisableControls(bool flag)
        {
            btnCopy.IsEnabled = btnDateRange.IsEnabled = btnExport.IsEnabled = btnRefresh.IsEnabled = lstLog.IsEnabled = flag;
        }

        /// <summary>
        /// SetTextOnControls needs the connected client for its language id, so it has to follow
        /// ConnectDesktopV2. In the designer the method returns before RunStandAlone is called.
        /// </summary>
        private void NoahClientConnect()
        {
            // Initialize the client
            _noahClient = NoahClient.GetNoahClient();
            // Registers this control with the client and subscribes OnNoahClientCollectionEvent to
            // its collection events.
            _noahClient.ConnectDesktopV2(this, OnNoahClientCollectionEvent, typeof(NoahExternalControlLib), AppResources.PluginLogName, "1.0");
            // Publishes the client through AppResources so other code can use it.
            AppResources.NoahClient = _noahClient;
            SetTextOnControls();

            // If this SI is runnning in the designer - end processing
            if (_noahClient.IsRunningInDesigner)
            { return; }

            _noahClient.BusinessInterface.RunStandAlone(false);
        }

        //==============================================================================
        #endregion Initialization

        #region Helper Methods
        //==============================================================================
        private string GetText(string ResID)
        {
            // Returns an empty string when no resource set exists for the session language.
            string sRes = "";
            AppResources appRes = AppResources.GetResource(_noahClient.BusinessInterface.ClientSession.LanguageId);
            if (appRes != null) {  sRes = appRes.GetResText(this, ResID); }
            return sRes;
        }

        /// <summary>
        /// Shows the localized text with an empty caption.
        /// </summary>
        private void ShowMsg(string ResID, MessageBoxButton MsgBut = MessageBoxButton.OK, MessageBoxImage MsgImage = MessageBoxImage.Information)
        {
            string sRes = GetText(ResID);
            MessageBox.Show(sRes, "", MsgBut, MsgImage);
        }

        /// <summary>
        /// Passes null arguments, so the text is shown as is and not run through string.Format.
        /// </summary>
        public void ShowErrorMsg(string ResID) { ShowErrorMsg(ResID, null); }

        public void ShowErrorMsg(string ResID, params object[] VarMsg)
        {
            string sMsg = GetText(ResID);
            // The resource text acts as a composite format string; for example, text "Failed {0}"
            // with argument "X" becomes "Failed X".
            if (VarMsg != null) { sMsg = string.Format(sMsg, VarMsg); }
            _noahClient.ShowErrorMessage(sMsg);
        }

        /// <summary>
        /// The new thread only calls Dispatcher.Invoke, so FillLog itself runs on the UI thread and
        /// this thread blocks until it finishes. The handler that starts the fill returns first,
        /// and the fill then runs when the dispatcher picks it up.
        /// </summary>
        private void StartFillLog(bool getMoreData = false, int getMoreDataMax = 25000)
        {
            ThreadStart action = () =>
            {
                Dispatcher.Invoke(new Action(() => FillLog(getMoreData, getMoreDataMax)));
            };

            _thread = new Thread(action);
            _thread.Name = AppResources.PluginLogName;

            // These lines are important to run properly
            _thread.SetApartmentState(ApartmentState.STA);
            // Background threads do not keep the process alive at shutdown.
            _thread.IsBackground = true;
            _thread.Start();

        }

        /// <summary>
        /// Fetches with a new, empty LogFilter. The date range and combo filters are applied
        /// afterwards in memory by CheckFilter, so changing them later needs no new fetch.
        /// </summary>
        private void FillLog(bool getMoreData = false, int getMoreDataMax = 25000)
        {
            _fillLogRunning = true;

            // Get record count
            List<LogRecData> records = null;
            int maxRecordCount = 0;
            LogFilter filter = new LogFilter();
            
            // getMoreData and getMoreDataMax are passed through unchanged, which lets the same
            // method serve the initial load and "get more data".
            records = _businessApi.GetAuditLog(filter, getMoreData, getMoreDataMax, true);
            if (records != null)
            {
                _records = records;
                maxRecordCount = records.Count;
            }

            // Records the view in the activity log with the date bounds and the fetched count; the
            // count is 0 when the fetch returned null. .Value throws if either date is unset.
            AddActivityLog("View", _fromDate.Value, _toDateTime.Value, "", maxRecordCount);

            // Show records by date; 
            _firstRun = true;
            // Tag "1" makes ShowLogDataSortedFiltered sort descending and rewrite the tag to "0".
            // Its final switch then stores Ascending. Because _firstRun is true here, the paging
            // controls are reset to page one.
            ShowLogDataSortedFiltered("1");
            _firstRun = false;
            // Combo lists are rebuilt only after the list is shown, from the full _records and not
            // the filtered page.
            FillFilterLists();

            // Fill in more data
            FillInMoreDataInComboBox();

            this.Cursor = Cursors.Arrow;
            if (_window != null) { _window.Cursor = Cursors.Arrow; }
            Enable_DisableControls(true);
            _fillLogRunning = false;
        }

        /// <summary>
        /// Builds an activity record. DateTime holds firstDate, and Notes holds lastDate, both as
        /// "yyyy-MM-dd HH:mm:ss". Notes then gets " E:&lt;count&gt; A:&lt;0|1&gt;", where A is 1
        /// only when a filename is given; for example, 42 records and no filename end Notes with "
        /// E:42 A:0".
        /// </summary>
        private void AddActivityLog(string logType, DateTime firstDate, DateTime lastDate, string filename = "", int numberOfRecords = 0)
        {
            LogRecData record = new LogRecData();
            record.Activity = logType;
            record.Notes = lastDate.Date.ToString("yyyy-MM-dd") + " " + lastDate.ToString("HH:mm:ss");
            // The "_" prefix is why btnExport_Click writes ComputerName.Substring(1).
            record.ComputerName = "_" + LogAccess.computerName;
            record.DateTime = firstDate.Date.ToString("yyyy-MM-dd") + " " + firstDate.ToString("HH:mm:ss");
            record.NoahVersion = LogAccess.NOAH_Version + "-SI";
            record.Notes += " E:" + numberOfRecords + " A:" + (filename == "" ? 0 : 1);

            _businessApi.AddActivityLog(record, false);
        }

        /// <summary>
        /// Static and called by the host before any fill. When initialization does not return Ok,
        /// it throws with the API's last error text and leaves _businessApi unassigned.
        /// </summary>
        public static void InitializeBusinessApi()
        {
            int hResult = BusinessAPI.BusinessAPI.InitBusinessAPI();
            if (hResult != (int)BusinessAPI.BusinessAPI.Results.Ok)
            { throw new Exception("An error has occurred while trying to initialize Business API: " + BusinessAPI.BusinessAPI.GetLastError()); }

            _businessApi = new BusinessAPIInternal();
        }

        /// <summary>
        /// Throws when the close result is not Ok. In btnClose_Click the window close comes after
        /// this call, so an exception here prevents the window from closing.
        /// </summary>
        private static void CloseBusinessApiConnection()
        {
            int hResult = BusinessAPI.BusinessAPI.ApiClose();
            if (hResult != (int)BusinessAPI.BusinessAPI.Results.Ok)
            { throw new Exception("An error has occurred while trying to close Business API: " + BusinessAPI.BusinessAPI.GetLastError()); }
        }

        /// <summary>
        /// Selects Today in the popup but sets the bounds from the current time to 24 hours later.
        /// The Today option in SetDatePickerDates uses midnight to midnight instead.
        /// </summary>
        private void ResetLog()
        {
            // Get current date 
            DateTime dt = DateTime.Now;
            rbToday.IsChecked = true;
            _fromDate = dt;
            _toDateTime = dt.AddHours(24);
            // While document_action holds this value, dtDatePickerFrom_SelectedDateChanged ignores
            // date changes.
            document_action = "New page";
            StartFillLog();
        }

        /// <summary>
        /// Rebuilds eight lists, each starting with "Any", with values added in the order first
        /// met. When _records is null it returns after creating the lists but before binding them,
        /// so the combos keep their previous sources.
        /// </summary>
        private void FillFilterLists()
        {
            _usersFilterList = new List<string> { "Any" };
            _computerNameFilterList = new List<string> { "Any" };
            _patientsNoFilterList = new List<string> { "Any" };
            _activitysFilterList = new List<string> { "Any" };
            _patientsFirstNameFilterList = new List<string> { "Any" };
            _patientsMiddleNameFilterList = new List<string> { "Any" };
            _patientsLastNameFilterList = new List<string> { "Any" };
            _noahVersionFilterList = new List<string> { "Any" };

            if (_records == null) { return; }
            string[] rec;

            foreach (LogRecData record in _records)
            {
                if (!_usersFilterList.Contains(record.UserName)) { _usersFilterList.Add(record.UserName); }
                if (!_computerNameFilterList.Contains(record.ComputerName)) { _computerNameFilterList.Add(record.ComputerName); }
                if (!_activitysFilterList.Contains(record.Activity)) { _activitysFilterList.Add(record.Activity); }
                if (!_noahVersionFilterList.Contains(record.NoahVersion)) { _noahVersionFilterList.Add(record.NoahVersion); }

                // Parse rec.PatientId into 5 separate fields -------------------
                rec = record.PatientId.Split(new string[] { ",", ":3\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The patient number is added only when there are at least four parts, the same
                // condition as the first name.
                if (rec.Length > 3) { if (!_patientsNoFilterList.Contains(rec[0])) { _patientsNoFilterList.Add(rec[0]); } }
                if (rec.Length > 3) { if (!_patientsFirstNameFilterList.Contains(rec[3])) { _patientsFirstNameFilterList.Add(rec[3]); } }
                if (rec.Length > 4) { if (!_patientsMiddleNameFilterList.Contains(rec[4])) { _patientsMiddleNameFilterList.Add(rec[4]); } }
                if (rec.Length > 5) { if (!_patientsLastNameFilterList.Contains(rec[5])) { _patientsLastNameFilterList.Add(rec[5]); } }
            }

            // Sorting from index 1 keeps "Any" at the top. When a list holds only "Any", the range
            // is empty and Sort does nothing.
            _usersFilterList.Sort(1, _usersFilterList.Count - 1, Comparer<string>.Default);
            _computerNameFilterList.Sort(1, _computerNameFilterList.Count - 1, Comparer<string>.Default);
            _patientsNoFilterList.Sort(1, _patientsNoFilterList.Count - 1, Comparer<string>.Default);
            _activitysFilterList.Sort(1, _activitysFilterList.Count - 1, Comparer<string>.Default);
            _patientsFirstNameFilterList.Sort(1, _patientsFirstNameFilterList.Count - 1, Comparer<string>.Default);
            _patientsMiddleNameFilterList.Sort(1, _patientsMiddleNameFilterList.Count - 1, Comparer<string>.Default);
            _patientsLastNameFilterList.Sort(1, _patientsLastNameFilterList.Count - 1, Comparer<string>.Default);
            _noahVersionFilterList.Sort(1, _noahVersionFilterList.Count - 1, Comparer<string>.Default);

            // Replacing ItemsSource clears the selection, so indexes are saved here and re-applied
            // afterwards. Because they are restored by position, a list that changed can end up
            // selecting a different value.
            int Prev_cmbUserIndex = cmbUser.SelectedIndex;
            int Prev_cmbComputerNameIndex = cmbComputerName.SelectedIndex;
            int Prev_cmbPatientNoIndex = cmbPatientNo.SelectedIndex;
            int Prev_cmbActivityIndex = cmbActivity.SelectedIndex;
            int Prev_cmbPatientFirstNameIndex = cmbPatientFirstName.SelectedIndex;
            int Prev_cmbPatientMiddleNameIndex = cmbPatientMiddleName.SelectedIndex;
            int Prev_cmbPatientLastNameIndex = cmbPatientLastName.SelectedIndex;
            int Prev_cmbNoahVersionIndex = cmbNoahVersion.SelectedIndex;

            cmbUser.ItemsSource = _usersFilterList;
            cmbComputerName.ItemsSource = _computerNameFilterList;
            cmbPatientNo.ItemsSource = _patientsNoFilterList;
            cmbActivity.ItemsSource = _activitysFilterList;
            cmbPatientFirstName.ItemsSource = _patientsFirstNameFilterList;
            cmbPatientMiddleName.ItemsSource = _patientsMiddleNameFilterList;
            cmbPatientLastName.ItemsSource = _patientsLastNameFilterList;
            cmbNoahVersion.ItemsSource = _noahVersionFilterList;

            if (Prev_cmbUserIndex != -1) cmbUser.SelectedIndex = Prev_cmbUserIndex;
            if (Prev_cmbComputerNameIndex != -1) cmbComputerName.SelectedIndex = Prev_cmbComputerNameIndex;
            if (Prev_cmbPatientNoIndex != -1) cmbPatientNo.SelectedIndex = Prev_cmbPatientNoIndex;
            if (Prev_cmbActivityIndex != -1) cmbActivity.SelectedIndex = Prev_cmbActivityIndex;
            if (Prev_cmbPatientFirstNameIndex != -1) cmbPatientFirstName.SelectedIndex = Prev_cmbPatientFirstNameIndex;
            if (Prev_cmbPatientMiddleNameIndex != -1) cmbPatientMiddleName.SelectedIndex = Prev_cmbPatientMiddleNameIndex;
            if (Prev_cmbPatientLastNameIndex != -1) cmbPatientLastName.SelectedIndex = Prev_cmbPatientLastNameIndex;
            if (Prev_cmbNoahVersionIndex != -1) cmbNoahVersion.SelectedIndex = Prev_cmbNoahVersionIndex;
        }

        /// <summary>
        /// Takes the combo Text, which is either typed or selected, together with the dates and the
        /// current sort settings. The casts throw InvalidOperationException while either date is
        /// null.
        /// </summary>
        private FilterData GetCurrentFilter()
        {
            FilterData fd = new FilterData();

            fd.cmbUser = cmbUser.Text;
            fd.cmbComputerName = cmbComputerName.Text;
            fd.cmbPatientNo = cmbPatientNo.Text;
            fd.cmbActivity = cmbActivity.Text;
            fd.cmbPatientFirstName = cmbPatientFirstName.Text;
            fd.cmbPatientMiddleName = cmbPatientMiddleName.Text;
            fd.cmbPatientLastName = cmbPatientLastName.Text;
            fd.cmbNoahVersion = cmbNoahVersion.Text;
            fd.cmbNotes = cmbNotes.Text;

            fd._fromDate = (DateTime)_fromDate;
            fd._toDateTime = (DateTime)_toDateTime;

            fd.SortedColumn = _listSortField;
            fd.SortingOrder = _listSortDirection;

            return fd;
        }

        /// <summary>
        /// Sets the pickers for the checked radio. Today spans midnight to the next midnight, and
        /// the past-hour options end now. The Newest options work from _fromDate: with _fromDate at
        /// 10:00, Newest one gives 09:00 to 10:00 the next day. Custom leaves the pickers as the
        /// user set them.
        /// </summary>
        private void SetDatePickerDates()
        {
            DateTime dt = DateTime.Now;

            if (rbToday.IsChecked == true)
            {
                dt = DateTime.Now.Date;
                dtDatePickerFrom.SelectedDate = dt;
                dtDatePickerTo.SelectedDate = dt.AddHours(24);
                return;
            }
            if (rbPastOneHour.IsChecked == true)
            {
                dt = DateTime.Now;
                dtDatePickerFrom.SelectedDate = dt.AddHours(-1);
                dtDatePickerTo.SelectedDate = dt;
                return;
            }
            if (rbPastTwoHour.IsChecked == true)
            {
                dt = DateTime.Now;
                dtDatePickerFrom.SelectedDate = dt.AddHours(-2);
                dtDatePickerTo.SelectedDate = dt;
                return;
            }
            if (rbNewestOne.IsChecked == true)
            {
                dtDatePickerTo.SelectedDate = _fromDate?.AddHours(24);
                dtDatePickerFrom.SelectedDate = _fromDate?.AddHours(-1);
                return;
            }
            if (rbNewestTwo.IsChecked == true)
            {
                dtDatePickerTo.SelectedDate = _fromDate?.AddHours(24);
                dtDatePickerFrom.SelectedDate = _fromDate?.AddHours(-2);
                return;
            }
        }

        /// <summary>
        /// A lifted comparison on nullable values, so it returns false when either value is null.
        /// </summary>
        private bool CompareDates(DateTime? dateTime, DateTime? filterDataDateTime) => dateTime >= filterDataDateTime;

        //==============================================================================
        #endregion Helper Methods

        #region Event Handlers
        //==============================================================================
        private void btnApplyDateRangeFilter_Click(object sender, RoutedEventArgs e)
        {
            // Set dates of the chosen option
            SetDatePickerDates();
            // A null picker keeps the previous bound. Only the already-fetched _records are
            // filtered again, so a range outside them shows no extra rows.
            _fromDate = dtDatePickerFrom.SelectedDate ?? _fromDate;
            _toDateTime = dtDatePickerTo.SelectedDate ?? _toDateTime;

            // Starts displaying the filtered file
            ShowLogDataSortedFiltered(null);

            // Close the popup
            _ppDateRange.IsOpen = false;
        }

        /// <summary>
        /// Closes the static business API connection, which all instances share, before closing the
        /// host window.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close the window
            CloseBusinessApiConnection();
            if (CallingWindow != null) { CallingWindow.Close(); }
        }

        /// <summary>
        /// A full reset: the range goes back to the next 24 hours and the data is fetched again.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e) { ResetLog(); }

        /// <summary>
        /// Copies at most 200 selected items in SelectedItems order, each as its ToString text
        /// followed by CRLF. Any exception shows resource message E04.
        /// </summary>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            if (lstLog.SelectedItems == null) return;
            try
            {
                int total = lstLog.SelectedItems.Count;
                // For example, with 350 selected rows the counter starts at 200 and the loop stops
                // after the 200th line.
                if (total > 200) { total = 200; }
                StringBuilder sb = new StringBuilder();
                foreach (LogRecData item in lstLog.SelectedItems)
                {
                    sb.Append(item + "\r\n");
                    total--;
                    if (total <= 0) { break; }
                }

                // Create a data object that holds the reference of the string objects that have to be copied in the clipboard

                DataObject dataObject = new DataObject();
                dataObject.SetData(DataFormats.UnicodeText, sb.ToString());
                Clipboard.SetDataObject(dataObject);
            }
            catch
            {
                ShowErrorMsg("E04");      //"Copy to clipboard action has failed.";
                return;
            }
        }

        /// <summary>
        /// The save dialog only picks a folder: the name typed there is discarded and the file is
        /// named "Audit" plus a yyyyMMdd_HHmmss timestamp with a ".txt" extension. Cancelling
        /// leaves FileName empty, so the method returns.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (lstLog.SelectedItems == null) return;

            // Select folder
            System.Windows.Forms.SaveFileDialog folderDialog = new System.Windows.Forms.SaveFileDialog();

            folderDialog.ShowDialog();
            if (string.IsNullOrEmpty(folderDialog.FileName)) return;

            string folder = System.IO.Path.GetDirectoryName(folderDialog.FileName);
            if (string.IsNullOrEmpty(folder)) return;
            // A trailing backslash is added so the folder and file name can be joined by plain
            // concatenation.
            if (!folder.EndsWith(@"\")) { folder += @"\"; }

            // Write file to disk
            int wroteLines = 0;

            string fileName = "Audit" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
            using (StreamWriter writer = new StreamWriter(folder + fileName, false))
            {
                writer.WriteLine("Date Time,User Full Name,User Name,Computer Name,Patient No,Activity,NOAH Desktop Version,First Name,Middle NAme,Last Name");

                foreach (var rec in lstLog.SelectedItems)
                {
                    LogRecData record = (rec as LogRecData);
                    if (record != null)
                    {
                        string[] PatientIdInfo = record.PatientId.Split(new string[] { ",", ":3\n" }, StringSplitOptions.RemoveEmptyEntries);
                        // The names split from PatientId are written back onto the record object,
                        // so the listed items change too. A missing part becomes a single space.
                        record.PatientFirstName = PatientIdInfo.Length < 4 ? " " : PatientIdInfo[3];
                        record.PatientMiddleName = PatientIdInfo.Length < 5 ? " " : PatientIdInfo[4];
                        record.PatientLastName = PatientIdInfo.Length < 6 ? " " : PatientIdInfo[5];
                        string comp = record.ComputerName;
                        // An empty name becomes "_" so that Substring(1) returns an empty string
                        // instead of throwing.
                        if (comp.Length == 0) { comp = "_"; }

                        writer.WriteLine(record.DateTime + "," + record.UserFullName + "," + record.UserName + "," + comp.Substring(1) + "," + record.PatientNo + "," +
                                record.Activity + "," + record.NoahVersion + "," + record.PatientFirstName + "," + record.PatientMiddleName + "," + record.PatientLastName);
                        wroteLines++;
                    }
                }
            }
            // The count includes only selected items that were LogRecData.
            MessageBox.Show("Exported " + wroteLines + " lines to \"" + folder + fileName + "\"");
        }

        private void btnDateRange_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup is opened through the main window's dispatcher. An
                // InvalidOperationException raised there is swallowed and the popup stays closed.
                CrossThreadHelper.InvokeAction(Application.Current.MainWindow.Dispatcher, () =>
                {
                    // Select the right Time Range option and set the dates
                    SetDatePickerDates();
                    _ppDateRange.PlacementTarget = btnDateRange;
                    _ppDateRange.IsOpen = true;
                });
            }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Every keystroke or selection in any filter combo filters and sorts the data again on the
        /// UI thread. Nothing happens while the database file name is empty.
        /// </summary>
        private void cmbFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If the files being read don't exist return
            string dbFullName = _businessApi.ClientSession.Database.DBFileName;
            if (string.IsNullOrEmpty(dbFullName)) { return; }

            Enable_DisableControls(false);
            ShowLogDataSortedFiltered(null);
            Enable_DisableControls(true);
        }

        /// <summary>
        /// Handles both Checked and Unchecked, so the pickers are enabled only while Custom is
        /// chosen. rbCustom is connected before the pickers, so an event raised while the markup
        /// loads finds them null.
        /// </summary>
        private void rbCustom_Checked(object sender, RoutedEventArgs e)
        {
            if (dtDatePickerTo == null || dtDatePickerFrom == null) { return; }
            dtDatePickerTo.IsEnabled = (rbCustom.IsChecked == true);
            dtDatePickerFrom.IsEnabled = (rbCustom.IsChecked == true);
        }

        /// <summary>
        /// For the two Newest options it keeps To at From plus 24 hours; for example, picking 08:00
        /// sets To to 08:00 the next day.
        /// </summary>
        private void dtDatePickerFrom_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (document_action == "New page") return;
            if (rbNewestOne.IsChecked == false && rbNewestTwo.IsChecked == false) return;

            dtDatePickerTo.SelectedDate = dtDatePickerFrom.SelectedDate?.AddHours(24);
        }

        /// <summary>
        /// After the guards it starts a background fetch of up to _maxRecGetMoreData more records
        /// with controls disabled; the FillLog that runs restores the controls and cursor.
        /// </summary>
        private void FillInMoreDataInComboBox()
        {
            // Skip
            if (!_fillInMoreData) { return; }
            if (_records == null) { return; }
            if (_pagingSet == null) return;
            if (_pagingSet.Count < 1) return;

            Enable_DisableControls(false);
            if (_window != null) { _window.Cursor = System.Windows.Input.Cursors.Wait; }
            this.Cursor = System.Windows.Input.Cursors.Wait;
            _fillInMoreData = false; 

            StartFillLog(true, _maxRecGetMoreData);
        }

        /// <summary>
        /// Filters _records with CheckFilter and sorts them with SortRecords, stores the result in
        /// _pagedRecords, and loads page 0 into the bound collection. Only tags 0, 1, 3, 4, 6, 7,
        /// 9, 10, 12, 13, 15, 16, 18, 19, 21 and 22 enter the filtering block. Any other tag
        /// changes only the stored direction.
        /// </summary>
        private void ShowLogDataSortedFiltered(string columnTag)
        {
            FilterData fd = GetCurrentFilter();
            int _numberOfPagingBtnClick = 0;

            // No column keeps the current sort column
            if (columnTag == null) { columnTag = _listSortField; }

            if (columnTag == "0" || columnTag == "1" || columnTag == "3" || columnTag == "4" || columnTag == "6" || columnTag == "7" ||
                columnTag == "9" || columnTag == "10" || columnTag == "12" || columnTag == "13" || columnTag == "15" || columnTag == "16" || columnTag == "18" || columnTag == "19" || columnTag == "21" || columnTag == "22")
            {
                _listSortField = columnTag;
                _filterSortedRecords.Clear();
                _listSortField = columnTag;

                // Each accepted tag sets the direction used for this sort and is rewritten to a
                // paired tag. For example, "3" sorts descending and becomes "2", and "9" sorts
                // ascending and becomes "10".
                switch (columnTag)
                {
                    case "0": { _listSortDirection = ListSortDirection.Ascending; columnTag = "1"; break; }
                    case "1": { _listSortDirection = ListSortDirection.Descending; columnTag = "0"; break; }
                    case "2": { _listSortDirection = ListSortDirection.Ascending; columnTag = "3"; break; }
                    case "3": { _listSortDirection = ListSortDirection.Descending; columnTag = "2"; break; }
                    case "4": { _listSortDirection = ListSortDirection.Descending; columnTag = "3"; break; }
                    case "5": { _listSortDirection = ListSortDirection.Ascending; columnTag = "6"; break; }
                    case "6": { _listSortDirection = ListSortDirection.Descending; columnTag = "5"; break; }
                    case "7": { _listSortDirection = ListSortDirection.Ascending; columnTag = "8"; break; }
                    case "8": { _listSortDirection = ListSortDirection.Descending; columnTag = "7"; break; }
                    case "9": { _listSortDirection = ListSortDirection.Ascending; columnTag = "10"; break; }
                    case "10": { _listSortDirection = ListSortDirection.Descending; columnTag = "9"; break; }
                    case "12": { _listSortDirection = ListSortDirection.Descending; columnTag = "10"; break; }
                    case "13": { _listSortDirection = ListSortDirection.Ascending; columnTag = "14"; break; }
                    case "14": { _listSortDirection = ListSortDirection.Ascending; columnTag = "13"; break; }
                    case "15": { _listSortDirection = ListSortDirection.Ascending; columnTag = "16"; break; }
                    case "16": { _listSortDirection = ListSortDirection.Descending; columnTag = "15"; break; }
                    case "17": { _listSortDirection = ListSortDirection.Ascending; columnTag = "18"; break; }
                    case "18": { _listSortDirection = ListSortDirection.Descending; columnTag = "17"; break; }
                    case "19": { _listSortDirection = ListSortDirection.Descending; columnTag = "18"; break; }
                    case "20": { _listSortDirection = ListSortDirection.Ascending; columnTag = "21"; break; }
                    case "21": { _listSortDirection = ListSortDirection.Descending; columnTag = "20"; break; }
                    case "22": { _listSortDirection = ListSortDirection.Ascending; columnTag = "22"; break; }
                }

                fd.SortedColumn = _listSortField;
                fd.SortingOrder = _listSortDirection;

                // The collection was already cleared above, so with no records the bound list
                // shows empty and the paging controls are left unchanged.
                if (_records == null || _records.Count == 0) return;
                LogRecData[] s = AppResources.SortRecords(_records.Where(x => AppResources.CheckFilter(x, fd)), fd).ToArray();
                _pagedRecords = s;
                // Arrays are lists without add/remove
                int _maxRecordCount = s.Length;
                if (s.Length == 0) _maxRecordCount = 0;

                // Pauses the calling thread, which is the UI thread here, for 120 ms before
                // paging.
                Thread.Sleep(120);
                // Paging restarts at offset 0 on every call, so changing a filter or sort always
                // returns to the first page.
                _pagingSet = new AppResources.Paginate<LogRecData>(s, _maxRecordsPerPage).PagingDisplay(_numberOfPagingBtnClick);

                if (_pagingSet != null)
                {
                    LogRecData[] dSet = (LogRecData[])_pagingSet[0];
                    if (dSet != null)
                    {
                        for (int j = 0; j < dSet.Length; j++)
                        { _filterSortedRecords.Add(dSet[j]); }
                    }
                }

                lstLog.ItemsSource = _filterSortedRecords;
                lstLog.Items.Refresh();
                if (_firstRun == true)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, false);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, true);

                    switch (_maxRecordsPerPage)
                    {
                        case 500: LabelPagingState.Content = "1-500"; break;
                        case 1000: LabelPagingState.Content = "1-1,000"; break;
                        default: LabelPagingState.Content = "1-100"; break;
                    }
                    // For example, 250 matches with 1000 per page give "1-250"; 2500 matches keep
                    // "1-1,000".
                    if (_maxRecordCount < _maxRecordsPerPage) LabelPagingState.Content = "1-" + _maxRecordCount;

                    // Block every possible move besides the Right One
                    if (_pagingSet != null && _pagingSet.Count == 1) { ButtonPagingRight.IsEnabled = false; }
                }
                else
                {
                    LabelPagingState.Content = _filterSortedRecords.Count + " " + _recordsOf + " " + _maxRecordCount;
                    // The button appears only when the shown page is exactly full, for example
                    // 1000 rows with a page size of 1000.
                    btnGetMoreData.Visibility = _filterSortedRecords.Count == _maxRecordsPerPage ? Visibility.Visible : Visibility.Hidden;
                }
            }
            // Runs for every tag, accepted or not. The rewritten tags 1, 3, 6, 8, 10, 14, 16, 18
            // and 21 store Descending, and every other tag, including "DateTime", stores
            // Ascending.
            switch (columnTag)
            {
                case "1": _listSortDirection = ListSortDirection.Descending; break;
                case "3": _listSortDirection = ListSortDirection.Descending; break;
                case "6": _listSortDirection = ListSortDirection.Descending; break;
                case "8": _listSortDirection = ListSortDirection.Descending; break;
                case "10": _listSortDirection = ListSortDirection.Descending; break;
                case "14": _listSortDirection = ListSortDirection.Descending; break;
                case "16": _listSortDirection = ListSortDirection.Descending; break;
                case "18": _listSortDirection = ListSortDirection.Descending; break;
                case "21": _listSortDirection = ListSortDirection.Descending; break;
                default: _listSortDirection = ListSortDirection.Ascending; break;
            }
        }

        /// <summary>
        /// Clearing SortDescriptions keeps WPF view sorting from reordering the prepared page. For
        /// accepted tags, the newDir stored here is overwritten inside ShowLogDataSortedFiltered by
        /// its tag mapping.
        /// </summary>
        private void SortColumns(GridViewColumnHeader column)
        {
            if (column == null) { return; }

            string sortBy = column.Tag.ToString();
            lstLog.Items.SortDescriptions.Clear();

            ListSortDirection newDir = ListSortDirection.Ascending;
            if (_curSortCol == column && _listSortDirection == ListSortDirection.Ascending) { newDir = ListSortDirection.Descending; }

            _curSortCol = column;
            _listSortDirection = newDir;
            _listSortField = sortBy;
            ShowLogDataSortedFiltered(_listSortField);
        }

        /// <summary>
        /// OriginalSource can be an element inside the header, which gives null and makes
        /// SortColumns return. Marking the event handled stops it from bubbling further.
        /// </summary>
        private void SortClick(object sender, RoutedEventArgs e)
        {
            SortColumns(e.OriginalSource as GridViewColumnHeader);
            e.Handled = true;
        }

        private void lstLog_SelectionChanged(object sender, SelectionChangedEventArgs e) { }

        /// <summary>
        /// Each press toggles "Any" at the top of the bound list itself. For example,
        /// ["Any","alice","bob"] becomes ["alice","bob"], and the next press restores it. When
        /// nothing is selected, the first entry is then selected.
        /// </summary>
        private void FilterComboBox_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //Build list
            ComboBox cmb = (ComboBox)sender;
            List<string> list = (List<string>)cmb.ItemsSource;
            if (list == null) return;

            if (list.FirstOrDefault() == "Any")
            { list.RemoveAt(0); }
            else
            { list.Insert(0, "Any"); }

            cmb.ItemsSource = list;
            if (cmb.SelectedIndex == -1) cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a new list headed by a "Log.mdf" entry and then adds one entry per archive file.
        /// When InitArchiveList returns non-zero or finds no files, the list is emptied, including
        /// the default entry.
        /// </summary>
        private void BtnViewArchive_OnClick(object sender, RoutedEventArgs e)
        {
            _log.Debug("Begin btnViewArchive_Click");

            ArchivedFilesList = new List<ArchivedFile>();
            ArchivedFile defaultLogFile = new ArchivedFile();
            defaultLogFile.ArchiveName = "Log.mdf";
            defaultLogFile.isDefault = false;
            defaultLogFile.isEnabled = true;

            ArchivedFilesList.Add(defaultLogFile);

            if (InitArchiveList() != 0)
            {
                ArchivedFilesList.Clear();
                _log.Debug("End btnViewArchive_Click. There was at least one archive!");
                return;
            }

            if (_archivedFiles == null)
            {
                ArchivedFilesList.Clear();
                _log.Debug("End btnViewArchive_Click. There aren't any archive files!");
                return;
            }

            foreach (var archivedFile in _archivedFiles)
            {
                // Only file names are stored, not full paths.
                ArchivedFilesList.Add(new ArchivedFile { ArchiveName = Path.GetFileName(archivedFile), isEnabled = true, isDefault = false });
            }

            _log.Debug("End btnViewArchive_Click. Done setting ArchiveFilesList");
        }

        /// <summary>
        /// Returns 0 after listing the matches in the reverse of the order Directory.GetFiles
        /// returned them. Returns -2 after logging when the lookup throws, for example when the
        /// folder does not exist.
        /// </summary>
        private int InitArchiveList()
        {
            try
            {
                // Matches "log_*.mdf" in one fixed folder; the result is stored in the static
                // field and replaces the previous list.
                _archivedFiles = System.IO.Directory.GetFiles(@"C:\Fabrikam\NOAH For Windows\ExchangeServer\LOG", "log_*.mdf");
                Array.Reverse(_archivedFiles);

                if (_archivedFiles == null)
                { return -1; }

                return 0;
            }
            catch (Exception e)
            {
                _log.Error("InitArchiveList " + e);

                return -2;
            }
        }

        /// <summary>
        /// Steps back one page through PagingDisplay(-1). The current position lives in Paginate's
        /// static ActualDisplayedIndex, which a new Paginate object keeps. The label runs from
        /// offset+1 to the smaller of offset+page size and the total; for 2500 records at offset
        /// 2000 it reads "2001-2500".
        /// </summary>
        private void ButtonPagingLeft_OnClick(object sender, RoutedEventArgs e)
        {
            if (_pagingSet == null) return;
            if (_pagingSet.Count == 1) return;

            if (_pagingSet != null)
            {
                _pagingSet = new AppResources.Paginate<LogRecData>(_pagedRecords, _maxRecordsPerPage).PagingDisplay(-1);
                if (_pagingSet != null)
                {
                    LogRecData[] dSet = (LogRecData[])_pagingSet[0];
                    if (dSet != null)
                    {
                        _filterSortedRecords.Clear();
                        for (int j = 0; j < dSet.Length; j++)
                        { _filterSortedRecords.Add(dSet[j]); }
                    }
                }

                lstLog.ItemsSource = _filterSortedRecords;
                lstLog.Items.Refresh();

                // Show actual display
                int _maxRecordCount = _pagedRecords.Length;
                int nMin = AppResources.Paginate<LogRecData>.ActualDisplayedIndexBetweenNumbers;
                int nMax = AppResources.Paginate<LogRecData>.ActualDisplayedIndexBetweenNumbers + _maxRecordsPerPage;
                if (nMax >= _maxRecordCount) nMax = _maxRecordCount;
                LabelPagingState.Content = (nMin + 1) + "-" + nMax;

                // Show buttons
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex == 0)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, false);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, true);
                    return;
                }
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex > 0 && AppResources.Paginate<LogRecData>.ActualDisplayedIndex <= _pagingSet.Count)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, true);
                    return;
                }
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex > 0 && AppResources.Paginate<LogRecData>.ActualDisplayedIndex > _pagingSet.Count)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, false);
                    return;
                }
            }
        }

        /// <summary>
        /// Steps forward one page over _pagedRecords with PagingDisplay(1) and rebuilds the label
        /// as in the left handler. When the filtered set has 100 records or fewer, it ends with
        /// Left enabled and Right disabled. Otherwise the button states follow
        /// ActualDisplayedIndex, and index 0 resets the label to "1-" followed by the page size.
        /// </summary>
        private void ButtonPagingRight_OnClick(object sender, RoutedEventArgs e)
        {
            if (_pagingSet == null) return;
            if (_pagingSet.Count == 1) return;
            // Reload list for paging
            if (_records == null || _records.Count == 0) return;
            LogRecData[] s = _pagedRecords;

            if (_pagingSet != null)
            {
                switch (_listSortDirection)
                {
                    case ListSortDirection.Ascending: _pagingSet = new AppResources.Paginate<LogRecData>(s, _maxRecordsPerPage).PagingDisplay(1); break;
                    default: _pagingSet = new AppResources.Paginate<LogRecData>(s, _maxRecordsPerPage).PagingDisplay(1); break;
                }
                if (_pagingSet != null)
                {
                    LogRecData[] dSet = (LogRecData[])_pagingSet[0];
                    if (dSet != null)
                    {
                        _filterSortedRecords.Clear();
                        for (int j = 0; j < dSet.Length; j++)
                        { _filterSortedRecords.Add(dSet[j]); }
                    }
                }

                lstLog.ItemsSource = _filterSortedRecords;
                lstLog.Items.Refresh();

                // Show actual display
                int _maxRecordCount = s.Length;
                int nMin = AppResources.Paginate<LogRecData>.ActualDisplayedIndexBetweenNumbers;
                int nMax = AppResources.Paginate<LogRecData>.ActualDisplayedIndexBetweenNumbers + _maxRecordsPerPage;
                if (nMax >= _maxRecordCount) nMax = _maxRecordCount;
                LabelPagingState.Content = (nMin + 1) + "-" + nMax;

                if (s.Length == 100)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, false);
                    return;
                }
                if (s.Length < 100)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, false);
                    return;
                }

                // Show buttons
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex == 0)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, false);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, true);
                    LabelPagingState.Content = "1-" + _maxRecordsPerPage;
                    return;
                }
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex > 0 && AppResources.Paginate<LogRecData>.ActualDisplayedIndex <= _pagingSet.Count)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, true);
                    return;
                }
                if (AppResources.Paginate<LogRecData>.ActualDisplayedIndex > 0 && AppResources.Paginate<LogRecData>.ActualDisplayedIndex > _pagingSet.Count)
                {
                    ButtonPagingLeft.SetValue(ButtonBase.IsEnabledProperty, true);
                    ButtonPagingRight.SetValue(ButtonBase.IsEnabledProperty, false);
                    return;
                }
            }
        }

        /// <summary>
        /// Disables the controls and shows the wait cursor, then starts a fetch when the last
        /// record, or an earlier one found by scanning back, has dt set. For example, with five
        /// records where dt is null on 4 and 3, the scan stops at 2 and fetches. When no record
        /// above index 0 qualifies, no fetch starts and the controls stay disabled.
        /// </summary>
        private void BtnGetMoreData_OnClick(object sender, RoutedEventArgs e)
        {
            if (_records == null) { return; }
            if (_records.Count == 0) return;

            Enable_DisableControls(false);
            if (_window != null) { _window.Cursor = System.Windows.Input.Cursors.Wait; }
            this.Cursor = System.Windows.Input.Cursors.Wait;

            int i = _records.Count - 1;

            if (_records[i].dt != null)
            {
                StartFillLog(true, _maxRecGetMoreData);
                return;
            }
            else
            {
                i--;
                while (i > 0 && _records[i].dt == null)
                { i--; }

                if (i > 0)
                {
                    StartFillLog(true, _maxRecGetMoreData);
                }
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Both grids raise this event, and both values are recomputed each time, whichever grid
        /// fired. For example, 800 by 600 gives a list width of 780 and height of 553.
        /// </summary>
        private void MainGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListWidthAct = (int)(ExtraWSpaceSizeChangedGrid.ActualWidth - 20);
            ListHeightAct = (int)(ExtraHSpaceSizeChangedGrid.ActualHeight - 47);
        }

        private void BtnCloseArchive_OnClick(object sender, RoutedEventArgs e)
        {
            // Null is the registered default, so this returns the property to its initial state.
            ArchivedFilesList = null;
        }
    }
}
