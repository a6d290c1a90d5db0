using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms, the serial port, the controller stand-in and System.xml in HOME are shared by the whole
// process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORDATRO.Tests
{
    /// <summary>
    /// Answers the message boxes the program shows (on any thread) while it is alive and records their
    /// texts: Yes to a question, OK to the rest. Under Mono a MessageBox is a Form
    /// (MessageBox+MessageBoxForm) listed in Application.OpenForms; the answer is posted to the thread
    /// that shows it.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private static readonly Type BoxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        private static readonly FieldInfo BoxText = BoxType.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly FieldInfo BoxButtons = BoxType.GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly List<string> _texts = new List<string>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly Thread _thread;
        private volatile bool _stop;

        public Dialogs()
        {
            _thread = new Thread(Watch) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>
        /// 表示されたメッセージボックスのテキスト（表示順）
        /// </summary>
        public string[] Texts
        {
            get { lock (_texts) return _texts.ToArray(); }
        }

        private void Watch()
        {
            while (!_stop)
            {
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    forms = new Form[0];    // the list changed meanwhile: next round
                }
                foreach (Form f in forms.Where(f => f.GetType() == BoxType && f.IsHandleCreated && !_answered.Contains(f)))
                {
                    _answered.Add(f);
                    lock (_texts) _texts.Add((string)BoxText.GetValue(f));
                    MessageBoxButtons buttons = (MessageBoxButtons)BoxButtons.GetValue(f);
                    DialogResult answer = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                    f.BeginInvoke(new Action(() =>
                    {
                        f.DialogResult = answer;
                        f.Close();
                    }));
                }
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            _stop = true;
            _thread.Join();
        }

        /// <summary>
        /// Pumps the test thread's messages (its forms, timers and Invoke calls) until done() or the
        /// timeout; false on timeout.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
