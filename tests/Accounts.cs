using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NosComptes.Tests
{
    /// <summary>
    /// Account files that a test makes in the program's folder, removed after the test.
    /// </summary>
    public class Accounts : IDisposable
    {
        public const string Folder = "\\My Documents\\";
        private readonly List<string> names = new List<string>();

        public string Name(string prefix)
        {
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sdf";
            names.Add(name);
            return name;
        }

        public string New(Fichiers f, params string[] participants)
        {
            string name = Name("Test");
            Assert.True(f.NewCompte(name));
            foreach (string p in participants)
                Assert.True(f.ajouterParticipant(name, p, 1) > 0);
            return name;
        }

        public void Dispose()
        {
            foreach (string name in names)
                File.Delete(Folder + name);
        }

        /// <summary>
        /// Runs action, answering each message box it shows with the box's first button (OK or
        /// Yes); returns the texts of the boxes.
        /// </summary>
        public static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (box.GetType().Name != "MessageBoxForm") continue;
                    texts.Add((string)Field(box, "msgbox_text"));
                    ((Button[])Field(box, "buttons"))[0].PerformClick();
                    break;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
