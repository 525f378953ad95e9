// Helpers for the tests: start the main window through its real constructor and Load, call the
// form's private handlers, pump messages, answer modal boxes, and set the trial record up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using StNotepad;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StNotepad.Tests
{
    internal static class Notepad
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Starts the main window as Main does: constructor, Load, Show. Unless the test set a
        /// trial record up, the window starts as on a new machine, so that the date of the
        /// machine's own record does not decide what the tests find.
        /// </summary>
        public static StNotepadForm Start(params string[] args)
        {
            StNotepadForm form;
            using (TrialRecord.Active ? null : new TrialRecord(null))
                form = (StNotepadForm)Activator.CreateInstance(typeof(StNotepadForm), Any, null, new object[] { args }, null);
            Call(form, "StNotepadForm_Load", null, EventArgs.Empty);
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Calls a method, public or not, by name and argument count.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Any).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                    return method.Invoke(target is Type ? null : target, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Reads a field, public or not.</summary>
        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs the message loop for a while.</summary>
        public static void Pump(int milliseconds = 150)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        /// <summary>Closes the window without a prompt and lets it go.</summary>
        public static void Quit(StNotepadForm form)
        {
            if (form.IsDisposed)
                return;
            form.textnotepad.Modified = false;
            using (new ModalAnswerer())
                form.Close();
            Pump(50);
        }
    }

    /// <summary>
    /// Answers the modal windows that open while it lives, in order: a string clicks the button
    /// with that text (without '&amp;'), an Action gets the form; with no answer left a window is
    /// cancelled. Seen lists each window's message (or title). A window still open a few seconds
    /// after its answer is closed, and Dispose then fails the test with what the windows said.
    /// </summary>
    internal sealed class ModalAnswerer : IDisposable
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(5);
        public readonly List<string> Seen = new List<string>();
        private readonly Queue<object> answers;
        private readonly Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private string failure;

        public ModalAnswerer(params object[] answers)
        {
            this.answers = new Queue<object>(answers);
            timer.Interval = 50;
            timer.Tick += delegate { Answer(); };
            timer.Start();
        }

        private void Answer()
        {
            // A window closed since is answered anew when it opens again (Mono keeps a file dialog's).
            foreach (Form closed in answered.Keys.Where(f => !f.Visible).ToArray())
                answered.Remove(closed);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Modal || !form.Visible)
                    continue;
                DateTime time;
                if (answered.TryGetValue(form, out time))
                {
                    if (DateTime.Now - time > Patience)
                    {
                        failure = failure ?? "\"" + form.Text + "\" is still open after its answer; the windows said: " + string.Join(" | ", Seen);
                        form.DialogResult = DialogResult.Cancel;
                    }
                    continue;
                }
                answered[form] = DateTime.Now;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                object answer = answers.Count > 0 ? answers.Dequeue() : null;
                Form box = form;
                // Answered from the message loop, not inside the tick, so that a window the
                // answer opens is answered in turn.
                box.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        if (answer is Action<Form>)
                            ((Action<Form>)answer)(box);
                        else if (!(answer is string) || !Click(box, (string)answer))
                            box.DialogResult = DialogResult.Cancel;
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? "answering \"" + box.Text + "\" failed: " + e;
                        box.DialogResult = DialogResult.Cancel;
                    }
                });
            }
        }

        private static bool Click(Control parent, string caption)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is IButtonControl && control.Text.Replace("&", "") == caption)
                {
                    ((IButtonControl)control).PerformClick();
                    return true;
                }
                if (Click(control, caption))
                    return true;
            }
            return false;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (failure != null)
                throw new Xunit.Sdk.XunitException(failure);
        }
    }

    /// <summary>Sets the trial record (HKCU\Software\Actv\Sn30) for a test and puts it back after.</summary>
    internal sealed class TrialRecord : IDisposable
    {
        private const string KeyName = @"Software\Actv\Sn30";
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static bool Active { get; private set; }

        /// <summary>idt null: no record (a new machine); "mugiyitu": the record of an expired trial.</summary>
        public TrialRecord(string idt)
        {
            Active = true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                foreach (string name in key.GetValueNames())
                    saved[name] = key.GetValue(name);
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name);
                if (idt != null)
                    key.SetValue("idt", idt);
            }
        }

        public void Dispose()
        {
            Active = false;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name);
                foreach (KeyValuePair<string, object> value in saved)
                    key.SetValue(value.Key, value.Value);
            }
        }
    }
}
