using System.Reflection;
using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    public class DialogTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Ctrl+F12 in the main window, answered in the InputForm by typing answer and pressing
        /// button; returns the text the dialog first showed.
        /// </summary>
        private static string CtrlF12(MainForm main, string answer, string button)
        {
            string shown = null;
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is InputForm)
                    {
                        t.Stop();
                        shown = Find<TextBox>(f, "txtInput").Text;
                        Find<TextBox>(f, "txtInput").Text = answer;
                        Find<Button>(f, button).PerformClick();
                        break;
                    }
                }
            };
            t.Start();
            typeof(MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main, new object[] { main, new KeyEventArgs(Keys.Control | Keys.F12) });
            t.Stop();
            return shown;
        }

        [Fact]
        public void DownloadServerUrlIsTakenOnOkOnly()
        {
            string saved = Common.ServerUrl;
            try
            {
                using (MainForm main = new MainForm())
                {
                    Common.ServerUrl = "http://old.example/";
                    Assert.Equal("http://old.example/", CtrlF12(main, " http://127.0.0.1:8000/ ", "btnOk"));
                    Assert.Equal("http://127.0.0.1:8000/", Common.ServerUrl);

                    Assert.Equal("http://127.0.0.1:8000/", CtrlF12(main, "http://other.example/", "btnCancel"));
                    Assert.Equal("http://127.0.0.1:8000/", Common.ServerUrl);
                }
            }
            finally
            {
                Common.ServerUrl = saved;
            }
        }
    }
}
