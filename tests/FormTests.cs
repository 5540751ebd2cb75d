/*
 * Drives a real frmComptes the way a user would, calling its event handlers by name through
 * reflection and checking which panel is visible and what its lists show. Click is the single
 * entry point: it finds the handler, passes the form or a given control as sender, and rethrows
 * the handler's own exception. Ok closes the form, and the tests expect this to act as the
 * title-bar OK, moving back or validating a page rather than ending the form, because later steps
 * keep using it. Data is prepared and checked through a separate Fichiers on the same account
 * files, and message boxes are answered through Accounts.Answering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NosComptes.Tests
{
    /// <summary>
    /// The jobs as a user does them, on a real frmComptes: each step calls what its control
    /// calls.
    /// </summary>
    public class FormTests : IDisposable
    {
        private readonly Accounts accounts = new Accounts();
        private readonly Fichiers f = new Fichiers();
        private readonly frmComptes form = new frmComptes();

        public void Dispose()
        {
            // The form is disposed before accounts, the reverse of the order they were created in.
            form.Dispose();
            accounts.Dispose();
        }

        private void Click(string handler)
        {
            Click(handler, EventArgs.Empty);
        }

        private void Click(string handler, EventArgs e, object sender = null)
        {
            // Handlers are looked up among public and non-public instance methods, so private
            // handlers are reached; a misspelt name leaves m null and fails on Invoke.
            MethodInfo m = typeof(frmComptes).GetMethod(handler, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // Invoke wraps a handler's exception in TargetInvocationException; unwrapping it lets
            // assertion failures and other errors surface as themselves.
            try { m.Invoke(form, new object[] { sender ?? form, e }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// The OK button of the title bar.
        /// </summary>
        private void Ok()
        {
            form.Close();
        }

        private void Back()
        {
            // Cancel is clicked only when the page shows it, so Back fails at once on a page that
            // offers no way back.
            Assert.True(form.tbbAnnuler.Visible);
            Click("tb_ButtonClick", new ToolBarButtonClickEventArgs(form.tbbAnnuler));
        }

        /// <summary>
        /// Starts the program and closes the demo notice.
        /// </summary>
        private void Start()
        {
            // Show brings up the demo notice first, and the Ok right after it moves on to the
            // account list.
            form.Show();
            Ok();
        }

        private void Select(ListView list, int index)
        {
            list.Items[index].Selected = true;
        }

        private void Open(string account)
        {
            // Every item is set, so only the named account is selected when ItemActivate opens it.
            foreach (ListViewItem item in form.lstComptes.Items)
                item.Selected = item.Text == account;
            Click("lstComptes_ItemActivate");
        }

        private static string Texts(ListView list)
        {
            // Cells of a row are joined with | and rows with ;, so two participants read as
            // Anne|1;Bob|1.
            List<string> rows = new List<string>();
            foreach (ListViewItem item in list.Items)
            {
                List<string> cells = new List<string>();
                foreach (ListViewItem.ListViewSubItem cell in item.SubItems) cells.Add(cell.Text);
                rows.Add(string.Join("|", cells));
            }
            return string.Join(";", rows);
        }

        private static string Text(List<string> boxes)
        {
            return string.Join(";", boxes);
        }

        [Fact]
        public void StartsOnTheDemoNoticeThenShowsTheAccounts()
        {
            string account = accounts.New(f);
            form.Show();
            // Until the notice is dismissed, menuItem1, which creates accounts, is disabled.
            Assert.True(form.panelDemo.Visible);
            Assert.False(form.menuItem1.Enabled);
            Ok();
            Assert.True(form.panelComptes.Visible);
            Assert.False(form.panelDemo.Visible);
            Assert.True(form.menuItem1.Enabled);
            Assert.Contains(account, Texts(form.lstComptes));
            Assert.StartsWith("Edit an account by selecting it", form.LCinfo.Text);
            // The whole page stands above the toolbar.
            Control toolbar = form.tbbAnnuler.Parent;
            Assert.True(toolbar.Top >= form.panelComptes.Bottom);
            Assert.True(form.ClientSize.Height >= toolbar.Bottom);
        }

        [Fact]
        public void NewCreatesTheFirstFreeAccountName()
        {
            // The expected name comes from the same Fichiers method before the form starts, so the
            // new row and file must carry that name.
            string expected = f.ComputeNewFileName();
            Start();
            // This file is not made through accounts, so the finally removes it even when an
            // assertion fails.
            try
            {
                Click("menuItem1_Click");
                Assert.Equal(expected, form.lstComptes.Items[form.lstComptes.Items.Count - 1].Text);
                Assert.Contains(expected, f.ListeComptes().ToArray());
            }
            finally { File.Delete(Accounts.Folder + expected); }
        }

        [Fact]
        public void RenameWithOkTakenNameAndBack()
        {
            string a = accounts.New(f), taken = accounts.New(f), renamed = accounts.Name("Renamed");
            Start();
            // The row is found by its text, and the same index is checked after each attempt to
            // show that the name changes in place.
            int row = form.lstComptes.Items.IndexOf(form.lstComptes.FindItemWithText(a));
            Select(form.lstComptes, row);
            // Under Mono a right click raises ItemActivate after the context menu, then MouseUp.
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0);
            // The four calls replay that order, and the test expects the rename page, panelLR, to
            // be left showing.
            Click("lstComptes_MouseDown", right);
            Click("LCmir_Click");
            Click("lstComptes_ItemActivate");
            Click("lstComptes_MouseUp", right);
            Assert.True(form.panelLR.Visible);
            // Text typed before Back is discarded, and the row keeps its old name.
            form.LRtb.Text = "ignored.sdf";
            Back();
            Assert.True(form.panelComptes.Visible);
            Assert.Equal(a, form.lstComptes.Items[row].Text);

            Click("LCmir_Click");
            form.LRtb.Text = taken;
            // A taken name brings up one message, collected while Ok runs, and the row keeps its
            // name.
            Assert.Equal("Account could not be renamed.\nCheck filename", Text(Accounts.Answering(Ok)));
            Assert.Equal(a, form.lstComptes.Items[row].Text);

            Click("LCmir_Click");
            form.LRtb.Text = renamed;
            // A free name is accepted: the list returns with the new name in the same row, and the
            // file moves with it.
            Ok();
            Assert.True(form.panelComptes.Visible);
            Assert.Equal(renamed, form.lstComptes.Items[row].Text);
            Assert.Contains(renamed, f.ListeComptes().ToArray());
            Assert.DoesNotContain(a, f.ListeComptes().ToArray());
        }

        [Fact]
        public void DeleteRemovesFileAndRow()
        {
            string a = accounts.New(f);
            Start();
            Select(form.lstComptes, form.lstComptes.Items.IndexOf(form.lstComptes.FindItemWithText(a)));
            // The handler's message box is answered through Accounts.Answering; afterwards both
            // the row and the file are gone.
            Accounts.Answering(delegate { Click("LCmis_Click"); });
            Assert.DoesNotContain(a, Texts(form.lstComptes));
            Assert.False(File.Exists(Accounts.Folder + a));
        }

        [Fact]
        public void OpenAccountAndMoveThroughTheTabs()
        {
            string a = accounts.New(f, "Anne", "Bob");
            f.descriptionCompte(a, "Trip");
            // A transfer of 5 from Bob to Anne gives the transfers tab one row, while expenses
            // stay empty.
            FichiersTransfert(a, 5);
            Start();
            Open(a);
            Assert.True(form.panelCompteG.Visible);
            Assert.Equal(a, form.CGlblCompte.Text);
            Assert.Equal("Trip", form.CGtbDescription.Text);
            Click("CGpbParticipants_Click");
            Assert.True(form.panelCompteP.Visible);
            // Participants are listed by name and coefficient, and accounts.New gave each of them
            // 1.
            Assert.Equal("Anne|1;Bob|1", Texts(form.CPlvP));
            Click("CPpbDepenses_Click");
            Assert.True(form.panelCompteD.Visible);
            Assert.Empty(form.CDlvD.Items);
            Click("CDpbTransferts_Click");
            Assert.True(form.panelCompteT.Visible);
            // The date cell comes first, so only the end of the row is compared: the label, then
            // the amount with two decimals.
            Assert.EndsWith("|Refund|5.00", Texts(form.CTlvT));
            Click("CTpbGeneral_Click");
            Assert.True(form.panelCompteG.Visible);
            // Ok from an open account returns to the account list and enables menuItem1 again.
            Ok();
            Assert.True(form.panelComptes.Visible);
            Assert.True(form.menuItem1.Enabled);
        }

        private void FichiersTransfert(string account, double montant)
        {
            ArrayList lp = f.listParticipants(account);
            // Transfer from the participant at index 1 to the one at index 0, so from Bob to Anne
            // with the usual names, with the label Accounts.Transfert gives.
            f.ajouterTransfert(account, Accounts.Transfert(((unParticipant)lp[1]).id, ((unParticipant)lp[0]).id, montant));
        }

        [Fact]
        public void DescriptionIsSavedOnLeavingGeneral()
        {
            string a = accounts.New(f);
            Start();
            Open(a);
            form.CGtbDescription.Text = "Ski week";
            // A key press on the description box comes before the tab change, as typing would, and
            // the text is expected to be saved once the Participants tab opens, before any Ok.
            Click("tbDescription_KeyPress", new KeyPressEventArgs('k'));
            Click("CGpbParticipants_Click");
            Assert.Equal("Ski week", f.descriptionCompte(a));
            Click("CPpbGeneral_Click");
            Ok();
            Open(a);
            Assert.Equal("Ski week", form.CGtbDescription.Text);
        }

        [Fact]
        public void ParticipantsAddModifyDeleteAndTheirRefusals()
        {
            string a = accounts.New(f, "Anne");
            Start();
            Open(a);
            Click("CGpbParticipants_Click");
            Click("btnAjouterP_Click");
            // A name of one space counts as empty; a duplicate name is refused next, and the add
            // page stays open.
            form.CP1tb.Text = " ";
            Assert.Equal("Fill participant name !", Text(Accounts.Answering(Ok)));
            form.CP1tb.Text = "Anne";
            Assert.Equal("ERROR: this name already exist", Text(Accounts.Answering(Ok)));
            Assert.True(form.panelCompteP1.Visible);
            form.CP1tb.Text = "Bob";
            // Coefficient 2 shows up in the list's second cell.
            form.CP1nud.Value = 2;
            Ok();
            Assert.True(form.panelCompteP.Visible);
            Assert.Equal("Anne|1;Bob|2", Texts(form.CPlvP));

            // The selection stays on Bob through Back and Ok, so the later Modify and Delete act
            // on him without another Select.
            Select(form.CPlvP, 1);
            Click("btnModifierP_Click");
            Assert.Equal("Bob", form.CP1tb.Text);
            form.CP1tb.Text = "Bobby";
            // Back discards the rename, so the list still shows Bob with 2.
            Back();
            Assert.Equal("Anne|1;Bob|2", Texts(form.CPlvP));
            Click("btnModifierP_Click");
            form.CP1tb.Text = "Bobby";
            form.CP1nud.Value = 3;
            Ok();
            Assert.Equal("Anne|1;Bobby|3", Texts(form.CPlvP));
            Assert.Equal("Bobby", ((unParticipant)f.listParticipants(a)[1]).nom);

            Accounts.Answering(delegate { Click("btnSupprimerP_Click"); });
            Assert.Equal("Anne|1", Texts(form.CPlvP));
            Assert.Equal(1, f.nbParticipants(a));
        }

        [Fact]
        public void ParticipantDeleteRefusedWhileInATransferAndTheDemoLimit()
        {
            string a = accounts.New(f, "Anne", "Bob", "Cleo");
            FichiersTransfert(a, 5);
            Start();
            Open(a);
            Click("CGpbParticipants_Click");
            // Bob, at index 1, is in the transfer: the delete is refused with a message and all
            // three rows stay.
            Select(form.CPlvP, 1);
            Assert.Equal("Selected participant cannot be deleted because he participates to at least one transaction",
                Text(Accounts.Answering(delegate { Click("btnSupprimerP_Click"); })));
            Assert.Equal(3, form.CPlvP.Items.Count);
            // With three participants the add is refused with the demo limit message, and the list
            // page stays.
            Assert.Equal("Demonstration version.\nMaximum number of participants reached",
                Text(Accounts.Answering(delegate { Click("btnAjouterP_Click"); })));
            Assert.True(form.panelCompteP.Visible);
        }

        /// <summary>
        /// Leaves the form on the second expense step; each new expense starts dated today, and the
        /// price is typed as text.
        /// </summary>
        private void AddExpense(string comment, string amount)
        {
            Click("CGpbDepenses_Click");
            Click("btnAjouterD_Click");
            Assert.Equal(DateTime.Today, form.CD1_1_m_picker.Value.Date);
            form.CD1_1_tbLibelle.Text = comment;
            form.CD1_1_tbPrix.Text = amount;
            Click("btn_1goto2_Click");
            Assert.True(form.panelCompteD1_2.Visible);
        }

        [Fact]
        public void ExpenseByCoefficientThroughTheThreeSteps()
        {
            string a = accounts.New(f, "Anne", "Bob");
            Start();
            Open(a);
            AddExpense("Dinner", "30");
            // Only Bob's payer coefficient is set and Anne's stays 0, as ap_pp {0,1} confirms
            // below.
            form.CD1_2_nud2.Value = 1;
            Click("btn_2goto3_Click");
            Assert.True(form.panelCompteD1_3.Visible);
            // Beneficiary coefficients start at 1 each.
            Assert.Equal(new decimal[] { 1, 1 }, new[] { form.CD1_3_nud1.Value, form.CD1_3_nud2.Value });
            Ok();
            Assert.True(form.panelCompteD.Visible);
            // The row shows the date as MyConvert.ToFrmString writes it, then the comment, then
            // the amount with two decimals.
            Assert.Equal(MyConvert.ToFrmString(DateTime.Today) + "|Dinner|30.00", Texts(form.CDlvD));
            uneDepense ud = (uneDepense)Assert.Single(f.listDepenses(a));
            uneDepenseComplete udc = f.getDepenseInfo(a, ud.id);
            Assert.Equal(new object[] { 0, 1 }, udc.ap_pp.ToArray());
            Assert.Equal(new object[] { 1, 1 }, udc.ab_pp.ToArray());
        }

        [Fact]
        public void ExpenseByValueWithTheRemainderButtons()
        {
            string a = accounts.New(f, "Anne", "Bob");
            Start();
            Open(a);
            AddExpense("Hotel", "30.3");
            form.CD1_2_rbValeur.Checked = true;
            // In value mode, text boxes and remainder buttons replace the spinners.
            Assert.True(form.CD1_2_tb1.Visible && form.CD1_2_btnR2.Visible && !form.CD1_2_nud1.Visible);
            form.CD1_2_tb1.Text = "10.1";
            // R2 fills box 2 with what is left of the price: 30.3 minus 10.1 gives 20.20, written
            // with two decimals.
            Click("CD1_2_btnR2_Click");
            Assert.Equal("20.20", form.CD1_2_tb2.Text);
            Click("btn_2goto3_Click");
            form.CD1_3_rbValeur.Checked = true;
            // With no other value on step 3, R1 takes the whole price, 30.30.
            Click("CD1_3_btnR1_Click");
            Assert.Equal("30.30", form.CD1_3_tb1.Text);
            // 10.1 + 20.2 is not 30.3 in binary floating point, and still passes.
            Assert.Empty(Accounts.Answering(Ok));
            uneDepenseComplete udc = f.getDepenseInfo(a, ((uneDepense)Assert.Single(f.listDepenses(a))).id);
            Assert.Equal(new object[] { 10.1, 20.2 }, udc.ap_pv.ToArray());
            // The empty second box is stored as 0.0.
            Assert.Equal(new object[] { 30.3, 0.0 }, udc.ab_pv.ToArray());
        }

        [Fact]
        public void ExpenseRefusals()
        {
            string a = accounts.New(f, "Anne", "Bob");
            Start();
            Open(a);
            // Ok on step 2 checks step 1 too, so the empty comment is reported first.
            AddExpense("", "30");
            Assert.Equal("Fill expense comment !", Text(Accounts.Answering(Ok)));
            form.CD1_1_tbLibelle.Text = "Taxi";
            // Payer coefficients start at 0, as the coefficient test shows, so nobody has paid
            // yet.
            Assert.Equal("Define who paid", Text(Accounts.Answering(Ok)));
            form.CD1_2_rbValeur.Checked = true;
            form.CD1_2_tb1.Text = "10";
            // By value, 10 of 30 is not a full payment and gets the same message; adding 20 makes
            // 30 and lets step 3 open.
            Assert.Equal("Define who paid", Text(Accounts.Answering(Ok)));
            form.CD1_2_tb2.Text = "20";
            Click("btn_2goto3_Click");
            form.CD1_3_rbValeur.Checked = true;
            form.CD1_3_tb1.Text = "29.99";
            // 29.99 profited against a price of 30 is refused.
            Assert.Equal("Define who profited", Text(Accounts.Answering(Ok)));
            // The price box on step 1 is cleared while step 3 shows, so both R2 and Ok find a
            // non-number and refuse.
            form.CD1_1_tbPrix.Text = "";
            Assert.Equal("Amounts must be numbers !", Text(Accounts.Answering(delegate { Click("CD1_3_btnR2_Click"); })));
            Assert.Equal("Amounts must be numbers !", Text(Accounts.Answering(Ok)));
            Assert.True(form.panelCompteD1_3.Visible);
            // Back from step 3 goes straight to the expense list, and nothing is stored.
            Back();
            Assert.True(form.panelCompteD.Visible);
            Assert.Empty(f.listDepenses(a));
        }

        [Fact]
        public void ExpenseModifyShowsTheStoredExpenseThenDelete()
        {
            string a = accounts.New(f, "Anne", "Bob");
            // Paid by value, 12 by Anne; profited by coefficient, 1 and 3, so the form must show
            // each side in its stored mode.
            f.ajouterDepense(a, Accounts.Depense(12, new double[] { 12, 0 }, true, new double[] { 1, 3 }, false));
            Start();
            Open(a);
            Click("CGpbDepenses_Click");
            Select(form.CDlvD, 0);
            Click("btnModifierD_Click");
            // Modify loads the stored date, the label and two-decimal amounts, and checks the
            // radio button of each stored mode.
            Assert.Equal(new DateTime(2026, 3, 4), form.CD1_1_m_picker.Value.Date);
            Assert.Equal("Train", form.CD1_1_tbLibelle.Text);
            Assert.Equal("12.00", form.CD1_1_tbPrix.Text);
            Assert.True(form.CD1_2_rbValeur.Checked);
            Assert.Equal("12.00", form.CD1_2_tb1.Text);
            Assert.True(form.CD1_3_rbPart.Checked);
            Assert.Equal(3, form.CD1_3_nud2.Value);
            form.CD1_1_tbLibelle.Text = "Trains";
            Ok();
            uneDepense ud = (uneDepense)Assert.Single(f.listDepenses(a));
            Assert.Equal("Trains", ud.libelle);
            // Only the label changed, and the stored date is kept.
            Assert.Equal(new DateTime(2026, 3, 4), ud.date);
            // Gone from the file behind the list: Modify keeps the list shown.
            f.supprimerDepense(a, ud.id, true);
            Click("btnModifierD_Click");
            Assert.True(form.panelCompteD.Visible);

            // The delete is answered through Accounts.Answering and clears both the list and the
            // file.
            Accounts.Answering(delegate { Click("btnSupprimerD_Click"); });
            Assert.Empty(form.CDlvD.Items);
            Assert.Empty(f.listDepenses(a));
        }

        [Fact]
        public void TransferAddNeedsTwoParticipants()
        {
            string a = accounts.New(f, "Anne");
            Start();
            Open(a);
            Click("CGpbTransferts_Click");
            // With one participant no transfer can have two parties, so the Add button is
            // disabled.
            Assert.False(form.CTbtnAjouterT.Enabled);
        }

        [Fact]
        public void TransfersAddModifyDeleteWithFromAndForKeptApart()
        {
            string a = accounts.New(f, "Anne", "Bob", "Cleo");
            Start();
            Open(a);
            Click("CGpbTransferts_Click");
            Assert.True(form.CTbtnAjouterT.Enabled);
            Click("btnAjouterT_Click");
            Assert.Equal(DateTime.Today, form.CT1m_picker.Value.Date);
            form.CT1tbMontant.Text = "15";
            // The amount and For are set but not the label, which is reported first.
            form.CT1cbA.SelectedIndex = 0;
            Assert.Equal("Fill transfer comment !", Text(Accounts.Answering(Ok)));
            form.CT1tbLibelle.Text = "Refund";
            // For is Anne: From can't be Anne too.
            form.CT1cbDe.SelectedIndex = 0;
            // From and For exclude each other: a choice that clashes with the other box is undone,
            // which leaves From unselected here.
            Assert.Equal(-1, form.CT1cbDe.SelectedIndex);
            Assert.Equal("Fill 'From' and 'For' fields", Text(Accounts.Answering(Ok)));
            form.CT1cbDe.SelectedIndex = 1;
            form.CT1cbA.SelectedIndex = 1;
            // With From on Bob, picking Bob for For is undone too, leaving Anne.
            Assert.Equal(0, form.CT1cbA.SelectedIndex);
            form.CT1cbA.SelectedIndex = 2;
            Ok();
            unTransfert ut = (unTransfert)Assert.Single(f.listTransferts(a));
            ArrayList lp = f.listParticipants(a);
            // Combo indexes follow participant order: From index 1 is Bob and For index 2 is Cleo.
            Assert.Equal(new object[] { "Refund", 15.0, ((unParticipant)lp[1]).id, ((unParticipant)lp[2]).id },
                new object[] { ut.libelle, ut.montant, ut.idp_de, ut.idp_a });

            Select(form.CTlvT, 0);
            Click("btnModifierT_Click");
            // Modify selects the stored parties again.
            Assert.Equal(new[] { 1, 2 }, new[] { form.CT1cbDe.SelectedIndex, form.CT1cbA.SelectedIndex });
            form.CT1cbA.SelectedIndex = 1;
            // Picking From's participant is undone and For stays on Cleo; Anne is then taken.
            Assert.Equal(2, form.CT1cbA.SelectedIndex);
            form.CT1cbA.SelectedIndex = 0;
            form.CT1tbMontant.Text = "16";
            Ok();
            ut = (unTransfert)Assert.Single(f.listTransferts(a));
            Assert.Equal(new object[] { 16.0, ((unParticipant)lp[0]).id }, new object[] { ut.montant, ut.idp_a });
            Assert.EndsWith("|Refund|16.00", Texts(form.CTlvT));

            Accounts.Answering(delegate { Click("btnSupprimerT_Click"); });
            Assert.Empty(form.CTlvT.Items);
            Assert.Empty(f.listTransferts(a));
        }

        [Fact]
        public void ReportGivesTotalPaidAndBalances()
        {
            // The report account plus a transfer of 10 from B to A: A's balance of 30 drops to 20
            // and B's -10 rises to 0.
            string a = accounts.NewForReport(f);
            FichiersTransfert(a, 10);
            Start();
            Open(a);
            Click("CGbtnBilan_Click");
            Assert.True(form.panelBilan.Visible);
            // Each name is padded with dots and each amount right-aligned with two decimals and
            // the euro sign; lines end with CRLF.
            Assert.Equal("Total expenses    :    40.00 €\r\n"
                + "\r\nPaid by:\r\n"
                + "A..................    40.00 €\r\nB..................     0.00 €\r\nC..................     0.00 €\r\n"
                + "\r\nBalance:\r\n"
                + "A..................    20.00 €\r\nB..................     0.00 €\r\nC..................   -20.00 €\r\n"
                + "\r\nA negative value is an\r\namount due to the group", form.Btb.Text);
            // Ok on the report goes back to the General page, not to the account list.
            Ok();
            Assert.True(form.panelCompteG.Visible);
        }

        [Fact]
        public void AmountBoxesTakeDigitsBackspaceAndOneSeparator()
        {
            // The form is never shown here, since the handler works on the box alone. With 12 in
            // the box, a digit and backspace pass, a letter and a minus are swallowed, and a first
            // separator passes.
            form.CT1tbMontant.Text = "12";
            Assert.Equal(new[] { false, false, true, true },
                new[] { Typed('5'), Typed('\b'), Typed('a'), Typed('-') });
            Assert.False(Typed('.'));
            // Once the text holds a separator, a second one is swallowed.
            form.CT1tbMontant.Text = "12.5";
            Assert.True(Typed('.'));
        }

        /// <summary>
        /// True when the amount box swallows the key.
        /// </summary>
        private bool Typed(char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // The amount box is the sender, so the handler sees the text set on it.
            Click("tbMontant_KeyPress", e, form.CT1tbMontant);
            return e.Handled;
        }
    }
}
