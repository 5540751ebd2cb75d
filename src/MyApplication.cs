/*
 * Runs the screens of an expense-sharing accounts application on a Windows Forms form. It loads
 * accounts, participants, expenses and transfers through Fichiers, shows them in list views, and
 * sends each add, change or delete to Fichiers before it updates its own in-memory lists. Screens
 * are panels held on a MyPanelStack: account tabs and expense steps call PopAndShow with a panel,
 * while edit pages are opened with PushAndShow and closed with PopAndShow(). The integer
 * affichageCourant records which screen is showing, and onFrmClosing and tbbAnnuler_Click branch
 * on it to commit or cancel the open page. An account must be opened with onEditerC_Click before
 * any tab, edit or bilan handler runs, because that call fills filename and the participant,
 * expense and transfer lists those handlers read.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace NosComptes
{
    public class MyApplication
    {
        /// <summary>
        /// Result of CheckDepenseIsOK: KO_a_paye when the payer side of an expense fails
        /// validation, KO_a_beneficie when the beneficiary side fails, and OK when both sides pass.
        /// The two KO values select which message onFrmClosing shows.
        /// </summary>
        private enum rcCheckDepense
        {
            KO_a_paye = 0,
            KO_a_beneficie = 1,
            OK = 2
        }

        //Parametres et Variables globales
        private frmComptes mainForm;
        /// <summary>
        /// All reads and writes of account data in this class go through this instance. The lists
        /// below are in-memory copies that the handlers keep in step with the answers it returns.
        /// </summary>
        private Fichiers fichiers;
        //Affichage courant
        private int affichageCourant = 0;

        //Variables globales
        //Fichier en cours
        private string filename;
        //Listes (des transferts et des depenses)
        private ArrayList lID_P;
        /// <summary>
        /// Participants of the open account as unParticipant objects, in the order Fichiers
        /// returned them. The From and For combos, the three rows of each expense step and the
        /// bilan's per-participant arrays are all filled in this order, so an index in any of them
        /// maps straight back here. lID_P holds the ids of the rows in the participant list view,
        /// one per row.
        /// </summary>
        private ArrayList lp;
        /// <summary>
        /// Ids of the expenses, one per row of the expense list view and in the same order. ld
        /// holds the matching summaries, so an add, a change or a delete must update the view,
        /// lID_D and ld together at the same index.
        /// </summary>
        private ArrayList lID_D;
        /// <summary>
        /// Expense summaries of the open account (id, libelle, montant, date). The bilan page
        /// passes them to computeBilan.
        /// </summary>
        private ArrayList ld;
        /// <summary>
        /// The single expense being created or edited, which the three expense steps read from and
        /// write into. ap_pp and ap_pv are filled from the step 2 spinners and boxes, and ab_pp and
        /// ab_pv from the step 3 ones, with one entry per participant. onBtnModifierDClick replaces
        /// the object with the one Fichiers loads.
        /// </summary>
        private uneDepenseComplete laDepenseComplete;
        /// <summary>
        /// Transfers of the open account as unTransfert objects, in the same order as the rows of
        /// the transfer list view. Unlike participants and expenses, there is no separate id list:
        /// each id is read from the object itself.
        /// </summary>
        private ArrayList lT;
        //Variables de travail
        private int indice;
        /// <summary>
        /// id_p is the participant id picked by the modify or delete participant handlers, and id_t
        /// is the transfer id picked by onBtnModifierTClick. indice, set at the same time, is the
        /// selected row index. onFrmClosing uses all of them when it commits an edit page.
        /// </summary>
        private int id_p; private int id_t;
        /// <summary>
        /// Name and share shown when the participant edit page opened, both read back from the list
        /// view row. The commit compares against them so that nothing is written when neither
        /// changed.
        /// </summary>
        private string old_name;
        private int old_part;
        //Gestion des panels empiles
        private MyPanelStack panelStack;
        //Pour rename compte : traiter le bouton annuler
        
        private bool bNouv = false;
        //Optimisation Description : pour eviter sauvegarde sauf si modifs
        private bool DescriptionModified;

        //Contructeur
        public MyApplication(frmComptes f)
        {
            // The panel stack is built around f.ip. One uneDepenseComplete is created here and
            // reused: onBtnAjouterDClick clears it instead of allocating a new one.
            mainForm = f; fichiers = new Fichiers();
            panelStack = new MyPanelStack(f.ip);
            laDepenseComplete = new uneDepenseComplete();
        }

        //Methodes appelees depuis le main
        public void requestPageFirst()
        {
            // The accounts page is built first so that the demo panel pushed next sits above it.
            // Closing the demo in onFrmClosing (state 1) pops back to the accounts page and
            // enables menuItem1 again.
            requestPageComptes();
            panelStack.PushAndShow(mainForm.panelDemo);
            mainForm.menuItem1.Enabled = false;
            // State 1 tells onFrmClosing that the demo panel is on top.
            affichageCourant = 1;
        }
        //Page principale
        public void requestPageComptes()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Each account name from Fichiers becomes one row. Rows are appended, so lstComptes
            // keeps any items it already held.
            ArrayList a = fichiers.ListeComptes();
            int n = a.Count;
            for (int i = 0; i < n; i++)
            {
                mainForm.lstComptes.Items.Add(new ListViewItem(a[i].ToString()));
            }
            // The hint is computed after the rows are added, because its text depends on whether
            // the list is empty.
            updateLCinfo();
            // PopAllAndShow makes the accounts panel the only one shown. State 2 matches no branch
            // in onFrmClosing, so a close request on this page returns true.
            panelStack.PopAllAndShow(mainForm.panelComptes);
            affichageCourant = 2;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        //Sous pages 'gerer les comptes' (pas d'empilement sur page racine)
        public void requestPageRenommerCompte()
        {
            // Rename is pushed above the accounts page. onFrmClosing state 21 commits the new name
            // and tbbAnnuler_Click state 21 drops it; both pop back and restore menuItem1 from
            // bNouv.
            panelStack.PushAndShow(mainForm.panelLR);
            mainForm.tbbAnnuler.Visible = true;
            affichageCourant = 21;
        }
        public void requestPageBilanCompte()
        {
            Cursor.Current = Cursors.WaitCursor;
            // computeBilan works on filename, ld and lp, which onEditerC_Click filled for the most
            // recently opened account. b.lPaye and b.lSolde are read with the same index as lp.
            unBilan b = fichiers.computeBilan(filename, ld, lp);
            mainForm.BlblCompte.Text = filename;
            StringBuilder sb = new StringBuilder();
            sb.Append("Total expenses    :"+MyConvert.ToFrmStringD9(b.total)+" €\r\n");
            sb.Append("\r\nPaid by:\r\n");
            // Both loops walk lp, so each name lines up first with its paid total and then with
            // its balance.
            int nn = lp.Count;
            for (int i = 0; i < nn; i++)
            {
                sb.Append(MyConvert.ToFrmStringG19(((unParticipant)lp[i]).nom)
                    +MyConvert.ToFrmStringD9(b.lPaye[i])+" €\r\n");
            }
            sb.Append("\r\nBalance:\r\n");
            for (int i = 0; i < nn; i++)
            {
                sb.Append(MyConvert.ToFrmStringG19(((unParticipant)lp[i]).nom)
                    +MyConvert.ToFrmStringD9(b.lSolde[i])+" €\r\n");
            }
            sb.Append("\r\nA negative value is an\r\namount due to the group");
            mainForm.Btb.Text = sb.ToString();
            Cursor.Current = Cursors.Default;
            // The panel is pushed only after its text is built. onFrmClosing state 22 pops it and
            // sets state 31, the account's general tab.
            panelStack.PushAndShow(mainForm.panelBilan);
            affichageCourant = 22;
        }
        //Sous pages des depenses
        public void requestPageGeneral()
        {
            // Tabs 31 to 34 call PopAndShow with their own panel instead of PushAndShow. From any
            // of these tabs, onFrmClosing leaves the account with one PopAndShow().
            panelStack.PopAndShow(mainForm.panelCompteG);
            affichageCourant = 31;
        }
        public void requestPageParticipants()
        {
            panelStack.PopAndShow(mainForm.panelCompteP);
            affichageCourant = 32;
        }
        public void requestPageDepenses()
        {
            panelStack.PopAndShow(mainForm.panelCompteD);
            affichageCourant = 33;
        }
        public void requestPageTransferts()
        {
            // A transfer needs a From and a For participant, so adding one is allowed only with at
            // least two participants. With 0 or 1 participants the add button is disabled.
            if (lp.Count < 2)
            {
                mainForm.CTbtnAjouterT.Enabled = false;
            }
            else
            {
                mainForm.CTbtnAjouterT.Enabled = true;
            }
            panelStack.PopAndShow(mainForm.panelCompteT);
            affichageCourant = 34;
        }
        //Sous-sous pages des depenses
        public void requestPageUnParticipant(int aff)
        {
            // aff selects the edit mode: 321 for a new participant, 322 for a change. onFrmClosing
            // and tbbAnnuler_Click branch on it.
            panelStack.PushAndShow(mainForm.panelCompteP1);
            mainForm.tbbAnnuler.Visible = true;
            affichageCourant = aff;
        }
        public void requestPageUneDepense(int aff)
        {
            // aff is 3311 for a new expense or 3321 for a change. The step methods move the last
            // digit from 1 to 3 as the user walks through the three panels.
            panelStack.PushAndShow(mainForm.panelCompteD1_1);
            mainForm.tbbAnnuler.Visible = true;
            affichageCourant = aff;
        }
        public void requestPageUnTransfert(int aff)
        {
            // aff is 341 for a new transfer or 342 for a change.
            panelStack.PushAndShow(mainForm.panelCompteT1);
            mainForm.tbbAnnuler.Visible = true;
            affichageCourant = aff;
        }


        //Les functions qui gerent les evenements
        //Coté Page principale
        //------------ Nouveau
        public void onNewC_Click()
        {
            Cursor.Current = Cursors.WaitCursor;
            // ComputeNewFileName picks the name. The row is added only if NewCompte reports
            // success, but the hint update runs either way.
            string s = fichiers.ComputeNewFileName();
            if (fichiers.NewCompte(s))
            {
                mainForm.lstComptes.Items.Add(new ListViewItem(s));
            }
            // The hint switches to the edit text only when the list now holds exactly one row,
            // which is the case just after the first account is created.
            updateLCinfoAfterC();
            Cursor.Current = Cursors.Default;
        }
        //------------ Modifier
        public void onEditerC_Click()
        {
            // Opening an account needs exactly one selected row. With none or several, nothing
            // happens.
            if (mainForm.lstComptes.SelectedIndices.Count == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                int i = mainForm.lstComptes.SelectedIndices[0];
                // filename stays set after the account is closed. The Fichiers calls made later in
                // this class use it as the current account.
                filename = mainForm.lstComptes.Items[i].Text;
                // Participants, expenses and transfers are reloaded from Fichiers on every open,
                // replacing the lists of any account opened before.
                lp = fichiers.listParticipants(filename);
                ld = fichiers.listDepenses(filename);
                lT = fichiers.listTransferts(filename);
                mainForm.CGlblCompte.Text = filename;
                mainForm.CGtbDescription.Text = fichiers.descriptionCompte(filename);
                // The description was just read from Fichiers, so it counts as unmodified until
                // tbDescription_KeyPress runs.
                DescriptionModified = false;
                lID_P = new ArrayList();
                mainForm.CPlvP.Items.Clear();
                int np = lp.Count;
                // The participant list view and lID_P get at most the first six participants,
                // while lp keeps all of them. With 8 participants, rows 0 to 5 are shown.
                if (np > 6) np = 6;
                for (int j = 0; j < np; j++)
                {
                    unParticipant up = (unParticipant)lp[j];
                    ListViewItem item = new ListViewItem(up.nom);
                    item.SubItems.Add(Convert.ToString(up.part));
                    mainForm.CPlvP.Items.Add(item);
                    // lID_P grows together with the view, so a row index is also an index into
                    // lID_P.
                    lID_P.Add(up.id);
                }
                lID_D = new ArrayList();
                mainForm.CDlvD.Items.Clear();
                int nd = ld.Count;
                for (int j = 0; j < nd; j++)
                {
                    uneDepense u = (uneDepense)ld[j];
                    ListViewItem item = new ListViewItem(MyConvert.ToFrmString(u.date));
                    item.SubItems.Add(u.libelle);
                    item.SubItems.Add(MyConvert.ToFrmString(u.montant));
                    mainForm.CDlvD.Items.Add(item);
                    lID_D.Add(u.id);
                }
                // Transfer rows are built straight from lT with no id list of their own.
                mainForm.CTlvT.Items.Clear();
                int nt = lT.Count;
                for (int j = 0; j < nt; j++)
                {
                    unTransfert u = (unTransfert)lT[j];
                    ListViewItem item = new ListViewItem(MyConvert.ToFrmString(u.date));
                    item.SubItems.Add(u.libelle);
                    item.SubItems.Add(MyConvert.ToFrmString(u.montant));
                    mainForm.CTlvT.Items.Add(item);
                }
                // bNouv remembers whether menuItem1 was enabled, so that leaving the account can
                // restore it. The menu stays disabled while an account is open.
                bNouv = mainForm.menuItem1.Enabled;
                mainForm.menuItem1.Enabled = false;
                // The account pages are pushed above the accounts page and open on the general
                // tab, state 31.
                panelStack.PushAndShow(mainForm.panelCompteG);
                affichageCourant = 31;
                Cursor.Current = Cursors.Default;
            }
        }
        //------------ Supprimer
        public void onSupprimerC_Click()
        {
            if (mainForm.lstComptes.SelectedIndices.Count == 1)
            {
                int i = mainForm.lstComptes.SelectedIndices[0];
                string s = mainForm.lstComptes.Items[i].Text;
                DialogResult r = MessageBox.Show("Do you really want to delete this account: " + s,
                        "Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Only an explicit Yes deletes. The row is removed after deleteCompte is called,
                // whatever that call returns. updateLCinfoAfterS then shows the create hint if the
                // list is now empty.
                if (r == DialogResult.Yes)
                {
                    fichiers.deleteCompte(s);
                    mainForm.lstComptes.Items.RemoveAt(i);
                    updateLCinfoAfterS();
                }
            }
        }
        //------------ Renommer
        public void onRenommerC_Click()
        {
            if (mainForm.lstComptes.SelectedIndices.Count == 1)
            {
                // indice and filename are kept for the commit in onFrmClosing state 21, which
                // writes the new name back into this same row.
                indice = mainForm.lstComptes.SelectedIndices[0];
                filename = mainForm.lstComptes.Items[indice].Text;
                mainForm.LRlb.Text = "Rename account :";
                mainForm.LRtb.Text = filename;
                bNouv = mainForm.menuItem1.Enabled;
                mainForm.menuItem1.Enabled = false;
                requestPageRenommerCompte();
            }
        }
        //------------ Bilan
        public void onBilanC_Click()
        {
            requestPageBilanCompte();
        }

        //Gestion du X de la fenetre
        public bool onFrmClosing()
        {
            // Every branch below handles the close request as back navigation or as a commit and
            // sets false. True is left only for a state that matches no branch, such as 2 on the
            // accounts page or 0 before any page was shown.
            bool retval = true;
            //-- Page Bilan vient juste d'en-dessous
            if (affichageCourant == 22)
            {
                //retour a compte_Generale
                panelStack.PopAndShow(); affichageCourant = 31;
                retval = false;
            }
            //-- Page Demo vient juste apres la page principale
            else if (affichageCourant == 1)
            {
                //retour a page comptes
                panelStack.PopAndShow(); affichageCourant = 2;
                // requestPageFirst disabled menuItem1 while the demo was showing. Returning to the
                // accounts page enables it again.
                mainForm.menuItem1.Enabled = true;
                retval = false;
            }
            //-- Page Compte
            //Suivant les cas on quitte le compte (pop)
            //ou on revient a la page general
            else if (affichageCourant == 31 || affichageCourant == 32
                || affichageCourant == 33 || affichageCourant == 34)
            {
                //c'est peut-etre lie au bouton general !
                if (affichageCourant == 31)
                {
                    //On sauvegarde la description si necessaire
                    Cursor.Current = Cursors.WaitCursor;
                    // A pending description is saved only when the account is left from the
                    // general tab, state 31. Leaving from tabs 32 to 34 does not save it here.
                    saveDescriptionIfNeeded();
                    Cursor.Current = Cursors.Default;
                }
                //retour a page comptes (pop)
                panelStack.PopAndShow();
                // Restores menuItem1 to the state saved in bNouv when the account was opened.
                mainForm.menuItem1.Enabled = bNouv;
                affichageCourant = 2;
                retval = false;
            }
            //-- Le retour a compte-Participant se fait directement
            //par le bouton OK
            else if (affichageCourant == 321) //On vient de ajouterP1
            {
                string s = mainForm.CP1tb.Text;
                // A blank or whitespace-only name keeps the page open: retval is still false and
                // the state stays 321.
                if (s.Trim().Length == 0)
                {
                    MessageBox.Show("Fill participant name !");
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The share comes from a NumericUpDown, whose decimal Value is converted to
                    // int.
                    int v = Convert.ToInt32(mainForm.CP1nud.Value);
                    int idp = fichiers.ajouterParticipant(filename, s, v);
                    // ajouterParticipant returns the new participant id. A value of 0 or below
                    // counts as failure, and the page then stays open with no message.
                    if (idp > 0)
                    {
                        ListViewItem item = new ListViewItem(s);
                        item.SubItems.Add(Convert.ToString(v));
                        mainForm.CPlvP.Items.Add(item);
                        // The view row, lID_P and lp are appended together, so the new participant
                        // takes the same last index in each.
                        lID_P.Add(idp);
                        unParticipant up = new unParticipant();
                        up.id = idp; up.nom = s; up.part = v;
                        lp.Add(up); panelStack.PopAndShow();
                        mainForm.tbbAnnuler.Visible = false;
                        affichageCourant = 32;
                        Cursor.Current = Cursors.Default;
                    }
                    else { Cursor.Current = Cursors.Default; }
                }
                retval = false;
            }
            else if (affichageCourant == 322) //On vient de modifierP1
            {
                string s = mainForm.CP1tb.Text;
                if (s.Trim().Length == 0)
                {
                    MessageBox.Show("Fill participant name !");
                }
                else
                {
                    int newPart = Convert.ToInt32(mainForm.CP1nud.Value);
                    // Nothing is written when neither the name nor the share changed, but the page
                    // still closes.
                    if ((s != old_name) || (newPart != old_part))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // If Fichiers reports failure, the page still closes, and the row and lp
                        // keep their old values.
                        if (fichiers.modifierParticipant(filename, id_p, s, newPart))
                        {
                            mainForm.CPlvP.Items[indice].SubItems[0].Text = s;
                            mainForm.CPlvP.Items[indice].SubItems[1].Text = Convert.ToString(newPart);
                            unParticipant up = new unParticipant();
                            up.id = id_p; up.nom = s; up.part = newPart;
                            // lp[indice] is replaced with a new object found through the list view
                            // row index. This relies on rows following lp order.
                            lp[indice] = up;
                            Cursor.Current = Cursors.Default;
                        }
                        else { Cursor.Current = Cursors.Default; }
                    }
                    panelStack.PopAndShow();
                    mainForm.tbbAnnuler.Visible = false;
                    affichageCourant = 32;
                }
                retval = false;
            }
            else if (affichageCourant == 3311 //On vient de ajouterD1_1
                || affichageCourant == 3312 //On vient de ajouterD1_2
                || affichageCourant == 3313) //On vient de ajouterD1_3
            {
                // FillUneDepenseFromPanel copies all three steps into laDepenseComplete, so the
                // checks below see every step whichever step is showing. States 3311, 3312 and
                // 3313 commit the same way.
                FillUneDepenseFromPanel();
                if (laDepenseComplete.libelle.Trim().Length == 0)
                {
                    MessageBox.Show("Fill expense comment !");
                }
                else
                {
                    // The comment must be non-empty before CheckDepenseIsOK runs. Its result
                    // chooses one of the two messages, and on either failure the step panels stay
                    // open.
                    rcCheckDepense okDep = CheckDepenseIsOK(laDepenseComplete);
                    if (okDep == MyApplication.rcCheckDepense.KO_a_paye)
                    {
                        MessageBox.Show("Define who paid");
                    }
                    else if (okDep == MyApplication.rcCheckDepense.KO_a_beneficie)
                    {
                        MessageBox.Show("Define who profited");
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // ajouterDepense returns the new expense id, with 0 or below meaning
                        // failure. After a failure the message is shown and the step panels stay
                        // open.
                        int fait = fichiers.ajouterDepense(filename, laDepenseComplete);
                        if (fait > 0)
                        {
                            ListViewItem item = new ListViewItem(MyConvert.ToFrmString(laDepenseComplete.date));
                            item.SubItems.Add(laDepenseComplete.libelle);
                            item.SubItems.Add(MyConvert.ToFrmString(laDepenseComplete.montant));
                            mainForm.CDlvD.Items.Add(item);
                            lID_D.Add(fait);
                            // ld receives a uneDepense with only id, libelle, montant and date.
                            // The split lists are not copied into it.
                            uneDepense ud = new uneDepense();
                            ud.id = fait;
                            ud.libelle = laDepenseComplete.libelle;
                            ud.montant = laDepenseComplete.montant;
                            ud.date = laDepenseComplete.date;
                            ld.Add(ud);
                            // One PopAndShow() is used whichever step is showing, because the step
                            // methods switch steps with PopAndShow(panel) rather than PushAndShow.
                            panelStack.PopAndShow();
                            mainForm.tbbAnnuler.Visible = false;
                            affichageCourant = 33;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Internal Error while creating the expense");
                        }
                    }
                }
                retval = false;
            }
            else if (affichageCourant == 3321 //On vient de modifierD1_1
                || affichageCourant == 3322 //On vient de modifierD1_2
                || affichageCourant == 3323) //On vient de modifierD1_3
            {
                FillUneDepenseFromPanel();
                if (laDepenseComplete.libelle.Trim().Length == 0)
                {
                    MessageBox.Show("Fill expense comment !");
                }
                else
                {
                    rcCheckDepense okDep = CheckDepenseIsOK(laDepenseComplete);
                    if (okDep == MyApplication.rcCheckDepense.KO_a_paye)
                    {
                        MessageBox.Show("Define who paid");
                    }
                    else if (okDep == MyApplication.rcCheckDepense.KO_a_beneficie)
                    {
                        MessageBox.Show("Define who profited");
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // modifierDepense also receives lp, the participant order in which
                        // FillUneDepenseFromPanel built the split lists.
                        if (fichiers.modifierDepense(filename, laDepenseComplete, lp))
                        {
                            // indice is the expense row chosen in onBtnModifierDClick. That row,
                            // and ld at the same index, are rewritten from laDepenseComplete.
                            mainForm.CDlvD.Items[indice].SubItems[0].Text =
                                MyConvert.ToFrmString(laDepenseComplete.date);
                            mainForm.CDlvD.Items[indice].SubItems[1].Text =
                                laDepenseComplete.libelle;
                            mainForm.CDlvD.Items[indice].SubItems[2].Text =
                                MyConvert.ToFrmString(laDepenseComplete.montant);
                            uneDepense ud = new uneDepense();
                            ud.id = laDepenseComplete.id;
                            ud.libelle = laDepenseComplete.libelle;
                            ud.montant = laDepenseComplete.montant;
                            ud.date = laDepenseComplete.date;
                            ld[indice] = ud;
                            panelStack.PopAndShow();
                            mainForm.tbbAnnuler.Visible = false;
                            affichageCourant = 33;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Internal Error while modifying the expense");
                        }
                    }
                }
                retval = false;
            }
            //-- On vient de rename un compte
            else if (affichageCourant == 21)
            {
                string s = mainForm.LRtb.Text;
                // An unchanged name skips Fichiers. A failed rename leaves filename and the row as
                // they were, and the page closes in every case.
                if (s != filename)
                {
                    if (fichiers.renommerCompte(filename, s))
                    {
                        filename = s;
                        mainForm.lstComptes.Items[indice].Text = filename;
                    }
                    else
                    {
                        MessageBox.Show("Account could not be renamed.\nCheck filename");
                    }
                }
                panelStack.PopAndShow();
                mainForm.menuItem1.Enabled = bNouv;
                affichageCourant = 2;
                retval = false;
            }
            //-- Le retour a compte-Transferts se fait directement
            //par le bouton OK
            else if (affichageCourant == 341) //On vient de ajouterT1
            {
                string comment = mainForm.CT1tbLibelle.Text;
                if (comment.Trim().Length == 0)
                {
                    MessageBox.Show("Fill transfer comment !");
                }
                else
                {
                    // The combo entries were filled from lp in the same order, so a selected index
                    // is also an index into lp. A value of -1 means nothing was chosen.
                    int indice_de = mainForm.CT1cbDe.SelectedIndex;
                    int indice_a = mainForm.CT1cbA.SelectedIndex;
                    if (indice_de >= 0 && indice_a >= 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        unTransfert ut = new unTransfert();
                        ut.date = mainForm.CT1m_picker.Value;
                        ut.libelle = mainForm.CT1tbLibelle.Text;
                        ut.montant = Convert.ToDouble(mainForm.CT1tbMontant.Text);
                        unParticipant upde = (unParticipant)lp[indice_de];
                        ut.idp_de = upde.id;
                        unParticipant upa = (unParticipant)lp[indice_a];
                        ut.idp_a = upa.id;
                        // ajouterTransfert returns the new id, with 0 or below meaning failure.
                        // Unlike participants and expenses, the page closes after a failure as
                        // well, once the message is shown.
                        int idtrans = fichiers.ajouterTransfert(filename, ut);
                        if (idtrans > 0)
                        {
                            // The id is set on ut only after a successful write. ut itself is then
                            // stored in lT, so lT holds the exact object that was written.
                            ut.id = idtrans;
                            ListViewItem item = new ListViewItem(MyConvert.ToFrmString(ut.date));
                            item.SubItems.Add(ut.libelle);
                            item.SubItems.Add(MyConvert.ToFrmString(ut.montant));
                            mainForm.CTlvT.Items.Add(item);
                            lT.Add(ut);
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Internal Error while creating transfer");
                        }
                        panelStack.PopAndShow();
                        mainForm.tbbAnnuler.Visible = false;
                        affichageCourant = 34;
                    }
                    else
                    {
                        MessageBox.Show("Fill 'From' and 'For' fields");
                    }
                }
                retval = false;
            }
            else if (affichageCourant == 342) //On vient de modifierT1
            {
                string comment = mainForm.CT1tbLibelle.Text;
                if (comment.Trim().Length == 0)
                {
                    MessageBox.Show("Fill transfer comment !");
                }
                else
                {
                    int indice_de = mainForm.CT1cbDe.SelectedIndex;
                    int indice_a = mainForm.CT1cbA.SelectedIndex;
                    if (indice_de >= 0 && indice_a >= 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        unTransfert ut = new unTransfert();
                        // id_t, stored when the edit page opened, tells Fichiers which transfer to
                        // rewrite.
                        ut.id = id_t;
                        ut.date = mainForm.CT1m_picker.Value;
                        ut.libelle = mainForm.CT1tbLibelle.Text;
                        ut.montant = Convert.ToDouble(mainForm.CT1tbMontant.Text);
                        unParticipant upde = (unParticipant)lp[indice_de];
                        ut.idp_de = upde.id;
                        unParticipant upa = (unParticipant)lp[indice_a];
                        ut.idp_a = upa.id;
                        if (fichiers.modifierTransfert(filename, ut))
                        {
                            mainForm.CTlvT.Items[indice].SubItems[0].Text =
                                MyConvert.ToFrmString(ut.date);
                            mainForm.CTlvT.Items[indice].SubItems[1].Text = ut.libelle;
                            mainForm.CTlvT.Items[indice].SubItems[2].Text =
                                MyConvert.ToFrmString(ut.montant);
                            // lT[indice] is replaced by the new ut, so it also carries the new
                            // From and For ids used the next time the page opens.
                            lT[indice] = ut;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Internal Error while modifying transfer");
                        }
                        panelStack.PopAndShow();
                        mainForm.tbbAnnuler.Visible = false;
                        affichageCourant = 34;
                    }
                    else
                    {
                        MessageBox.Show("Fill 'From' and 'For' fields");
                    }
                }
                retval = false;
            }
            return retval;
        }


        //Gestion navigation-arriere avec le bouton-annuler (fleche en haut a gauche)
        public void tbbAnnuler_Click()
        {
            //-- On vient de rename un compte
            if (affichageCourant == 21)
            {
                //retour a page comptes
                panelStack.PopAndShow(); mainForm.menuItem1.Enabled = bNouv;
                // The rename page wrote nothing when it opened, so cancelling only pops and
                // restores menuItem1.
                affichageCourant = 2;
            }
            //-- Gestion des sous-sous pages a partir de Compte-Participants
            else if (affichageCourant == 321) //On vient de ajouterP1
            {
                // Edit pages write nothing until onFrmClosing commits them. Cancelling therefore
                // only pops the page and sets the state back to its tab, which drops whatever was
                // typed.
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 32;
            }
            else if (affichageCourant == 322) //On vient de modifierP1
            {
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 32;
            }
            //-- Gestion des sous-sous pages a partir de Compte-Depenses
            else if (affichageCourant == 3311
                || affichageCourant == 3312
                || affichageCourant == 3313) //Depuis ajouterD1_x
            {
                // Cancelling from step 2 or 3 works the same as from step 1: a single pop back to
                // the expense tab.
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 33;
            }
            else if (affichageCourant == 3321
                || affichageCourant == 3322
                || affichageCourant == 3323)  //Depuis modifierD1_x
            {
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 33;
            }
            //-- Gestion des sous-sous pages a partir de Compte-Transferts
            else if (affichageCourant == 341) //On vient de ajouterT1
            {
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 34;
            }
            else if (affichageCourant == 342) //On vient de modifierT1
            {
                // States with no branch here, such as 22 and 31 to 34, are not changed by this
                // button; those pages are left through onFrmClosing.
                panelStack.PopAndShow();
                mainForm.tbbAnnuler.Visible = false;
                affichageCourant = 34;
            }
        }


        //Coté Compte-Transferts
        public void onLstTransfertsSelected()
        {
            // With no selection, both buttons are disabled. With a selection, they are enabled
            // only when the account has at least two participants; otherwise they keep whatever
            // state they already had.
            if (mainForm.CTlvT.SelectedIndices.Count == 0)
            {
                mainForm.CTbtnModifierT.Enabled = false;
                mainForm.CTbtnSupprimerT.Enabled = false;
            }
            else
            {
                if (lp.Count > 1)
                {
                    mainForm.CTbtnModifierT.Enabled = true;
                    mainForm.CTbtnSupprimerT.Enabled = true;
                }
            }
        }

        //Coté Compte-Participants
        public void onBtnAjouterPClick()
        {
            // Participants are capped at three, counted from Fichiers rather than from lp. Each
            // expense step also has only three rows of controls.
            if (fichiers.nbParticipants(filename) >= 3)
            {
                MessageBox.Show("Demonstration version.\nMaximum number of participants reached");
                return;
            }
            mainForm.CP1lb.Text = "New participant:";
            mainForm.CP1tb.Text = "";
            // A new participant starts with a share of 1.
            mainForm.CP1nud.Value = 1;
            requestPageUnParticipant(321);
        }
        public void onBtnModifierPClick()
        {
            if (mainForm.CPlvP.SelectedIndices.Count == 1)
            {
                indice = mainForm.CPlvP.SelectedIndices[0];
                ListViewItem item = mainForm.CPlvP.Items[indice];
                old_name = item.SubItems[0].Text;
                // The old share is parsed back from the list view text, so the row must hold an
                // integer string.
                old_part = Convert.ToInt32(item.SubItems[1].Text);
                // The id comes from lID_P at the row index.
                id_p = (int)lID_P[indice];
                mainForm.CP1lb.Text = "Modify participant:";
                mainForm.CP1tb.Text = old_name;
                mainForm.CP1nud.Value = old_part;
                requestPageUnParticipant(322);
            }
        }
        public void onBtnSupprimerPClick()
        {
            if (mainForm.CPlvP.SelectedIndices.Count == 1)
            {
                indice = mainForm.CPlvP.SelectedIndices[0];
                id_p = (int)lID_P[indice];
                //On regarde si il est impliqué dans des dépenses
                Cursor.Current = Cursors.WaitCursor;
                // If verifSupprimerParticipant answers false, deletion is blocked and the message
                // below is shown. If it answers true, the user is asked to confirm.
                if (fichiers.verifSupprimerParticipant(filename, id_p))
                {
                    Cursor.Current = Cursors.Default;
                    string s = mainForm.CPlvP.Items[indice].Text;
                    DialogResult r = MessageBox.Show("Do you really want to delete this participant : " + s,
                        "Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (r == DialogResult.Yes)
                    {
                        
                        Cursor.Current = Cursors.WaitCursor;
                        // The view row, lID_P and lp lose the same index, and only when Fichiers
                        // reports success.
                        if (fichiers.supprimerParticipant(filename, id_p))
                        {
                            mainForm.CPlvP.Items.RemoveAt(indice);
                            lID_P.RemoveAt(indice);
                            lp.RemoveAt(indice);
                        }
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Selected participant cannot be deleted because he participates to at least one transaction");
                }
            }
        }
        //Coté Compte-Transferts
        public void onBtnAjouterTClick()
        {
            // All fields are reset, and both combos are refilled from lp each time, so they
            // include participants added since the last transfer.
            mainForm.CT1m_picker.Value = DateTime.Today;
            mainForm.CT1tbLibelle.Text = "";
            mainForm.CT1tbMontant.Text = MyConvert.ToFrmString(0.0);
            mainForm.CT1cbDe.SelectedIndex = -1;
            mainForm.CT1cbA.SelectedIndex = -1;
            int np = lp.Count;
            mainForm.CT1cbDe.Items.Clear();
            mainForm.CT1cbA.Items.Clear();
            for (int i = 0; i < np; i++)
            {
                unParticipant up = (unParticipant)lp[i];
                mainForm.CT1cbDe.Items.Add(up.nom);
                mainForm.CT1cbA.Items.Add(up.nom);
            }
            mainForm.CT1label6.Text = "New transfer:";
            requestPageUnTransfert(341);
        }

        public void onBtnModifierTClick()
        {
            if (mainForm.CTlvT.SelectedIndices.Count == 1)
            {
                indice = mainForm.CTlvT.SelectedIndices[0];
                unTransfert ut = (unTransfert)lT[indice];
                id_t = ut.id;
                mainForm.CT1m_picker.Value = ut.date;
                mainForm.CT1tbLibelle.Text = ut.libelle;
                mainForm.CT1tbMontant.Text = MyConvert.ToFrmString(ut.montant);
                int np = lp.Count;
                mainForm.CT1cbDe.Items.Clear();
                mainForm.CT1cbA.Items.Clear();
                for (int i = 0; i < np; i++)
                {
                    unParticipant up = (unParticipant)lp[i];
                    mainForm.CT1cbDe.Items.Add(up.nom);
                    mainForm.CT1cbA.Items.Add(up.nom);
                }
                // indexOfParticipant maps the stored From and For ids back to positions in lp,
                // which are also the combo positions.
                mainForm.CT1cbDe.SelectedIndex = fichiers.indexOfParticipant(lp, ut.idp_de);
                mainForm.CT1cbA.SelectedIndex = fichiers.indexOfParticipant(lp, ut.idp_a);
                mainForm.CT1label6.Text = "Modify transfer:";
                requestPageUnTransfert(342);
            }
        }
        
        public void onBtnSupprimerTClick()
        {
            if (mainForm.CTlvT.SelectedIndices.Count == 1)
            {
                indice = mainForm.CTlvT.SelectedIndices[0];
                unTransfert tr = (unTransfert)lT[indice];
                DialogResult r = MessageBox.Show("Do you really want to delete this transfer:",
                        "Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // supprimerTransfert receives the whole unTransfert. The row and the lT entry
                    // are removed only on success.
                    if (fichiers.supprimerTransfert(filename, tr))
                    {
                        mainForm.CTlvT.Items.RemoveAt(indice);
                        lT.RemoveAt(indice);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        //Coté Compte-Depenses
        public void GoToDepense2()
        {
            // The state encodes the expense step: the third digit tells add (1) from modify (2)
            // and the last digit is the step. So 3311 becomes 3312 and 3321 becomes 3322, and any
            // other state is left as it is.
            panelStack.PopAndShow(mainForm.panelCompteD1_2);
            if (affichageCourant == 3311)
                affichageCourant = 3312;
            else if (affichageCourant == 3321)
                affichageCourant = 3322;
        }
        public void BackToDepense1()
        {
            // 3312 goes back to 3311 and 3322 goes back to 3321. Field values stay on the panels,
            // because FillUneDepenseFromPanel reads them only at commit.
            panelStack.PopAndShow(mainForm.panelCompteD1_1);
            if (affichageCourant == 3312)
                affichageCourant = 3311;
            else if (affichageCourant == 3322)
                affichageCourant = 3321;
        }
        public void GoToDepense3()
        {
            // 3312 becomes 3313 and 3322 becomes 3323.
            panelStack.PopAndShow(mainForm.panelCompteD1_3);
            if (affichageCourant == 3312)
                affichageCourant = 3313;
            else if (affichageCourant == 3322)
                affichageCourant = 3323;
        }
        public void BackToDepense2()
        {
            panelStack.PopAndShow(mainForm.panelCompteD1_2);
            if (affichageCourant == 3313)
                affichageCourant = 3312;
            else if (affichageCourant == 3323)
                affichageCourant = 3322;
        }


        public void onBtnAjouterDClick()
        {
            Cursor.Current = Cursors.WaitCursor;
            mainForm.CD1_1_label1.Text = "New expense 1/3";
            mainForm.CD1_2_label1.Text = "New expense 2/3";
            mainForm.CD1_3_label1.Text = "New expense 3/3";
            // clear empties the reused expense. Each split list then gets one entry per
            // participant, in lp order.
            laDepenseComplete.clear();
            laDepenseComplete.date = DateTime.Today;
            int np = lp.Count;
            for (int i = 0; i < np; i++)
            {
                unParticipant up = (unParticipant)lp[i];
                // Defaults: payer shares and both amount lists start at zero, and beneficiary
                // shares copy each participant's part. With parts 1, 2 and 1, step 3 opens showing
                // 1, 2 and 1.
                laDepenseComplete.ap_pp.Add(0);
                laDepenseComplete.ap_pv.Add(0.0);
                laDepenseComplete.ab_pp.Add(up.part);
                laDepenseComplete.ab_pv.Add(0.0);
            }
            // Both steps open in share mode.
            FillPanelfromUneDepense(true, true);
            requestPageUneDepense(3311);
            Cursor.Current = Cursors.Default;
        }
        public void onBtnModifierDClick()
        {
            if (mainForm.CDlvD.SelectedIndices.Count == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                indice = mainForm.CDlvD.SelectedIndices[0];
                // lID_D maps the selected row to the expense id that getDepenseInfo loads.
                int idd = (int)lID_D[indice];
                uneDepenseComplete udc = fichiers.getDepenseInfo(filename, idd);
                // Without a stored row, or after a failed read, the list stays shown.
                if (udc == null) { Cursor.Current = Cursors.Default; return; }
                laDepenseComplete = udc;
                // The mode of each step comes from the stored lists. A step is in share mode
                // unless only amounts are non-zero, as decided by APayeParPart and
                // ABeneficieParPart.
                bool opp = APayeParPart(laDepenseComplete);
                bool opb = ABeneficieParPart(laDepenseComplete);
                mainForm.CD1_1_label1.Text = "Modify expense 1/3";
                mainForm.CD1_2_label1.Text = "Modify expense 2/3";
                mainForm.CD1_3_label1.Text = "Modify expense 3/3";
                FillPanelfromUneDepense(opp, opb);
                requestPageUneDepense(3321);
                Cursor.Current = Cursors.Default;
            }
        }
        public void onBtnSupprimerDClick()
        {
            if (mainForm.CDlvD.SelectedIndices.Count == 1)
            {
                indice = mainForm.CDlvD.SelectedIndices[0];
                int idd = (int)lID_D[indice];
                DialogResult r = MessageBox.Show("Do you really want to delete this expense ?",
                        "Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The row, lID_D entry and ld entry are removed only when supprimerDepense
                    // succeeds.
                    if (fichiers.supprimerDepense(filename, idd, true))
                    {
                        mainForm.CDlvD.Items.RemoveAt(indice);
                        lID_D.RemoveAt(indice);
                        ld.RemoveAt(indice);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Shows the step 2 share spinners or the amount boxes and R buttons, following the radio
        /// buttons. Only rows for existing participants are touched, up to three, while lblR
        /// follows amount mode whatever the count.
        /// </summary>
        public void CD1_2_updateDisplay()
        {
            int np = lp.Count;
            if (mainForm.CD1_2_rbPart.Checked)
            {
                if (np > 0)
                    mainForm.CD1_2_nud1.Visible = true;
                if (np > 1)
                    mainForm.CD1_2_nud2.Visible = true;
                if (np > 2)
                    mainForm.CD1_2_nud3.Visible = true;
            }
            else
            {
                if (np > 0)
                    mainForm.CD1_2_nud1.Visible = false;
                if (np > 1)
                    mainForm.CD1_2_nud2.Visible = false;
                if (np > 2)
                    mainForm.CD1_2_nud3.Visible = false;
            }

            if (mainForm.CD1_2_rbValeur.Checked)
            {
                mainForm.CD1_2_lblR.Visible = true;
                if (np > 0)
                {
                    mainForm.CD1_2_tb1.Visible = true;
                    mainForm.CD1_2_btnR1.Visible = true;
                }
                if (np > 1)
                {
                    mainForm.CD1_2_tb2.Visible = true;
                    mainForm.CD1_2_btnR2.Visible = true;
                }
                if (np > 2)
                {
                    mainForm.CD1_2_tb3.Visible = true;
                    mainForm.CD1_2_btnR3.Visible = true;
                }
            }
            else
            {
                mainForm.CD1_2_lblR.Visible = false;
                if (np > 0)
                {
                    mainForm.CD1_2_tb1.Visible = false;
                    mainForm.CD1_2_btnR1.Visible = false;
                }
                if (np > 1)
                {
                    mainForm.CD1_2_tb2.Visible = false;
                    mainForm.CD1_2_btnR2.Visible = false;
                }
                if (np > 2)
                {
                    mainForm.CD1_2_tb3.Visible = false;
                    mainForm.CD1_2_btnR3.Visible = false;
                }
            }
        }
        public double CD1_2_AdditionneSaufCourant(int pos)
        {
            //addition de toutes les boites sauf la boite courante
            double tot = 0;
            int np = lp.Count;
            for (int i = 0; i < np; i++)
            {
                if (i != pos)
                {
                    TextBox tb = mainForm.CD1_2_lTB[i];
                    tot = tot + Convert.ToDouble(tb.Text);
                }
            }
            return tot;
        }

        /// <summary>
        /// Same as CD1_2_updateDisplay, but for the beneficiary controls of step 3.
        /// </summary>
        public void CD1_3_updateDisplay()
        {
            int np = lp.Count;
            if (mainForm.CD1_3_rbPart.Checked)
            {
                if (np > 0)
                    mainForm.CD1_3_nud1.Visible = true;
                if (np > 1)
                    mainForm.CD1_3_nud2.Visible = true;
                if (np > 2)
                    mainForm.CD1_3_nud3.Visible = true;
            }
            else
            {
                if (np > 0)
                    mainForm.CD1_3_nud1.Visible = false;
                if (np > 1)
                    mainForm.CD1_3_nud2.Visible = false;
                if (np > 2)
                    mainForm.CD1_3_nud3.Visible = false;
            }

            if (mainForm.CD1_3_rbValeur.Checked)
            {
                mainForm.CD1_3_lblR.Visible = true;
                if (np > 0)
                {
                    mainForm.CD1_3_tb1.Visible = true;
                    mainForm.CD1_3_btnR1.Visible = true;
                }
                if (np > 1)
                {
                    mainForm.CD1_3_tb2.Visible = true;
                    mainForm.CD1_3_btnR2.Visible = true;
                }
                if (np > 2)
                {
                    mainForm.CD1_3_tb3.Visible = true;
                    mainForm.CD1_3_btnR3.Visible = true;
                }
            }
            else
            {
                mainForm.CD1_3_lblR.Visible = false;
                if (np > 0)
                {
                    mainForm.CD1_3_tb1.Visible = false;
                    mainForm.CD1_3_btnR1.Visible = false;
                }
                if (np > 1)
                {
                    mainForm.CD1_3_tb2.Visible = false;
                    mainForm.CD1_3_btnR2.Visible = false;
                }
                if (np > 2)
                {
                    mainForm.CD1_3_tb3.Visible = false;
                    mainForm.CD1_3_btnR3.Visible = false;
                }
            }
        }
        /// <summary>
        /// Same as CD1_2_AdditionneSaufCourant, over the step 3 boxes in CD1_3_lTB.
        /// </summary>
        public double CD1_3_AdditionneSaufCourant(int pos)
        {
            //addition de toutes les boites sauf la boite courante
            double tot = 0;
            int np = lp.Count;
            for (int i = 0; i < np; i++)
            {
                if (i != pos)
                {
                    TextBox tb = mainForm.CD1_3_lTB[i];
                    tot = tot + Convert.ToDouble(tb.Text);
                }
            }
            return tot;
        }

        //private methods
        private void FillPanelfromUneDepense(bool opp, bool opb)
        {
            // Copies laDepenseComplete onto the three step panels. opp and opb choose share mode
            // (true) or amount mode (false) for steps 2 and 3. There are only three rows of
            // controls per step, so list entries past index 2 are not shown.
            mainForm.CD1_1_m_picker.Value = laDepenseComplete.date;
            mainForm.CD1_1_tbLibelle.Text = laDepenseComplete.libelle;
            mainForm.CD1_1_tbPrix.Text = MyConvert.ToFrmString(laDepenseComplete.montant);
            int np = lp.Count;
            // CD1_2_lTB is rebuilt with length np on every fill, and slots 0 to 2 are bound to the
            // three boxes. The summing loops, which run to np, read only bound slots when np is at
            // most three.
            mainForm.CD1_2_lTB = new TextBox[np];
            if (np > 0)
                mainForm.CD1_2_lTB[0] = mainForm.CD1_2_tb1;
            if (np > 1)
                mainForm.CD1_2_lTB[1] = mainForm.CD1_2_tb2;
            if (np > 2)
                mainForm.CD1_2_lTB[2] = mainForm.CD1_2_tb3;
            if (opp)
            {
                mainForm.CD1_2_rbPart.Checked = true;
                mainForm.CD1_2_rbValeur.Checked = false;
            }
            else
            {
                mainForm.CD1_2_rbPart.Checked = false;
                mainForm.CD1_2_rbValeur.Checked = true;
            }
            if (np > 0)
            {
                // Doubling & stops the Label from taking the character as a mnemonic prefix, so a
                // name like A&B shows as written.
                mainForm.CD1_2_lblP1.Text = ((unParticipant)lp[0]).nom.Replace("&", "&&");
                mainForm.CD1_2_lblP1.Visible = true;
            }
            if (np > 1)
            {
                mainForm.CD1_2_lblP2.Text = ((unParticipant)lp[1]).nom.Replace("&", "&&");
                mainForm.CD1_2_lblP2.Visible = true;
            }
            if (np > 2)
            {
                mainForm.CD1_2_lblP3.Text = ((unParticipant)lp[2]).nom.Replace("&", "&&");
                mainForm.CD1_2_lblP3.Visible = true;
            }

            if (opp)
            {
                // In share mode the spinners show the stored shares and the amount boxes are reset
                // to 0,00, so the hidden amount controls hold zero if the user switches mode.
                mainForm.CD1_2_lblR.Visible = false;
                if (np > 0)
                {
                    // Convert.ToInt32 accepts both the boxed int and the boxed decimal that the
                    // split lists can hold.
                    mainForm.CD1_2_nud1.Value = Convert.ToInt32(laDepenseComplete.ap_pp[0]);
                    mainForm.CD1_2_nud1.Visible = true;
                    mainForm.CD1_2_tb1.Text = "0,00";
                }
                else mainForm.CD1_2_nud1.Visible = false;
                if (np > 1)
                {
                    mainForm.CD1_2_nud2.Value = Convert.ToInt32(laDepenseComplete.ap_pp[1]);
                    mainForm.CD1_2_nud2.Visible = true;
                    mainForm.CD1_2_tb2.Text = "0,00";
                }
                else mainForm.CD1_2_nud2.Visible = false;
                if (np > 2)
                {
                    mainForm.CD1_2_nud3.Value = Convert.ToInt32(laDepenseComplete.ap_pp[2]);
                    mainForm.CD1_2_nud3.Visible = true;
                    mainForm.CD1_2_tb3.Text = "0,00";
                }
                else mainForm.CD1_2_nud3.Visible = false;
            }
            else
            {
                // In amount mode the boxes show the stored amounts and the spinners are set to
                // zero.
                mainForm.CD1_2_lblR.Visible = true;
                if (np > 0)
                {
                    mainForm.CD1_2_tb1.Text = MyConvert.ToFrmString((double)laDepenseComplete.ap_pv[0]);
                    mainForm.CD1_2_tb1.Visible = true;
                    mainForm.CD1_2_btnR1.Visible = true;
                    mainForm.CD1_2_nud1.Value = 0;
                }
                else
                {
                    mainForm.CD1_2_tb1.Visible = false;
                    mainForm.CD1_2_btnR1.Visible = false;
                }
                if (np > 1)
                {
                    mainForm.CD1_2_tb2.Text = MyConvert.ToFrmString((double)laDepenseComplete.ap_pv[1]);
                    mainForm.CD1_2_tb2.Visible = true;
                    mainForm.CD1_2_btnR2.Visible = true;
                    mainForm.CD1_2_nud2.Value = 0;
                }
                else
                {
                    mainForm.CD1_2_tb2.Visible = false;
                    mainForm.CD1_2_btnR2.Visible = false;
                }
                if (np > 2)
                {
                    mainForm.CD1_2_tb3.Text = MyConvert.ToFrmString((double)laDepenseComplete.ap_pv[2]);
                    mainForm.CD1_2_tb3.Visible = true;
                    mainForm.CD1_2_btnR3.Visible = true;
                    mainForm.CD1_2_nud3.Value = 0;
                }
                else
                {
                    mainForm.CD1_2_tb3.Visible = false;
                    mainForm.CD1_2_btnR3.Visible = false;
                }
            }
            // Step 3 repeats the same layout, driven by the ab_pp and ab_pv lists and by opb.
            mainForm.CD1_3_lTB = new TextBox[np];
            if (np > 0)
                mainForm.CD1_3_lTB[0] = mainForm.CD1_3_tb1;
            if (np > 1)
                mainForm.CD1_3_lTB[1] = mainForm.CD1_3_tb2;
            if (np > 2)
                mainForm.CD1_3_lTB[2] = mainForm.CD1_3_tb3;
            if (opb)
            {
                mainForm.CD1_3_rbPart.Checked = true;
                mainForm.CD1_3_rbValeur.Checked = false;
            }
            else
            {
                mainForm.CD1_3_rbPart.Checked = false;
                mainForm.CD1_3_rbValeur.Checked = true;
            }
            if (np > 0)
            {
                mainForm.CD1_3_lblP1.Text = ((unParticipant)lp[0]).nom.Replace("&", "&&");
                mainForm.CD1_3_lblP1.Visible = true;
            }
            if (np > 1)
            {
                mainForm.CD1_3_lblP2.Text = ((unParticipant)lp[1]).nom.Replace("&", "&&");
                mainForm.CD1_3_lblP2.Visible = true;
            }
            if (np > 2)
            {
                mainForm.CD1_3_lblP3.Text = ((unParticipant)lp[2]).nom.Replace("&", "&&");
                mainForm.CD1_3_lblP3.Visible = true;
            }
            if (opb)
            {
                mainForm.CD1_3_lblR.Visible = false;
                if (np > 0)
                {
                    mainForm.CD1_3_nud1.Value = Convert.ToInt32(laDepenseComplete.ab_pp[0]);
                    mainForm.CD1_3_nud1.Visible = true;
                    mainForm.CD1_3_tb1.Text = "0,00";
                }
                else mainForm.CD1_3_nud1.Visible = false;
                if (np > 1)
                {
                    mainForm.CD1_3_nud2.Value = Convert.ToInt32(laDepenseComplete.ab_pp[1]);
                    mainForm.CD1_3_nud2.Visible = true;
                    mainForm.CD1_3_tb2.Text = "0,00";
                }
                else mainForm.CD1_3_nud2.Visible = false;
                if (np > 2)
                {
                    mainForm.CD1_3_nud3.Value = Convert.ToInt32(laDepenseComplete.ab_pp[2]);
                    mainForm.CD1_3_nud3.Visible = true;
                    mainForm.CD1_3_tb3.Text = "0,00";
                }
                else mainForm.CD1_3_nud3.Visible = false;
            }
            else
            {
                mainForm.CD1_3_lblR.Visible = true;
                if (np > 0)
                {
                    mainForm.CD1_3_tb1.Text = MyConvert.ToFrmString((double)laDepenseComplete.ab_pv[0]);
                    mainForm.CD1_3_tb1.Visible = true;
                    mainForm.CD1_3_btnR1.Visible = true;
                    mainForm.CD1_3_nud1.Value = 0;
                }
                else
                {
                    mainForm.CD1_3_tb1.Visible = false;
                    mainForm.CD1_3_btnR1.Visible = false;
                }
                if (np > 1)
                {
                    mainForm.CD1_3_tb2.Text = MyConvert.ToFrmString((double)laDepenseComplete.ab_pv[1]);
                    mainForm.CD1_3_tb2.Visible = true;
                    mainForm.CD1_3_btnR2.Visible = true;
                    mainForm.CD1_3_nud2.Value = 0;
                }
                else
                {
                    mainForm.CD1_3_tb2.Visible = false;
                    mainForm.CD1_3_btnR2.Visible = false;
                }
                if (np > 2)
                {
                    mainForm.CD1_3_tb3.Text = MyConvert.ToFrmString((double)laDepenseComplete.ab_pv[2]);
                    mainForm.CD1_3_tb3.Visible = true;
                    mainForm.CD1_3_btnR3.Visible = true;
                    mainForm.CD1_3_nud3.Value = 0;
                }
                else
                {
                    mainForm.CD1_3_tb3.Visible = false;
                    mainForm.CD1_3_btnR3.Visible = false;
                }
            }
        }
        /// <summary>
        /// Reads the three panels back into laDepenseComplete. Each split list is cleared and
        /// refilled with one entry per participant, up to three. The list of the mode that is not
        /// selected gets zeros, so each side holds non-zero values in at most one mode.
        /// </summary>
        private void FillUneDepenseFromPanel()
        {
            laDepenseComplete.libelle = mainForm.CD1_1_tbLibelle.Text;
            laDepenseComplete.date =  mainForm.CD1_1_m_picker.Value;
            laDepenseComplete.montant = Convert.ToDouble(mainForm.CD1_1_tbPrix.Text);
            int np = lp.Count;
            laDepenseComplete.ap_pp.Clear();
            if (mainForm.CD1_2_rbPart.Checked)
            {
                if (np > 0)
                    laDepenseComplete.ap_pp.Add(mainForm.CD1_2_nud1.Value);
                if (np > 1)
                    laDepenseComplete.ap_pp.Add(mainForm.CD1_2_nud2.Value);
                if (np > 2)
                    laDepenseComplete.ap_pp.Add(mainForm.CD1_2_nud3.Value);
            }
            else
            {
                if (np > 0) laDepenseComplete.ap_pp.Add(0);
                if (np > 1) laDepenseComplete.ap_pp.Add(0);
                if (np > 2) laDepenseComplete.ap_pp.Add(0);
            }
            laDepenseComplete.ap_pv.Clear();
            if (mainForm.CD1_2_rbValeur.Checked)
            {
                if (np > 0)
                    laDepenseComplete.ap_pv.Add(
                        Convert.ToDouble(mainForm.CD1_2_tb1.Text));
                if (np > 1)
                    laDepenseComplete.ap_pv.Add(
                        Convert.ToDouble(mainForm.CD1_2_tb2.Text));
                if (np > 2)
                    laDepenseComplete.ap_pv.Add(
                        Convert.ToDouble(mainForm.CD1_2_tb3.Text));
            }
            else
            {
                if (np > 0) laDepenseComplete.ap_pv.Add(0.0);
                if (np > 1) laDepenseComplete.ap_pv.Add(0.0);
                if (np > 2) laDepenseComplete.ap_pv.Add(0.0);
            }
            laDepenseComplete.ab_pp.Clear();
            if (mainForm.CD1_3_rbPart.Checked)
            {
                if (np > 0)
                    laDepenseComplete.ab_pp.Add(mainForm.CD1_3_nud1.Value);
                if (np > 1)
                    laDepenseComplete.ab_pp.Add(mainForm.CD1_3_nud2.Value);
                if (np > 2)
                    laDepenseComplete.ab_pp.Add(mainForm.CD1_3_nud3.Value);
            }
            else
            {
                if (np > 0) laDepenseComplete.ab_pp.Add(0);
                if (np > 1) laDepenseComplete.ab_pp.Add(0);
                if (np > 2) laDepenseComplete.ab_pp.Add(0);
            }
            laDepenseComplete.ab_pv.Clear();
            if (mainForm.CD1_3_rbValeur.Checked)
            {
                if (np > 0)
                    laDepenseComplete.ab_pv.Add(
                        Convert.ToDouble(mainForm.CD1_3_tb1.Text));
                if (np > 1)
                    laDepenseComplete.ab_pv.Add(
                        Convert.ToDouble(mainForm.CD1_3_tb2.Text));
                if (np > 2)
                    laDepenseComplete.ab_pv.Add(
                        Convert.ToDouble(mainForm.CD1_3_tb3.Text));
            }
            else
            {
                if (np > 0) laDepenseComplete.ab_pv.Add(0.0);
                if (np > 1) laDepenseComplete.ab_pv.Add(0.0);
                if (np > 2) laDepenseComplete.ab_pv.Add(0.0);
            }
        }
        /// <summary>
        /// Decides whether the payer side is in share mode by looking for any non-zero payer share
        /// and any non-zero payer amount. It returns false only when amounts are set and no share
        /// is; shares only, or nothing at all, return true. When both are set it shows a message
        /// and still returns true. Example: shares 0 and 0 with amounts 10 and 20 return false.
        /// </summary>
        private bool APayeParPart(uneDepenseComplete udc)
        {
            bool a_paye_part = false;
            int nn = udc.ap_pp.Count;
            for (int i = 0; i < nn; i++)
            {
                if (Convert.ToInt32(udc.ap_pp[i]) != 0)
                {
                    a_paye_part = true;
                    break;
                }
            }
            bool a_paye_valeur = false;
            int nnn = udc.ap_pv.Count;
            for (int i = 0; i < nnn; i++)
            {
                if (Convert.ToDouble(udc.ap_pv[i]) != 0)
                {
                    a_paye_valeur = true;
                    break;
                }
            }
            bool retval = false;
            if (a_paye_part && !a_paye_valeur) retval = true;
            if (!a_paye_part && !a_paye_valeur) retval = true;
            if (a_paye_part)
            {
                if (a_paye_valeur)
                {
                    MessageBox.Show("INTERNAL ERROR");
                    retval = true;
                }
            }
            return retval;
        }
        /// <summary>
        /// Same test as APayeParPart, applied to the beneficiary lists. An expense with no
        /// beneficiary values at all reads as share mode.
        /// </summary>
        private bool ABeneficieParPart(uneDepenseComplete udc)
        {
            bool a_benef_part = false;
            int nn = udc.ab_pp.Count;
            for (int i = 0; i < nn; i++)
            {
                if (Convert.ToInt32(udc.ab_pp[i]) != 0)
                {
                    a_benef_part = true;
                    break;
                }
            }
            bool a_benef_valeur = false;
            int nnn = udc.ab_pv.Count;
            for (int i = 0; i < nnn; i++)
            {
                if (Convert.ToDouble(udc.ab_pv[i]) != 0)
                {
                    a_benef_valeur = true;
                    break;
                }
            }
            bool retval = false;
            if (a_benef_part && !a_benef_valeur) retval = true;
            if (!a_benef_part && !a_benef_valeur) retval = true;
            if (a_benef_part)
            {
                if (a_benef_valeur)
                {
                    MessageBox.Show("INTERNAL ERROR");
                    retval = true;
                }
            }
            return retval;
        }

        /// <summary>
        /// Validates the expense before it is saved. The payer side is checked first and the
        /// beneficiary side only when the payer side passed, so the user sees one message at a
        /// time. In share mode at least one share must be above zero. In amount mode the amounts
        /// must add up to the total: with a total of 30, amounts of 10 and 20 pass, while
        /// 10 and 19.99 fail. The difference is rounded to the 4 decimals that money keeps, so
        /// that 0.1 and 0.2 make 0.3.
        /// </summary>
        private rcCheckDepense CheckDepenseIsOK(uneDepenseComplete udc)
        {
            rcCheckDepense retval = MyApplication.rcCheckDepense.OK;
            //Verifier coherences : le montant doit etre le meme
            double montant = udc.montant;
            //Verifier bien quil y a un montant precis
            bool a_paye_part = APayeParPart(udc);
            // The mode comes from APayeParPart, which shows its own message when both shares and
            // amounts are set; that case is then checked with the share rule.
            if (a_paye_part)
            {
                int np = udc.ap_pp.Count;
                bool pp_ok = false;
                for (int i = 0; i < np; i++)
                    if (Convert.ToInt32(udc.ap_pp[i]) > 0) pp_ok = true;
                if (!pp_ok) 
                    retval = MyApplication.rcCheckDepense.KO_a_paye;
            }
            else
            {
                double pv_tot = 0;
                int np = udc.ap_pv.Count;
                for (int i = 0; i < np; i++)
                    pv_tot = pv_tot + (double)udc.ap_pv[i];
                if (Math.Round(montant - pv_tot, 4) != 0) 
                    retval = MyApplication.rcCheckDepense.KO_a_paye;
            }
            if (retval != MyApplication.rcCheckDepense.OK)
                return retval;
            //Verifier bien quil y a un montant precis
            bool a_benef_part = ABeneficieParPart(udc);
            // The beneficiary side gets the same two rules, with ABeneficieParPart choosing
            // between them.
            if (a_benef_part)
            {
                int np = udc.ab_pp.Count;
                bool bp_ok = false;
                for (int i = 0; i < np; i++)
                    if (Convert.ToInt32(udc.ab_pp[i]) > 0) bp_ok = true;
                if (!bp_ok) 
                    retval = MyApplication.rcCheckDepense.KO_a_beneficie;
            }
            else
            {
                double bv_tot = 0;
                int np = udc.ab_pv.Count;
                for (int i = 0; i < np; i++)
                    bv_tot = bv_tot + (double)udc.ab_pv[i];
                if (Math.Round(montant - bv_tot, 4) != 0) 
                    retval = MyApplication.rcCheckDepense.KO_a_beneficie;
            }
            return retval;
        }

        //Optimisations Description
        public void tbDescription_KeyPress()
        {
            // Any key press in the description box sets the flag, even a key that leaves the text
            // unchanged. saveDescriptionIfNeeded then writes once and clears it.
            DescriptionModified = true;
        }
        //pour eviter sauvegarde sauf si modifs
        public void saveDescriptionIfNeeded()
        {
            // The two-argument descriptionCompte call stores the box text. The one-argument form,
            // used when the account is opened, returns it.
            if (DescriptionModified)
            {
                //Save the description
                Cursor.Current = Cursors.WaitCursor;
                fichiers.descriptionCompte(filename, mainForm.CGtbDescription.Text);
                DescriptionModified = false;
                Cursor.Current = Cursors.Default;
            }
        }
        private void updateLCinfoAfterC()
        {
            // Only a count of exactly one switches to the edit hint; for any other count the text
            // is left as it is.
            if (mainForm.lstComptes.Items.Count == 1)
            {
                mainForm.LCinfo.Text = 
                     "Edit an account by selecting it" + "\n"
                     + "You can also rename or delete "
                     + "it thru the contextual menu";
            }
        }
        private void updateLCinfoAfterS()
        {
            // Only an empty list switches back to the create hint.
            if (mainForm.lstComptes.Items.Count == 0)
            {
                mainForm.LCinfo.Text = "Create a new account by selecting 'New' button";
            }
        }
        private void updateLCinfo()
        {
            // Full recompute used when the accounts page is built: the create hint when the list
            // is empty, the edit hint otherwise.
            if (mainForm.lstComptes.Items.Count == 0)
            {
                mainForm.LCinfo.Text = "Create a new account by selecting 'New' button";
            }
            else
            {
                mainForm.LCinfo.Text =
                     "Edit an account by selecting it" + "\n"
                     + "You can also rename or delete "
                     + "it thru the contextual menu";
            }
        }
    }
}
