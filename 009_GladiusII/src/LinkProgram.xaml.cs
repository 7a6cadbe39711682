/*
 * Shows a draggable panel where the user picks an executable for one profile slot. The panel saves
 * that path in the common config under "Link Program", keyed by slot plus one, and sets up WMI
 * process watchers so that starting the program selects the matching profile in the main page
 * list. SetProfile has to come before the panel is shown, because showing it reads the stored path
 * for the current slot. Each of the three slots has a start watcher and an exit watcher. Start
 * events arrive off the UI thread and are passed to the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Management;
using System.Reflection;
using GladiusII;
using System.Threading;
using IniHelper = ClaymoreAgent.IniHelper;
using StrixImpact;
namespace GladiusII
{
    /// <summary>
    /// Interaction logic for LinkProgram.xaml
    /// </summary>
    public partial class LinkProgram : UserControl
    {
        /// <summary>
        /// True from left-button press until release; MouseMove repositions the control only while
        /// this is set.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Press point in the control's own coordinates, subtracted on each move so the control
        /// keeps the same spot under the pointer.
        /// </summary>
        private Point _mouseLocationWithinMe;
 
        /// <summary>
        /// Shared instance, created on the first getInstance call.
        /// </summary>
        private static LinkProgram     m_instance;

        public static LinkProgram getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LinkProgram();
            }
            return m_instance;
        }

        private string m_strProfileName = string.Empty;
        /// <summary>
        /// Zero-based profile slot, -1 until SetProfile is called; config keys use this plus one,
        /// so slot 0 reads and writes key "1".
        /// </summary>
        private int m_iProfileIndex = -1;
        /// <summary>
        /// Indexed by profile slot 0 to 2; m_wLink watches process creation and m_wUnlink watches
        /// process deletion.
        /// </summary>
        private ManagementEventWatcher[] m_wLink = new ManagementEventWatcher[3];
        private ManagementEventWatcher[] m_wUnlink = new ManagementEventWatcher[3];

        public LinkProgram()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(Control_MouseLeftButtonDown);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(Control_MouseLeftButtonUp);
            this.MouseMove += new MouseEventHandler(Control_MouseMove);
        }
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the panel becomes visible. Reloading the text box from config here
            // throws away any path that was picked earlier and then cancelled.
            if ((bool)e.NewValue == true)
            {
                this.lblProfileName.Content = m_strProfileName;
                this.tbProgramLink.Text = IniHelper.getInstance().getCommonConfig("Link Program", (m_iProfileIndex + 1).ToString());
                LoadMultiLanguages();
            }
        }
        private void LoadMultiLanguages()
        {
            this.lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            this.tipLinkProgram.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Link to program");
            this.btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            this.btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }
        private void Control_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps move and release events coming to this control even if the
            // pointer leaves it during a fast drag.
            _isDragging = true;
            _mouseLocationWithinMe = e.GetPosition(this);
            this.CaptureMouse();
        }

        private void Control_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDragging = false;
            this.ReleaseMouseCapture();
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // The position is taken relative to the parent. Subtracting the grab offset gives
                // the new Canvas left and top, for example parent point (300,200) with offset
                // (40,10) places the control at (260,190).
                var mouseLocation = e.GetPosition(this.Parent as UIElement);
                Canvas.SetLeft(this, mouseLocation.X - _mouseLocationWithinMe.X);
                Canvas.SetTop(this, mouseLocation.Y - _mouseLocationWithinMe.Y);
            }
        }
        /// <summary>
        /// Only stores the values; they appear in the UI the next time the panel becomes visible.
        /// </summary>
        public void SetProfile(string strProfileName, int iProfileIndex)
        {
            m_strProfileName = strProfileName;
            m_iProfileIndex = iProfileIndex;
        }
        /// <summary>
        /// Unsubscribes and stops every existing watcher but leaves them in the arrays;
        /// SetLinkProgram later disposes them when a slot is reassigned.
        /// </summary>
        public void DestroyLinkProgramMonitoring()
        {
            for (int i = 0; i < 3; i++)
            {
                if (m_wLink[i] != null)
                {
                    m_wLink[i].EventArrived -= LinkProgramToProfile;
                    m_wLink[i].Stop();
                }
                if (m_wUnlink[i] != null)
                {
                    m_wUnlink[i].EventArrived -= UnlinkProgramToProfile;
                    m_wUnlink[i].Stop();
                }
            }
        }
        /// <summary>
        /// Expects the process name without extension, because ".exe" is appended in the query. An
        /// empty name stops that slot's watchers and creates none.
        /// </summary>
        public void SetLinkProgram(int iProfileIndex, string strProcessName)
        {
            if (strProcessName.Equals(""))
            {
                if (m_wLink[iProfileIndex] != null)
                {
                    m_wLink[iProfileIndex].EventArrived -= LinkProgramToProfile;
                    m_wLink[iProfileIndex].Stop();
                }
                if (m_wUnlink[iProfileIndex] != null)
                {
                    m_wUnlink[iProfileIndex].EventArrived -= UnlinkProgramToProfile;
                    m_wUnlink[iProfileIndex].Stop();
                }
                return;
            }

            // Escapes backslashes first, then single quotes, so the name can sit inside the
            // single-quoted WQL literal; a'b becomes a\'b.
            string strEscapedName = strProcessName.Replace("\\", "\\\\").Replace("'", "\\'");
            // The one-second TimeSpan is the WITHIN polling interval, so a launch can be noticed
            // up to about a second late.
            WqlEventQuery linkQUery = new WqlEventQuery("__InstanceCreationEvent", 
                               new TimeSpan(0, 0, 1), 
                               "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscapedName + ".exe'");
            WqlEventQuery unlinkQUery = new WqlEventQuery("__InstanceDeletionEvent", 
                               new TimeSpan(0, 0, 1), 
                               "TargetInstance isa 'Win32_Process' AND TargetInstance.Name = '" + strEscapedName + ".exe'");
            // The old pair is detached, stopped and disposed before replacement so events from the
            // previously linked program stop reaching the handlers.
            if (m_wLink[iProfileIndex] != null)
            {
                m_wLink[iProfileIndex].EventArrived -= LinkProgramToProfile;
                m_wLink[iProfileIndex].Stop();
                m_wLink[iProfileIndex].Dispose();
            }
            if (m_wUnlink[iProfileIndex] != null)
            {
                m_wUnlink[iProfileIndex].EventArrived -= UnlinkProgramToProfile;
                m_wUnlink[iProfileIndex].Stop();
                m_wUnlink[iProfileIndex].Dispose();
            }
            m_wLink[iProfileIndex] = new ManagementEventWatcher(linkQUery);
            m_wUnlink[iProfileIndex] = new ManagementEventWatcher(unlinkQUery);
            m_wLink[iProfileIndex].EventArrived += LinkProgramToProfile;
            m_wUnlink[iProfileIndex].EventArrived += UnlinkProgramToProfile;
            
            m_wLink[iProfileIndex].Start();
            m_wUnlink[iProfileIndex].Start();
        }
        /// <summary>
        /// Ignores events while MainPage's bSync is true. Otherwise it matches the started process
        /// against each slot's stored path.
        /// </summary>
        private void LinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
            if(MainPage.getInstance().bSync == true)
            {
                return;
            }
            ManagementBaseObject mbo = (ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value;
            // The WMI Name property holds the file name with extension, for example "game.exe".
            // The stored paths are reduced to the same form below, and the comparison is
            // case-sensitive.
            string strName = mbo.Properties["Name"].Value.ToString();

            // Slots are checked in order and the first match wins, so if two slots link the same
            // program, the lower slot is selected.
            for(int i = 0; i < 3; i++)
            {
                string strLinkName = System.IO.Path.GetFileName(IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString()));
                if (strName.Equals(strLinkName))
                {
                    // The lambda captures the loop variable i. This is fine only because the
                    // method returns right after queueing, so i still holds the matched slot.
                    ThreadPool.QueueUserWorkItem((state) =>
                        {
                            // The list view is a UI element and this handler runs on a WMI thread,
                            // so the selection change goes through the Dispatcher.
                            this.Dispatcher.BeginInvoke((Action)(() =>
                                {
                                    MainPage.getInstance().LvProfile.SelectedIndex = i;
                                }));
                        });
                    return;
                }
            }
        }
        private void UnlinkProgramToProfile(object sender, EventArrivedEventArgs e)
        {
        }
        /// <summary>
        /// Tells the buttons apart by comparing the sender with each named button; the cast assumes
        /// only Buttons are wired to this handler.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnClose || (Button)sender == btnCancel)
            {
                this.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            if ((Button)sender == btnLinkProgram)
            {
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.RestoreDirectory = true;
                // The file dialog opens in the folder of the running assembly.
                openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                openFileDialog1.Filter = "Exe Files (*.exe)|*.exe";
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    this.tbProgramLink.Text = openFileDialog1.FileName;
                return;
            }
            if ((Button)sender == btnOK)
            {
                // The full path is saved first. The watchers are then rearmed with only the bare
                // file name; a cleared text box gives an empty name, which stops monitoring for
                // this slot.
                IniHelper.getInstance().setCommonConfig("Link Program", (m_iProfileIndex + 1).ToString(), this.tbProgramLink.Text);
                string processName = System.IO.Path.GetFileNameWithoutExtension(this.tbProgramLink.Text);

                SetLinkProgram(m_iProfileIndex, processName);

                this.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
