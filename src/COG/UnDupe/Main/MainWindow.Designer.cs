using System;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Runtime.ExceptionServices;
using System.Windows.Threading;
using System.Windows.Controls;
using Microsoft.Win32;
using Directory_Crawler;
using Comparers;

namespace DeDuplicatorUtility
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Undupe;component/mainwindow.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerNonUserCode()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.Window = ((DeDuplicatorUtility.MainWindow)(target));
                    this.Window.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
                    this.Window.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
                    return;
                case 3:
                    ((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.Storyboard_Completed);
                    return;
                case 4:
                    this.Highlight_BeginStoryboard = ((System.Windows.Media.Animation.BeginStoryboard)(target));
                    return;
                case 5:
                    this.border = ((System.Windows.Controls.Border)(target));
                    return;
                case 6:
                    this.gdLayout = ((System.Windows.Controls.Grid)(target));
                    return;
                case 7:
                    this.rectTopPatch = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 8:
                    this.gdMain = ((System.Windows.Controls.Grid)(target));
                    return;
                case 9:
                    this.btnLogo = ((System.Windows.Controls.Button)(target));
                    this.btnLogo.Click += new System.Windows.RoutedEventHandler(this.btnLogo_Click);
                    return;
                case 10:
                    this.spFirstSet = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 11:
                    this.bdFileTypes = ((System.Windows.Controls.Border)(target));
                    return;
                case 12:
                    this.gdFileTypes = ((System.Windows.Controls.Grid)(target));
                    return;
                case 13:
                    this.rectFileTypesPatch = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 14:
                    this.lblFileTypes = ((System.Windows.Controls.Label)(target));
                    return;
                case 15:
                    this.lbFileTypes = ((System.Windows.Controls.ListBox)(target));
                    return;
                case 16:
                    this.bdSourceSelection = ((System.Windows.Controls.Border)(target));
                    return;
                case 17:
                    this.gdSourceSelection = ((System.Windows.Controls.Grid)(target));
                    return;
                case 18:
                    this.rectShadow = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 19:
                    this.rectSourceSelection = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 20:
                    this.lblSourceSelection = ((System.Windows.Controls.Label)(target));
                    return;
                case 21:
                    this.lblSource = ((System.Windows.Controls.Label)(target));
                    return;
                case 22:
                    this.txtSearchIn = ((System.Windows.Controls.TextBox)(target));
                    this.txtSearchIn.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtSearchIn_PreviewTextInput);
                    return;
                case 23:
                    this.btnBrowseSourceFolder = ((System.Windows.Controls.Button)(target));
                    this.btnBrowseSourceFolder.Click += new System.Windows.RoutedEventHandler(this.btnBrowseSourceFolder_Click);
                    return;
                case 24:
                    this.spSecondSet = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 25:
                    this.bdDeDuplicatedList = ((System.Windows.Controls.Border)(target));
                    return;
                case 26:
                    this.gdDeDuplicateSection = ((System.Windows.Controls.Grid)(target));
                    return;
                case 27:
                    this.rectDeDuplicatePatch = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 28:
                    this.lblSourceFolder = ((System.Windows.Controls.Label)(target));
                    return;
                case 29:
                    this.lblSelectedSource = ((System.Windows.Controls.Label)(target));
                    return;
                case 30:
                    this.rectPatchEnd = ((System.Windows.Shapes.Rectangle)(target));
                    return;
                case 31:
                    this.lvDuplicateFiles = ((System.Windows.Controls.ListView)(target));
                    this.lvDuplicateFiles.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.lvDuplicateFiles_DataContextChanged);
                    this.lvDuplicateFiles.ContextMenuOpening += new System.Windows.Controls.ContextMenuEventHandler(this.lvDuplicateFiles_ContextMenuOpening);
                    return;
                case 32:
                    this.mnuDeleteFile = ((System.Windows.Controls.MenuItem)(target));
                    this.mnuDeleteFile.Click += new System.Windows.RoutedEventHandler(this.mnuDeleteFile_Click);
                    return;
                case 33:
                    this.mnuItemOpenFile = ((System.Windows.Controls.MenuItem)(target));
                    this.mnuItemOpenFile.Click += new System.Windows.RoutedEventHandler(this.mnuItemOpenFile_Click);
                    return;
                case 34:
                    this.mnuItemOpenFolder = ((System.Windows.Controls.MenuItem)(target));
                    this.mnuItemOpenFolder.Click += new System.Windows.RoutedEventHandler(this.mnuItemOpenFolder_Click);
                    return;
                case 35:
                    this.gvDuplicateFiles = ((System.Windows.Controls.GridView)(target));
                    return;
                case 36:
                    this.lblStatus = ((System.Windows.Controls.Label)(target));
                    return;
                case 37:
                    this.btnCancelSearch = ((System.Windows.Controls.Button)(target));
                    this.btnCancelSearch.Click += new System.Windows.RoutedEventHandler(this.btnCancelSearch_Click);
                    return;
                case 38:
                    this.imgIcoName = ((System.Windows.Controls.Image)(target));
                    return;
                case 39:
                    this.lblContent = ((System.Windows.Controls.Label)(target));
                    return;
                case 40:
                    this.gdSidePatch = ((System.Windows.Controls.Grid)(target));
                    return;
                case 41:
                    this.pathSeperator = ((System.Windows.Shapes.Path)(target));
                    return;
                case 42:
                    this.btnNext = ((System.Windows.Controls.Button)(target));
                    this.btnNext.Click += new System.Windows.RoutedEventHandler(this.btnNext_Click);
                    return;
                case 43:
                    this.cvSchedule = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 44:
                    this.bevelEffectSchedule = ((System.Windows.Media.Effects.BevelBitmapEffect)(target));
                    return;
                case 45:
                    this.lblSchedule = ((System.Windows.Controls.Label)(target));
                    return;
                case 46:
                    this.btnOnOff = ((OnOffSwitch)(target));
                    return;
                case 47:
                    this.lblEvery = ((System.Windows.Controls.Label)(target));
                    return;
                case 48:
                    this.txtEvery = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 49:
                    this.lblDays = ((System.Windows.Controls.Label)(target));
                    return;
                case 50:
                    this.lblEveryN = ((System.Windows.Controls.Label)(target));
                    return;
                case 51:
                    this.lblAt = ((System.Windows.Controls.Label)(target));
                    return;
                case 52:
                    this.txtStatus = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 53:
                    this.tpAtTime = ((Xceed.Wpf.Toolkit.DateTimeUpDown)(target));
                    return;
                case 54:
                    this.imgSchedule = ((System.Windows.Controls.Image)(target));
                    return;
                case 55:
                    this.btnPrevious = ((System.Windows.Controls.Button)(target));
                    this.btnPrevious.Click += new System.Windows.RoutedEventHandler(this.btnPrevious_Click);
                    return;
                case 56:
                    this.cvTaskOptions = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 57:
                    this.bevelEffectTaskOpt = ((System.Windows.Media.Effects.BevelBitmapEffect)(target));
                    return;
                case 58:
                    this.expDeleteOptions = ((System.Windows.Controls.Expander)(target));
                    return;
                case 59:
                    this.spDeleteOptions = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 60:
                    this.rdRecycle = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 61:
                    this.rdPermanent = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 62:
                    this.btnSearch = ((System.Windows.Controls.Button)(target));
                    this.btnSearch.Click += new System.Windows.RoutedEventHandler(this.btnSearch_Click);
                    return;
                case 63:
                    this.btnDeleteFiles = ((System.Windows.Controls.Button)(target));
                    this.btnDeleteFiles.Click += new System.Windows.RoutedEventHandler(this.btnDeleteFiles_Click);
                    return;
                case 64:
                    this.btnClearList = ((System.Windows.Controls.Button)(target));
                    this.btnClearList.Click += new System.Windows.RoutedEventHandler(this.btnClearList_Click);
                    return;
                case 65:
                    this.dialFileOperation = ((Codeplex.Dashboarding.Dial180North)(target));
                    return;
                case 66:
                    this.btnClose = ((System.Windows.Controls.Button)(target));
                    this.btnClose.Click += new System.Windows.RoutedEventHandler(this.btnClose_Click);
                    return;
                case 67:
                    this.btnMinimize = ((System.Windows.Controls.Button)(target));
                    this.btnMinimize.Click += new System.Windows.RoutedEventHandler(this.btnMinimize_Click);
                    return;
                case 68:
                    this.btnViewHelp = ((System.Windows.Controls.Button)(target));
                    return;
                case 69:
                    this.lblTitle = ((System.Windows.Controls.Label)(target));
                    return;
            }
            this._contentLoaded = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            int tmpConnectionId = connectionId;
            switch (tmpConnectionId)
            {
                case 2:
                    ((System.Windows.Controls.CheckBox)(target)).Click += new System.Windows.RoutedEventHandler(this.chkFileType_Click);
                    break;
            }
        }
    }
}
