/*
 * Keeps a stack of WinForms panels in which only the last panel added is visible. Pushing hides
 * the current top panel and shows the new one. Popping hides and removes the top panel, then shows
 * the one beneath it. The replace variants either swap out the top panel or clear the whole stack
 * for a new panel. Each operation first disables the shared input panel.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections;

namespace NosComptes
{
    public class MyPanelStack
    {
        private InputPanel ip;
        private ArrayList lPanel;

        public MyPanelStack(InputPanel given_ip)
        {
            ip = given_ip;
            lPanel = new ArrayList();
        }

        public void PushAndShow(Panel p)
        {
            ip.Enabled = false;

            // iSize is the index of the top panel, or -1 when the stack is empty, in which case p
            // is simply shown.
            int iSize = lPanel.Count - 1;
            if (iSize >= 0)
            {
                Panel currentP = (Panel)lPanel[iSize];
                currentP.Hide();
            }
            p.Show();
            lPanel.Add(p);
        }

        public Panel PopAndShow()
        {
            ip.Enabled = false;

            // On cache le panel courant
            int iSize = lPanel.Count - 1;
            if (iSize >= 0)
            {
                Panel currentP = (Panel)lPanel[iSize];
                currentP.Hide();
                lPanel.RemoveAt(iSize);
            }
            // On récupère le suivant
            iSize--; 
            // iSize now indexes the new top: with 3 panels, index 2 is removed and index 1 is
            // shown. If the stack is empty, it returns null.
            Panel p = null;
            if (iSize >= 0)
            {
                p = (Panel)lPanel[iSize];
                p.Show();
            }
            return p;
        }

        /// <summary>
        /// Replaces the top panel with p without revealing the one beneath; on an empty stack p
        /// becomes the only entry.
        /// </summary>
        public void PopAndShow(Panel p)
        {
            ip.Enabled = false;

            // On cache le panel courant
            int iSize = lPanel.Count - 1;
            if (iSize >= 0)
            {
                Panel currentP = (Panel)lPanel[iSize];
                currentP.Hide();
                lPanel.RemoveAt(iSize);
            }

            // On affiche le suivant
            p.Show();
            lPanel.Add(p);
        }

        public void PopAllAndShow(Panel p)
        {
            ip.Enabled = false;

            // On cache tous les panel 
            int iMax = lPanel.Count;
            // Every panel is hidden, not just the top, before Clear leaves p as the sole entry.
            for (int i = 0; i < iMax; i++)
            {
                Panel currentP = (Panel)lPanel[i];
                currentP.Hide();
            }
            lPanel.Clear();

            // On affiche le nouveau
            p.Show();
            lPanel.Add(p);
        }

    }

}
