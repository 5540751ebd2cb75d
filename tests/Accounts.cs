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

        /// <summary>
        /// Participants A, B and C (coefficient 2), and one expense of 40 paid by A and shared
        /// 1, 1 and 2: the report's account.
        /// </summary>
        public string NewForReport(Fichiers f)
        {
            string name = New(f, "A", "B");
            f.ajouterParticipant(name, "C", 2);
            f.ajouterDepense(name, Depense(40, new double[] { 1, 0, 0 }, false, new double[] { 1, 1, 2 }, false));
            return name;
        }

        public void Dispose()
        {
            foreach (string name in names)
                File.Delete(Folder + name);
        }

        /// <summary>
        /// An expense "Train" of 4 March 2026, with one coefficient or amount a participant for who
        /// paid and who profited.
        /// </summary>
        public static uneDepenseComplete Depense(double montant, double[] paid, bool paidByValue, double[] profited, bool profitedByValue)
        {
            uneDepenseComplete udc = new uneDepenseComplete();
            udc.libelle = "Train";
            udc.montant = montant;
            udc.date = new DateTime(2026, 3, 4);
            for (int i = 0; i < paid.Length; i++)
            {
                udc.ap_pp.Add(paidByValue ? 0 : (int)paid[i]);
                udc.ap_pv.Add(paidByValue ? paid[i] : 0.0);
                udc.ab_pp.Add(profitedByValue ? 0 : (int)profited[i]);
                udc.ab_pv.Add(profitedByValue ? profited[i] : 0.0);
            }
            return udc;
        }

        /// <summary>
        /// A transfer "Refund" of 2 January 2026.
        /// </summary>
        public static unTransfert Transfert(int de, int a, double montant)
        {
            unTransfert ut = new unTransfert();
            ut.idp_de = de;
            ut.idp_a = a;
            ut.libelle = "Refund";
            ut.montant = montant;
            ut.date = new DateTime(2026, 1, 2);
            return ut;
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
