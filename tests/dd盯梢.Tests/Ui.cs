/*
 * Runs every form of the tests on one background STA thread, which creates a hidden host form and
 * then keeps a message loop going. Run and Post hand delegates to that thread through the host's
 * Invoke and BeginInvoke. WaitFor polls a condition there until it holds or time runs out. Field
 * reads private fields by reflection, and the Click and Answer helpers use it to press buttons and
 * fill in boxes. A step that opens a modal box has to be started with Post or Click and answered
 * afterwards from the test thread. Since test parallelization is turned off for the assembly, the
 * tests take turns on this one thread.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dd盯梢.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread with its own message loop, and answers the
    /// message boxes and file dialogs they open.
    /// </summary>
    static class Ui
    {
        static readonly Form host;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Form created = null;
            var thread = new Thread(() =>
            {
                created = new Form();
                // Reading Handle creates the window handle, which Invoke and BeginInvoke need.
                // Without it, a call coming in just after ready is set could fail.
                var handle = created.Handle;
                ready.Set();
                // The loop runs with no main form, so it never ends by itself, and IsBackground
                // lets the test process exit anyway.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            host = created;
        }

        public static T Run<T>(Func<T> func) => (T)host.Invoke(func);

        public static void Run(Action action) => host.Invoke(action);

        /// <summary>Starts the action without waiting for it, for one that opens a modal box.</summary>
        public static void Post(Action action) => host.BeginInvoke(action);

        /// <summary>
        /// The check runs on the UI thread, so it can read controls safely. With the default of 60
        /// seconds and a 100 ms sleep between tries, it is tried about 600 times before the
        /// assertion fails.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!Run(done))
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(100);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The click is posted rather than invoked because it may open a modal box, and Invoke
        /// would then not return until the box closed.
        /// </summary>
        public static void Click(Form form, string button) => Post(() => Field<Button>(form, button).PerformClick());

        static Form OpenForm(string typeName)
        {
            Form form = null;
            // Forms are matched by the simple name of their type and only once they are visible,
            // so a form that exists but is not shown yet is not returned.
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible)) != null);
            return form;
        }

        /// <summary>Closes the open message box with the given answer and returns its text.</summary>
        public static string AnswerMessageBox(DialogResult answer = DialogResult.OK)
        {
            var box = OpenForm("MessageBoxForm");
            return Run(() =>
            {
                // Setting DialogResult on a modal form closes it, so the box's nested loop ends
                // and the posted action that opened it returns.
                box.DialogResult = answer;
                return Field<string>(box, "msgbox_text");
            });
        }

        /// <summary>Types the path into the open save dialog and saves.</summary>
        public static void AnswerSaveDialog(string path)
        {
            var form = OpenForm("DialogForm");
            Run(() =>
            {
                // The dialog object is found as the first private field of the dialog form whose
                // value is a FileDialog.
                var dialog = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(form)).OfType<FileDialog>().First();
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }
    }
}
