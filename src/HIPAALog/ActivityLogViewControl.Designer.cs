using System;
using System.Windows;
using System.Windows.Controls;



namespace Privevex.Noah.HIPAALog
{
    public partial class ActivityLogViewControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        // Main grid definition
        internal System.Windows.Controls.Grid MainGridAct;
        internal System.Windows.Controls.ListView lstLog;
        internal System.Windows.Controls.GridView grdLog;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderDateTime;
        internal System.Windows.Controls.Label LabelDateTime;
        internal System.Windows.Controls.Label lblDateRange;
        internal System.Windows.Controls.Button btnDateRange;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderUser;
        internal System.Windows.Controls.Label LabelUser;
        internal System.Windows.Controls.ComboBox cmbUser;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderComputerName; 
        internal System.Windows.Controls.Label LabelComputerName;
        internal System.Windows.Controls.ComboBox cmbComputerName;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderPatientNo; 
        internal System.Windows.Controls.Label LabelPatientNo;
        internal System.Windows.Controls.ComboBox cmbPatientNo;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderPatientFirstName; 
        internal System.Windows.Controls.Label LabelPatientFirstName;
        internal System.Windows.Controls.ComboBox cmbPatientFirstName;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderPatientMiddleName; 
        internal System.Windows.Controls.Label LabelPatientMiddleName;
        internal System.Windows.Controls.ComboBox cmbPatientMiddleName;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderPatientLastName; 
        internal System.Windows.Controls.Label LabelPatientLastName;
        internal System.Windows.Controls.ComboBox cmbPatientLastName;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderActivity; 
        internal System.Windows.Controls.Label LabelActivity;
        internal System.Windows.Controls.ComboBox cmbActivity;

        internal System.Windows.Controls.GridViewColumnHeader ColumnHeaderNoahVersion;
        internal System.Windows.Controls.Label LabelNoahVersion;
        internal System.Windows.Controls.ComboBox cmbNoahVersion;

        internal System.Windows.Controls.Label LabelNotes;
        internal System.Windows.Controls.ComboBox cmbNotes;

        // Paging StackPanel and action buttons
        internal System.Windows.Controls.StackPanel StackPanelPaging;
        internal System.Windows.Controls.Button ButtonPagingLeft;
        internal System.Windows.Controls.Label LabelPagingState;
        internal System.Windows.Controls.Button ButtonPagingRight;

        internal System.Windows.Controls.Button btnGetMoreData;
        internal System.Windows.Controls.TextBox TextBoxbtnGetMoreData;

        internal System.Windows.Controls.Button btnRefresh;
        internal System.Windows.Controls.TextBox TextBoxbtnRefresh;

        internal System.Windows.Controls.Button btnCopy;
        internal System.Windows.Controls.TextBox TextBoxbtnCopy;

        internal System.Windows.Controls.Button btnExport;
        internal System.Windows.Controls.TextBox TextBoxbtnExport;

        internal System.Windows.Controls.Button btnViewArchive;
        internal System.Windows.Controls.TextBox TextBoxbtnViewArchive;

        internal System.Windows.Controls.Button btnCloseArchive;
        internal System.Windows.Controls.TextBox TextBoxbtnCloseArchive;


        internal System.Windows.Controls.Grid ExtraWSpaceSizeChangedGrid;
        internal System.Windows.Controls.Grid ExtraHSpaceSizeChangedGrid;

        // Date range popup
        internal System.Windows.Controls.RadioButton rbToday;
        internal System.Windows.Controls.RadioButton rbPastOneHour;
        internal System.Windows.Controls.RadioButton rbPastTwoHour;
        internal System.Windows.Controls.RadioButton rbNewestOne;
        internal System.Windows.Controls.RadioButton rbNewestTwo;
        internal System.Windows.Controls.RadioButton rbCustom;
        internal System.Windows.Controls.DatePicker dtDatePickerFrom;
        internal System.Windows.Controls.DatePicker dtDatePickerTo;

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/HIPAALogPlugin;component/activitylogviewcontrol.xaml", System.UriKind.Relative);

            #line 1 "..\..\ActivityLogViewControl.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    MainGridAct = ((Grid)(target));
                    return;
                case 2:
                    lstLog = ((ListView)(target));
                    
                    #line 110 "..\..\ActivityLogViewControl.xaml"
                    lstLog.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.lstLog_SelectionChanged);
                    
                    #line default
                    #line hidden
                    return;
                case 3:
                    grdLog = ((GridView)(target));
                    return;
                case 4:
                    ColumnHeaderDateTime = ((GridViewColumnHeader)(target));
                    
                    #line 114 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderDateTime.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 5:
                    LabelDateTime = ((Label)(target));
                    return;
                case 6:
                    lblDateRange = ((Label)(target));
                    return;
                case 7:
                    btnDateRange = ((Button)(target));
                    
                    #line 137 "..\..\ActivityLogViewControl.xaml"
                    btnDateRange.Click += new System.Windows.RoutedEventHandler(this.btnDateRange_Click);
                    
                    #line default
                    #line hidden
                    return;
                case 8:
                    ColumnHeaderUser = ((GridViewColumnHeader)(target));
                    
                    #line 145 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderUser.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 9:
                    LabelUser = ((Label)(target));
                    return;
                case 10:
                    cmbUser = ((ComboBox)(target));
                    
                    #line 169 "..\..\ActivityLogViewControl.xaml"
                    cmbUser.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 172 "..\..\ActivityLogViewControl.xaml"
                    cmbUser.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 11:
                    ColumnHeaderComputerName = ((GridViewColumnHeader)(target));
                    
                    #line 175 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderComputerName.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 12:
                    LabelComputerName = ((Label)(target));
                    return;
                case 13:
                    cmbComputerName = ((ComboBox)(target));
                    
                    #line 199 "..\..\ActivityLogViewControl.xaml"
                    cmbComputerName.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 202 "..\..\ActivityLogViewControl.xaml"
                    cmbComputerName.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 14:
                    ColumnHeaderPatientNo = ((GridViewColumnHeader)(target));
                    
                    #line 205 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderPatientNo.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 15:
                    LabelPatientNo = ((Label)(target));
                    return;
                case 16:
                    cmbPatientNo = ((ComboBox)(target));
                    
                    #line 229 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientNo.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 232 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientNo.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 17:
                    ColumnHeaderPatientFirstName = ((GridViewColumnHeader)(target));
                    
                    #line 235 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderPatientFirstName.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 18:
                    LabelPatientFirstName = ((Label)(target));
                    return;
                case 19:
                    cmbPatientFirstName = ((ComboBox)(target));
                    
                    #line 259 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientFirstName.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 262 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientFirstName.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 20:
                    ColumnHeaderPatientMiddleName = ((GridViewColumnHeader)(target));
                    
                    #line 265 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderPatientMiddleName.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 21:
                    LabelPatientMiddleName = ((Label)(target));
                    return;
                case 22:
                    cmbPatientMiddleName = ((ComboBox)(target));
                    
                    #line 289 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientMiddleName.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 292 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientMiddleName.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 23:
                    ColumnHeaderPatientLastName = ((GridViewColumnHeader)(target));
                    
                    #line 295 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderPatientLastName.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 24:
                    LabelPatientLastName = ((Label)(target));
                    return;
                case 25:
                    cmbPatientLastName = ((ComboBox)(target));
                    
                    #line 319 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientLastName.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 322 "..\..\ActivityLogViewControl.xaml"
                    cmbPatientLastName.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 26:
                    ColumnHeaderActivity = ((GridViewColumnHeader)(target));
                    
                    #line 325 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderActivity.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 27:
                    LabelActivity = ((Label)(target));
                    return;
                case 28:
                    cmbActivity = ((ComboBox)(target));
                    
                    #line 349 "..\..\ActivityLogViewControl.xaml"
                    cmbActivity.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 352 "..\..\ActivityLogViewControl.xaml"
                    cmbActivity.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 29:
                    ColumnHeaderNoahVersion = ((GridViewColumnHeader)(target));
                    
                    #line 355 "..\..\ActivityLogViewControl.xaml"
                    ColumnHeaderNoahVersion.Click += new System.Windows.RoutedEventHandler(this.SortClick);
                    
                    #line default
                    #line hidden
                    return;
                case 30:
                    LabelNoahVersion = ((Label)(target));
                    return;
                case 31:
                    cmbNoahVersion = ((ComboBox)(target));
                    
                    #line 379 "..\..\ActivityLogViewControl.xaml"
                    cmbNoahVersion.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FilterComboBox_OnPreviewMouseLeftButtonDown);
                    
                    #line default
                    #line hidden
                    
                    #line 382 "..\..\ActivityLogViewControl.xaml"
                    cmbNoahVersion.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler(this.cmbFilter_TextChanged));
                    
                    #line default
                    #line hidden
                    return;
                case 32:
                    LabelNotes = ((Label)(target));
                    return;
                case 33:
                    cmbNotes = ((ComboBox)(target));
                    return;
                case 34:
                    StackPanelPaging = ((StackPanel)(target));
                    return;
                case 35:
                    ButtonPagingLeft = ((Button)(target));
                    
                    #line 410 "..\..\ActivityLogViewControl.xaml"
                    ButtonPagingLeft.Click += new System.Windows.RoutedEventHandler(this.ButtonPagingLeft_OnClick);
                    
                    #line default
                    #line hidden
                    return;
                case 36:
                    LabelPagingState = ((Label)(target));
                    return;
                case 37:
                    ButtonPagingRight = ((Button)(target));
                    
                    #line 437 "..\..\ActivityLogViewControl.xaml"
                    ButtonPagingRight.Click += new System.Windows.RoutedEventHandler(this.ButtonPagingRight_OnClick);
                    
                    #line default
                    #line hidden
                    return;
                case 38:
                    btnGetMoreData = ((Button)(target));
                    
                    #line 449 "..\..\ActivityLogViewControl.xaml"
                    btnGetMoreData.Click += new System.Windows.RoutedEventHandler(this.BtnGetMoreData_OnClick);
                    
                    #line default
                    #line hidden
                    return;
                case 39:
                    TextBoxbtnGetMoreData = ((TextBox)(target));
                    return;
                case 40:
                    btnRefresh = ((Button)(target));
                    
                    #line 473 "..\..\ActivityLogViewControl.xaml"
                    btnRefresh.Click += new System.Windows.RoutedEventHandler(this.btnRefresh_Click);
                    
                    #line default
                    #line hidden
                    return;
                case 41:
                    TextBoxbtnRefresh = ((TextBox)(target));
                    return;
                case 42:
                    btnCopy = ((Button)(target));
                    
                    #line 483 "..\..\ActivityLogViewControl.xaml"
                    btnCopy.Click += new System.Windows.RoutedEventHandler(this.btnCopy_Click);
                    
                    #line default
                    #line hidden
                    return;
                case 43:
                    TextBoxbtnCopy = ((TextBox)(target));
                    return;
                case 44:
                    btnExport = ((Button)(target));
                    
                    #line 493 "..\..\ActivityLogViewControl.xaml"
                    btnExport.Click += new System.Windows.RoutedEventHandler(this.btnExport_Click);
                    
                    #line default
                    #line hidden
                    return;
                case 45:
                    TextBoxbtnExport = ((TextBox)(target));
                    return;
                case 46:
                    btnViewArchive = ((Button)(target));
                    
                    #line 503 "..\..\ActivityLogViewControl.xaml"
                    btnViewArchive.Click += new System.Windows.RoutedEventHandler(this.BtnViewArchive_OnClick);
                    
                    #line default
                    #line hidden
                    return;
                case 47:
                    TextBoxbtnViewArchive = ((TextBox)(target));
                    return;
                case 48:
                    btnCloseArchive = ((Button)(target));
                    
                    #line 532 "..\..\ActivityLogViewControl.xaml"
                    btnCloseArchive.Click += new System.Windows.RoutedEventHandler(this.BtnCloseArchive_OnClick);
                    
                    #line default
                    #line hidden
                    return;
                case 49:
                    TextBoxbtnCloseArchive = ((TextBox)(target));
                    return;
                case 50:
                    ExtraWSpaceSizeChangedGrid = ((Grid)(target));
                    
                    #line 553 "..\..\ActivityLogViewControl.xaml"
                    ExtraWSpaceSizeChangedGrid.SizeChanged += new System.Windows.SizeChangedEventHandler(this.MainGrid_SizeChanged);
                    
                    #line default
                    #line hidden
                    return;
                case 51:
                    ExtraHSpaceSizeChangedGrid = ((Grid)(target));
                    
                    #line 558 "..\..\ActivityLogViewControl.xaml"
                    ExtraHSpaceSizeChangedGrid.SizeChanged += new System.Windows.SizeChangedEventHandler(this.MainGrid_SizeChanged);
                    
                    #line default
                    #line hidden
                    return;
                case 52:
                    _ppDateRange = ((System.Windows.Controls.Primitives.Popup)(target));
                    return;
                case 53:
                    rbToday = ((RadioButton)(target));
                    return;
                case 54:
                    rbPastOneHour = ((RadioButton)(target));
                    return;
                case 55:
                    rbPastTwoHour = ((RadioButton)(target));
                    return;
                case 56:
                    rbNewestOne = ((RadioButton)(target));
                    return;
                case 57:
                    rbNewestTwo = ((RadioButton)(target));
                    return;
                case 58:
                    rbCustom = ((RadioButton)(target));
                    
                    #line 177 "..\..\ActivityLogViewControl.xaml"
                    rbCustom.Checked += new System.Windows.RoutedEventHandler(this.rbCustom_Checked);
                    
                    #line default
                    #line hidden
                    
                    #line 177 "..\..\ActivityLogViewControl.xaml"
                    rbCustom.Unchecked += new System.Windows.RoutedEventHandler(this.rbCustom_Checked);
                    
                    #line default
                    #line hidden
                    return;
                case 59:
                    dtDatePickerFrom = ((DatePicker)(target));
                    
                    #line 178 "..\..\ActivityLogViewControl.xaml"
                    dtDatePickerFrom.SelectedDateChanged += new System.EventHandler<System.Windows.Controls.SelectionChangedEventArgs>(this.dtDatePickerFrom_SelectedDateChanged);
                    
                    #line default
                    #line hidden
                    return;
                case 60:
                    dtDatePickerTo = ((DatePicker)(target));
                    return;
                case 61:
                    
                    #line 181 "..\..\ActivityLogViewControl.xaml"
                    ((Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnApplyDateRangeFilter_Click);
                    
                    #line default
                    #line hidden
                    return;
                case 62:
                    
                    #line 182 "..\..\ActivityLogViewControl.xaml"
                    ((Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnClose_Click);
                    
                    #line default
                    #line hidden
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
