/*
 * Exercises Fichiers directly against account files made by the Accounts helper: listing,
 * renaming, deleting and describing accounts, then participants, expenses and transfers with the
 * refusals that keep rows consistent, and finally the balance report. Each test builds its own
 * accounts through accounts.New or NewForReport and reads back through the same Fichiers instance,
 * so every check is a round trip through the stored file. Refusals that show a message are wrapped
 * in Accounts.Answering, whose returned texts the tests count or compare. Id finds a participant
 * by position, which relies on listParticipants returning participants in the order they were
 * added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;

namespace NosComptes.Tests
{
    public class FichiersTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so each test gets
        /// its own Accounts and Fichiers, and Dispose releases what that test's Accounts made.
        /// </summary>
        private readonly Accounts accounts = new Accounts();
        private readonly Fichiers f = new Fichiers();

        public void Dispose()
        {
            accounts.Dispose();
        }

        /// <summary>
        /// Participant id by position in listParticipants; with accounts.New(f, "Anne", "Bob"),
        /// index 0 is Anne and index 1 is Bob, as the name checks in these tests expect.
        /// </summary>
        private int Id(string account, int index)
        {
            return ((unParticipant)f.listParticipants(account)[index]).id;
        }

        [Fact]
        public void ListsOnlyFilesHoldingTheSixTables()
        {
            string account = accounts.New(f);
            string other = accounts.Name("Other");
            // An empty file in the accounts folder is not an account: ListeComptes is expected to
            // list only files holding the account tables, so other stays out.
            File.WriteAllBytes(Accounts.Folder + other, new byte[0]);
            ArrayList list = f.ListeComptes();
            Assert.Contains(account, list.ToArray());
            Assert.DoesNotContain(other, list.ToArray());
        }

        [Fact]
        public void RenameMovesTheFileAndRefusesATakenName()
        {
            string a = accounts.New(f), b = accounts.New(f), c = accounts.Name("Renamed");
            // Renaming onto an existing account fails and leaves the source file where it was.
            Assert.False(f.renommerCompte(a, b));
            Assert.True(File.Exists(Accounts.Folder + a));
            Assert.True(f.renommerCompte(a, c));
            Assert.DoesNotContain(a, f.ListeComptes().ToArray());
            Assert.Contains(c, f.ListeComptes().ToArray());
        }

        [Fact]
        public void DeleteRemovesTheAccount()
        {
            string a = accounts.New(f);
            f.deleteCompte(a);
            Assert.DoesNotContain(a, f.ListeComptes().ToArray());
        }

        [Fact]
        public void DescriptionIsKept()
        {
            string a = accounts.New(f);
            // A fresh account has an empty description; the setter returns true each time, and the
            // second value replaces the first.
            Assert.Equal("", f.descriptionCompte(a));
            Assert.True(f.descriptionCompte(a, "Holidays"));
            Assert.True(f.descriptionCompte(a, "Holidays in the Alps"));
            Assert.Equal("Holidays in the Alps", f.descriptionCompte(a));
        }

        [Fact]
        public void ParticipantsAreAddedModifiedAndDeleted()
        {
            string a = accounts.New(f);
            int anne = f.ajouterParticipant(a, "Anne", 1);
            int bob = f.ajouterParticipant(a, "Bob", 2);
            // Ids grow with each insert and are positive, which keeps 0 free to mean a refused
            // add, as the duplicate test shows.
            Assert.True(anne > 0 && bob > anne);
            Assert.True(f.modifierParticipant(a, bob, "Bobby", 3));
            // Saving the same name again on the same participant is accepted, so the duplicate
            // check does not count a participant against itself.
            Assert.True(f.modifierParticipant(a, bob, "Bobby", 4));
            Assert.True(f.supprimerParticipant(a, anne));
            unParticipant p = (unParticipant)Assert.Single(f.listParticipants(a));
            Assert.Equal(new object[] { bob, "Bobby", 4 }, new object[] { p.id, p.nom, p.part });
            Assert.Equal(1, f.nbParticipants(a));
        }

        [Fact]
        public void DuplicateNameIsRefused()
        {
            string a = accounts.New(f, "Anne", "Bob");
            List<string> texts = Accounts.Answering(delegate
            {
                // Both refusals give the same message, and the attempt to rename Bob to Anne
                // leaves Bob's name unchanged.
                Assert.Equal(0, f.ajouterParticipant(a, "Anne", 1));
                Assert.False(f.modifierParticipant(a, Id(a, 1), "Anne", 1));
            });
            Assert.Equal(new[] { "ERROR: this name already exist", "ERROR: this name already exist" }, texts);
            Assert.Equal("Bob", ((unParticipant)f.listParticipants(a)[1]).nom);
        }

        [Fact]
        public void ParticipantInAnExpenseOrATransferIsNotDeleted()
        {
            string a = accounts.New(f, "Anne", "Bob", "Cleo");
            // Anne pays and profits in the expense, Bob appears only in the transfer to Anne, and
            // Cleo is in neither, so only Cleo passes the check.
            f.ajouterDepense(a, Accounts.Depense(10, new double[] { 1, 0, 0 }, false, new double[] { 1, 0, 0 }, false));
            f.ajouterTransfert(a, Accounts.Transfert(Id(a, 1), Id(a, 0), 5));
            Assert.False(f.verifSupprimerParticipant(a, Id(a, 0)));
            Assert.False(f.verifSupprimerParticipant(a, Id(a, 1)));
            Assert.True(f.verifSupprimerParticipant(a, Id(a, 2)));
            // The file itself refuses the delete of a participant that rows still name.
            Assert.Single(Accounts.Answering(delegate { Assert.False(f.supprimerParticipant(a, Id(a, 1))); }));
            Assert.Equal(3, f.nbParticipants(a));
        }

        [Fact]
        public void ExpenseIsStoredReadBackModifiedAndDeleted()
        {
            string a = accounts.New(f, "Anne", "Bob");
            // Payers by coefficient {1,0} and beneficiaries by coefficient {1,2}; these lists read
            // back as ap_pp and ab_pp.
            int id = f.ajouterDepense(a, Accounts.Depense(30.5, new double[] { 1, 0 }, false, new double[] { 1, 2 }, false));
            uneDepenseComplete back = f.getDepenseInfo(a, id);
            Assert.Equal(new DateTime(2026, 3, 4), back.date);
            Assert.Equal("Train", back.libelle);
            Assert.Equal(30.5, back.montant);
            Assert.Equal(new object[] { 1, 0 }, back.ap_pp.ToArray());
            Assert.Equal(new object[] { 1, 2 }, back.ab_pp.ToArray());

            // Both sides switch to values: once stored by value, the coefficient list reads back
            // as zeros and the amounts sit in ap_pv and ab_pv.
            uneDepenseComplete changed = Accounts.Depense(30.5, new double[] { 10.5, 20 }, true, new double[] { 0, 30.5 }, true);
            changed.id = id;
            changed.date = new DateTime(2026, 11, 12);
            Assert.True(f.modifierDepense(a, changed, f.listParticipants(a)));
            back = f.getDepenseInfo(a, id);
            Assert.Equal(new DateTime(2026, 11, 12), back.date);
            Assert.Equal(new object[] { 0, 0 }, back.ap_pp.ToArray());
            Assert.Equal(new object[] { 10.5, 20.0 }, back.ap_pv.ToArray());
            Assert.Equal(new object[] { 0.0, 30.5 }, back.ab_pv.ToArray());
            Assert.Equal(new DateTime(2026, 11, 12), ((uneDepense)Assert.Single(f.listDepenses(a))).date);

            // Without force the shares still name the expense, and the file refuses the delete.
            Assert.False(f.verifSupprimerDepense(a, id));
            Assert.Single(Accounts.Answering(delegate { Assert.False(f.supprimerDepense(a, id, false)); }));
            // With force the expense goes together with its shares; afterwards it reads back as
            // null, and Anne, named only by it, can be deleted.
            Assert.True(f.supprimerDepense(a, id, true));
            Assert.Empty(f.listDepenses(a));
            Assert.Null(f.getDepenseInfo(a, id));
            Assert.True(f.verifSupprimerParticipant(a, Id(a, 0)));
        }

        [Fact]
        public void NewRowsGetTheirOwnIdsAfterTheClockWentBack()
        {
            string a = accounts.New(f, "Anne", "Bob");
            int d = f.ajouterDepense(a, Accounts.Depense(10, new double[] { 1, 0 }, false, new double[] { 1, 1 }, false));
            int t = f.ajouterTransfert(a, Accounts.Transfert(Id(a, 0), Id(a, 1), 5));
            // The rows were stamped before the device's clock was set back.
            SqlCeConnection conx = new SqlCeConnection("Data Source=" + Accounts.Folder + a);
            conx.Open();
            foreach (string table in new[] { "PARTICIPANTS", "DEPENSES", "TRANSFERTS" })
            {
                SqlCeCommand cmd = conx.CreateCommand();
                cmd.CommandText = "UPDATE " + table + " SET LAST_UPDATE = '2100-01-01'";
                cmd.ExecuteNonQuery();
            }
            conx.Close();
            // Each new id is still one above the last existing one, so id allocation does not
            // follow the stamps.
            Assert.Equal(Id(a, 1) + 1, f.ajouterParticipant(a, "Cleo", 1));
            Assert.Equal(d + 1, f.ajouterDepense(a, Accounts.Depense(20, new double[] { 1, 0, 0 }, false, new double[] { 1, 1, 1 }, false)));
            Assert.Equal(t + 1, f.ajouterTransfert(a, Accounts.Transfert(Id(a, 1), Id(a, 0), 5)));
        }

        [Fact]
        public void TransfersAreAddedModifiedAndDeleted()
        {
            string a = accounts.New(f, "Anne", "Bob");
            unTransfert ut = Accounts.Transfert(Id(a, 0), Id(a, 1), 12.5);
            ut.id = f.ajouterTransfert(a, ut);
            Assert.True(ut.id > 0);
            ut.idp_de = Id(a, 1);
            ut.idp_a = Id(a, 0);
            ut.montant = 7;
            ut.date = new DateTime(2026, 12, 25);
            // Both parties, the amount and the date change; the label stays the one
            // Accounts.Transfert gave, which reads back as Refund.
            Assert.True(f.modifierTransfert(a, ut));
            unTransfert back = (unTransfert)Assert.Single(f.listTransferts(a));
            Assert.Equal(new object[] { ut.id, Id(a, 1), Id(a, 0), "Refund", 7.0, new DateTime(2026, 12, 25) },
                new object[] { back.id, back.idp_de, back.idp_a, back.libelle, back.montant, back.date });
            Assert.True(f.supprimerTransfert(a, back));
            Assert.Empty(f.listTransferts(a));
        }

        [Fact]
        public void ReportSplitsByCoefficientAndCountsTransfers()
        {
            string a = accounts.NewForReport(f);
            ArrayList lp = f.listParticipants(a);
            // The only expense is paid wholly by A. A balance is paid minus share, so balances of
            // {30,-10,-20} mean shares of 10, 10 and 20 of the 40.
            unBilan b = f.computeBilan(a, f.listDepenses(a), lp);
            Assert.Equal(40, b.total);
            Assert.Equal(new double[] { 40, 0, 0 }, b.lPaye);
            Assert.Equal(new double[] { 30, -10, -20 }, b.lSolde);
            // A transfer of 10 from B to A raises B's balance by 10 and lowers A's by 10: 30
            // becomes 20, -10 becomes 0, and C stays at -20.
            f.ajouterTransfert(a, Accounts.Transfert(Id(a, 1), Id(a, 0), 10));
            b = f.computeBilan(a, f.listDepenses(a), lp);
            Assert.Equal(new double[] { 20, 0, -20 }, b.lSolde);
        }

        [Fact]
        public void ReportTakesTheAmountsOfAnExpenseByValue()
        {
            string a = accounts.New(f, "A", "B", "C");
            // By value, A pays 4 and B pays 5, and C profits from all 9, so the balances come out
            // as paid minus profited: 4-0, 5-0 and 0-9.
            f.ajouterDepense(a, Accounts.Depense(9, new double[] { 4, 5, 0 }, true, new double[] { 0, 0, 9 }, true));
            unBilan b = f.computeBilan(a, f.listDepenses(a), f.listParticipants(a));
            Assert.Equal(new double[] { 4, 5, 0 }, b.lPaye);
            Assert.Equal(new double[] { 4, 5, -9 }, b.lSolde);
        }
    }
}
