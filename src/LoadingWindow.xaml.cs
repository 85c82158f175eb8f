/*
 * Shows a splash window that never takes focus, reads a dictionary file on a worker thread, then
 * replaces itself with the main window. The constructor and activation handler set the no-activate
 * style; OnInitialized queues the load, and its completion callback returns to the UI thread to
 * open MainWindow and close this one.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace GlobalHookDemo {
    /// <summary>
    /// Interaction logic for LoadingWindow.xaml
    /// </summary>
    public partial class LoadingWindow : Window {
        private const int GWL_EXSTYLE = -20;

        private const int WS_EX_NOACTIVATE = 0x08000000;

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex,int dwNewLong);
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex); 

        public LoadingWindow() {
            InitializeComponent();
            Handle = new WindowInteropHelper(this).EnsureHandle();
            // EnsureHandle creates the native window before it is shown, so the style applies from
            // the start; OR-ing keeps the existing extended style bits.
            SetWindowLong(Handle, GWL_EXSTYLE, GetWindowLong(Handle, GWL_EXSTYLE) | WS_EX_NOACTIVATE);
        }

        private System.Windows.Controls.Button button1; 
        
        private IntPtr Handle; 
 
        protected override void OnActivated(EventArgs e) { 
            base.OnActivated(e); 
            var h = new WindowInteropHelper(this); 
            SetWindowLong(h.Handle, GWL_EXSTYLE, GetWindowLong(h.Handle, GWL_EXSTYLE) | WS_EX_NOACTIVATE); 
        } 

        protected override void OnInitialized(EventArgs e) {
            base.OnInitialized(e);
            this.Dispatcher.BeginInvoke(new Action(() => {
                AsyncCallback callback = LoadDataBase;
                // Runs LoadDataBase on a thread-pool thread with a null argument; the delegate
                // travels as state so LoadingCompleted can call EndInvoke on it.
                callback.BeginInvoke(null, LoadingCompleted, callback);
            }));
        }

        protected void LoadDataBase(IAsyncResult result) {
            // The relative path resolves against the process's current working directory.
            DictionaryApi.Instance.readDictionary(File.ReadAllText("slownik.txt"));
        }

        /// <summary>
        /// Called on the worker thread, so window work is marshalled back to the dispatcher.
        /// </summary>
        protected void LoadingCompleted(IAsyncResult result) {
            this.Dispatcher.BeginInvoke(new Action(() => {
                // Rethrows here any error LoadDataBase hit, so a missing or unreadable dictionary
                // is not shown as an empty one.
                ((AsyncCallback)result.AsyncState).EndInvoke(result);
                MainWindow window = new MainWindow();
                window.Show();
                this.Close();
            }));
        }
    }
}
