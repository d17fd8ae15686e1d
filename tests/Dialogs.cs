using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    /// <summary>Finds the forms' controls and fields, and answers the modal dialogs a job opens.</summary>
    internal static class Dialogs
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>A field of the object or of its base types.</summary>
        public static object Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f.GetValue(target);
            }
            return null;
        }

        /// <summary>Calls a method of the object, or a static one of the type given as target.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            return t.GetMethod(method, Any).Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Runs act while a timer answers the modal dialogs it opens, the newest first, in turn
        /// from answers: an Action&lt;Form&gt; handles and closes the dialog itself; an InputForm
        /// gets the answer as text and OK (null: Cancel); a file dialog the answer as file name
        /// and Open/Save (null: Cancel); any other dialog the button with the answer's text (null:
        /// its first button), or is closed when it has none. All answers must be used. Returns
        /// the message boxes shown, as "caption: text".
        /// </summary>
        public static List<string> Answer(Action act, params object[] answers)
        {
            List<string> boxes = new List<string>();
            Queue<object> queue = new Queue<object>(answers);
            Exception error = null;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null)
                    return;
                object answer = queue.Count > 0 ? queue.Dequeue() : null;
                string text = answer as string;
                if (answer is Action<Form>)
                {
                    try
                    {
                        ((Action<Form>)answer)(f);
                    }
                    catch (Exception e)
                    {
                        error = error ?? e;
                        f.Close();
                    }
                }
                else if (f is InputForm)
                {
                    Find<TextBox>(f, "txtInput").Text = text;
                    Find<Button>(f, text == null ? "btnCancel" : "btnOk").PerformClick();
                }
                else if (Field(f, "owner") is FileDialog)
                {
                    object dlg = Field(f, "owner");
                    ((ComboBox)Field(dlg, "fileNameComboBox")).Text = text;
                    ((Button)Field(dlg, text == null ? "cancelButton" : "openSaveButton")).PerformClick();
                }
                else
                {
                    if (f.GetType().Name == "MessageBoxForm")
                        boxes.Add(f.Text + ": " + Field(f, "msgbox_text"));
                    Button b = Buttons(f).FirstOrDefault(x => text == null || x.Text.Replace("&", "") == text);
                    if (b != null)
                        b.PerformClick();
                    else
                        f.Close();
                }
            };
            t.Start();
            try
            {
                act();
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
            if (error != null)
                throw error;
            Assert.Empty(queue);
            return boxes;
        }

        private static IEnumerable<Button> Buttons(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is Button)
                    yield return (Button)child;
                foreach (Button b in Buttons(child))
                    yield return b;
            }
        }
    }
}
