/*
 * Wraps a Windows Forms NotifyIcon so callers can drive a tray icon and launch the MelriNo
 * executable from the install folder. Every constructor runs InitDefaults first, which creates the
 * icon, hooks its events to private handlers and makes it visible; the other constructors then
 * apply text and icon on top. The private handlers only forward to the matching public On...
 * events, so subscribers attach to this class rather than to the NotifyIcon. The install path is
 * read from RegistryManager once at construction, can be replaced through CurrentInstallPath, and
 * is used by OpenMelriNo to build the program's path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanriRex
{
    /// <summary>
    /// Dispose is a plain method here and the class lists no IDisposable, so a using block cannot
    /// release it; callers must call Dispose themselves.
    /// </summary>
    class LanriRexTray
    {
        /***
            Private vars
        */
        private NotifyIcon SysTrayIcon;

        /// <summary>
        /// OpenMelriNo joins this with a backslash and the file name, so C:\App becomes
        /// C:\App\MelriNo.EXE.
        /// </summary>
        private string m_CurrentInstallPath = "";
        /// <summary>
        /// Serves both as the base of the executable name and, without extension, as the process
        /// name IsProcessOpen looks for.
        /// </summary>
        private string MELRINO_FILE_NAME = "MelriNo";


        public LanriRexTray()
        {
            // Set defaults
            InitDefaults();
        }

        public LanriRexTray(string pTrayText)
        {
            InitDefaults();
            SysTrayIcon.Text = pTrayText;
        }

        /// <summary>
        /// Text and icon are assigned after InitDefaults has already made the icon visible.
        /// </summary>
        public LanriRexTray(string pTrayText, Icon pIcon)
        {
            InitDefaults();
            SysTrayIcon.Text = pTrayText;
            SysTrayIcon.Icon = pIcon;
        }

        public LanriRexTray(string pTrayText, Icon pIcon, bool pAnimate)
        {
            InitDefaults();
            SysTrayIcon.Text = pTrayText;
            SysTrayIcon.Icon = pIcon;
        }

        public string CurrentInstallPath
        {
            get
            {
                return m_CurrentInstallPath;
            }
            set
            {
                m_CurrentInstallPath = value;
            }
        }

        /***
            Class setup and cleanup
        */
        private void InitDefaults()
        {
            // Must come before the event hooks and settings below, which all dereference it; every
            // constructor relies on InitDefaults running before anything else.
            SysTrayIcon = new NotifyIcon();
            
            // Each of the ten NotifyIcon events gets its own forwarder, so exposing another event
            // needs both a hook here and a forwarder below.
            SysTrayIcon.DoubleClick += new System.EventHandler(this.SysTrayIcon_DoubleOnClick);
            SysTrayIcon.Click += new EventHandler(this.SysTrayIcon_Click);
            SysTrayIcon.BalloonTipClicked += new System.EventHandler(this.SysTrayIcon_BalloonTipOnClicked);
            SysTrayIcon.BalloonTipClosed += new System.EventHandler(this.SysTrayIcon_BalloonTipClosed);
            SysTrayIcon.BalloonTipShown += new System.EventHandler(this.SysTrayIcon_BalloonTipShown);
            SysTrayIcon.MouseUp += new MouseEventHandler(this.SysTrayIcon_MouseUp);
            SysTrayIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SysTrayIcon_MouseMove);
            SysTrayIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysTrayIcon_MouseDown);
            SysTrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SysTrayIcon_MouseDoubleClick);
            SysTrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SysTrayIcon_MouseClick);

            SysTrayIcon.Visible = true;

            // Read only here, so later registry changes are not seen unless a caller sets
            // CurrentInstallPath.
            m_CurrentInstallPath = RegistryManager.GetCurrentInstallPath();


        }

        /*
            public Dispose method
        */
        public void Dispose()
        {
            // Every property and method below goes through SysTrayIcon, so calls made after this
            // reach a disposed NotifyIcon.
            SysTrayIcon.Dispose();
        }




        public Icon Icon
        {
            get
            {
                return SysTrayIcon.Icon;
            }
            set
            {
                SysTrayIcon.Icon = value;
            }
        }

        public bool Visible
        {
            get
            {
                return SysTrayIcon.Visible;
            }
            set
            {
                SysTrayIcon.Visible = value;
            }
        }

        public string TrayText
        {
            get
            {
                return SysTrayIcon.Text;
            }
            set
            {
                SysTrayIcon.Text = value;
            }
        }
        
        public string BaloonTipText
        {
            get
            {
                return SysTrayIcon.BalloonTipText;
            }
            set
            {
                SysTrayIcon.BalloonTipText = value;
            }
        }

        public string BalloonTipTitle
        {
            get
            {
                return SysTrayIcon.BalloonTipTitle;
            }
            set
            {
                SysTrayIcon.BalloonTipTitle = value;
            }
        }

        public ToolTipIcon BalloonTipIcon
        {
            get
            {
                return SysTrayIcon.BalloonTipIcon;
            }
            set
            {
                SysTrayIcon.BalloonTipIcon = value;
            }
        }

        /// <summary>
        /// Picks the target by exact runtime type name, so a subclass of either menu type under
        /// another name is ignored without error; a null value throws, because GetType is called on
        /// it before any check.
        /// </summary>
        public void SetContextMenuOrStrip(object value)
        {
            if (value.GetType().Name == "ContextMenu")
                SysTrayIcon.ContextMenu = (ContextMenu)value;
            else if (value.GetType().Name == "ContextMenuStrip")
                SysTrayIcon.ContextMenuStrip = (ContextMenuStrip)value;
        }

        public ContextMenu ContextMenu 
        {
            get
            {
                return SysTrayIcon.ContextMenu;
            }
            set
            {
                SysTrayIcon.ContextMenu = value;
            }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return SysTrayIcon.ContextMenuStrip;
            }
            set
            {
                SysTrayIcon.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Shows the balloon with the title, text and icon already set through BaloonTipText,
        /// BalloonTipTitle and BalloonTipIcon; the timeout is in milliseconds.
        /// </summary>
        public void ShowBaloonTrayTip(int nTimeout)
        {
            SysTrayIcon.ShowBalloonTip(nTimeout);
        }

        /// <summary>
        /// Passes title, text and icon for this call instead of using the stored balloon
        /// properties.
        /// </summary>
        public void ShowBaloonTrayTip(int nTimeOut, string tipTitle, string tipText, ToolTipIcon tipIcon)
        {
            SysTrayIcon.ShowBalloonTip(nTimeOut, tipTitle, tipText, tipIcon);
        }

        public void SetIcon(Icon icon)
        {
            SysTrayIcon.Icon = icon;
        }

        public void OpenMelriNo()
        {
            // The executable is expected at the install path as "MelriNo.EXE".
            string fileName = m_CurrentInstallPath+ "\\" + MELRINO_FILE_NAME + ".EXE";
            // Nothing starts if the file is missing or any process named "MelriNo" is already
            // running, whatever its path.
            if (System.IO.File.Exists(fileName) && !IsProcessOpen(MELRINO_FILE_NAME))
            {
                // Disposing the Process object only releases its handle; the started program keeps
                // running.
                using (System.Diagnostics.Process myProcess = new System.Diagnostics.Process())
                {
                    myProcess.StartInfo.FileName = fileName;
                    myProcess.Start();
                }
            }
        }

        private bool IsProcessOpen(string name)
        {
            // Compares process names without extension, ignoring case; it stops at the first
            // match. A process that ends after the list is taken has no name to read and is
            // passed over.
            foreach (System.Diagnostics.Process clsProcess in System.Diagnostics.Process.GetProcesses())
            {
                try
                {
                    if (clsProcess.ProcessName.ToUpper() == name.ToUpper())
                    {
                        return true;
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }

            // Reached only when no listed process name matches.
            return false;
        }

        /**
         * Handle Clicking 
         */
        public event EventHandler OnDoubleClick;
        /// <summary>
        /// Like every On... event, this one receives the NotifyIcon's own sender and arguments, so
        /// sender is the NotifyIcon, not this wrapper.
        /// </summary>
        public event EventHandler OnClick;
        public event EventHandler OnBalloonTipOnClicked;
        public event EventHandler OnBalloonTipClosed;
        public event EventHandler OnBalloonTipShown;
        public event MouseEventHandler OnMouseUp;
        public event MouseEventHandler OnMouseMove;
        public event MouseEventHandler OnMouseDown;
        public event MouseEventHandler OnMouseDoubleClick;
        public event MouseEventHandler OnMouseClick;
       
        /**
         *  Handle Clicking - now just a wapper for 
         *  public event EventHandlers
        */

        private void SysTrayIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // The null check skips raising when nobody has subscribed; each forwarder below
            // follows the same pattern.
            if (OnMouseMove != null)
                OnMouseMove(sender, e);
        }

        private void SysTrayIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnMouseDown != null)
                OnMouseDown(sender, e);
        }

        private void SysTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (OnMouseDoubleClick != null)
                OnMouseDoubleClick(sender, e);
        }

        private void SysTrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnMouseClick != null)
                OnMouseClick(sender, e);
        }

        /// <summary>
        /// Click and MouseClick are hooked separately, so a subscriber to both is notified twice
        /// for one click.
        /// </summary>
        private void SysTrayIcon_Click(object sender, EventArgs e)
        {
            if (OnClick != null)
                OnClick(sender, e);
        }


        private void SysTrayIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (OnMouseUp != null)
                OnMouseUp(sender, e);
        }

        /// <summary>
        /// Forwards the plain DoubleClick event; MouseDoubleClick above carries button and position
        /// in MouseEventArgs.
        /// </summary>
        private void SysTrayIcon_DoubleOnClick(object sender, EventArgs e)
        {
            if (OnDoubleClick != null)
                OnDoubleClick(sender, e);
        }

        private void SysTrayIcon_BalloonTipShown(object sender, EventArgs e)
        {
            if (OnBalloonTipShown != null)
                OnBalloonTipShown(sender, e);
        }

        private void SysTrayIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            if (OnBalloonTipClosed != null)
                OnBalloonTipClosed(sender, e);
        }

        private void SysTrayIcon_BalloonTipOnClicked(object sender, EventArgs e)
        {
            if (OnBalloonTipOnClicked != null)
                OnBalloonTipOnClicked(sender, e);
        }
    }
}
