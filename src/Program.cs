/*
 * Runs the main form and routes unhandled exceptions from the UI thread event, the app domain
 * event and the try around Application.Run into one handler. That handler shows the error dialog
 * at most once, then closes the main form and exits the application.
 */
using System;
using System.Windows.Forms;

namespace ELVELIA
{
    /// <summary>
    /// メインクラス
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Kept so the handler can close the main form and so UI thread exceptions can be
        /// marshalled onto its thread.
        /// </summary>
        static MainForm _frmMain = null;

        [STAThread]
        static void Main()
        {
            //捕获非UI线程未处理异常
            //注意：在Main()中进行异常捕获，只能捕捉到主线程中的异常，其他进程的未处理异常可经由以下两个事件进行捕获。
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //捕获UI线程未处理异常
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            _frmMain = new MainForm();
            //捕获UI线程段代码未处理异常
            try
            {
                Application.Run(_frmMain);
            }
            catch (Exception ex)
            {
                ShowCustomErrorHandler(ex);
            }
        }

        /// <summary>
        /// 统一的异常处理
        /// </summary>
        private static bool _hadError=false;
        private static void ShowCustomErrorHandler(Exception ex)
        {
            // Any later exception, including one raised while the dialog is open or the form is
            // closing, returns here at once, so only the first error is shown.
            if (_hadError) return;
            _hadError = true;
            try
            {
                AppError frmErr = new AppError(ex);
                frmErr.ShowDialog();
                frmErr.Dispose();
                _frmMain.Close();
            }
            catch
            {
                //MainForm已經釋放
            }
            finally
            {
                // Runs even when showing the dialog or closing the main form throws, so the
                // application exits after the first error.
                Application.Exit();
            }
        }

#region UI线程异常处理
        //安全的UI线程异常处理
        private delegate void SafeApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e);
        private static void SafeApplication_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // When called from another thread, the method re-invokes itself on the main form's
            // thread and blocks until that call returns.
            if (_frmMain.InvokeRequired)//等待异步
            {
                _frmMain.Invoke(new SafeApplicationThreadException(SafeApplication_ThreadException), new object[] { sender, e });
            }
            else
            {
                ShowCustomErrorHandler(e.Exception);
            }
        }
#endregion

#region 非UI线程异常处理
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowCustomErrorHandler((Exception)e.ExceptionObject);
        }
#endregion

#region 应用程序线程异常处理
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            SafeApplication_ThreadException(sender, e);
        }
#endregion
    }
}
