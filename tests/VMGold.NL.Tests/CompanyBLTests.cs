/*
 * Tests CompanyBL, and MotorPolicyBL for cover note books, against a database from
 * TestDatabase.Create, checking results both through the classes' reads and with raw SQL. Each
 * test gets its own database, and the CompanyBL property builds a fresh CompanyBL on each use, so
 * all state lives in that database. AddRow and Set build the DataTables and DataSets passed to the
 * saves. The tests cover insurers with documents, policies with members, claims and cover letters,
 * cover note books, float accounts, tasks, the premium calendar and the commission report.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Xunit;

namespace VMGold.NL.Tests
{
    public class CompanyBLTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts from its own
        /// database.
        /// </summary>
        private readonly DataLib dataLib = TestDatabase.Create();
        /// <summary>
        /// Gives a new CompanyBL on every access; only dataLib carries state between calls.
        /// </summary>
        private CompanyBL CompanyBL => new CompanyBL(dataLib);

        /// <summary>
        /// Adds a row of name/value pairs to the table, making the columns it lacks.
        /// </summary>
        private static DataTable AddRow(DataTable dt, params object[] nameValues)
        {
            DataRow dr = null;
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                if (!dt.Columns.Contains((string)nameValues[i]))
                {
                    // A column's type comes from its value's runtime type, so 1L makes a long
                    // column. Values must not be null, since GetType is called on them, and names
                    // and values alternate, so nameValues has an even length.
                    dt.Columns.Add((string)nameValues[i], nameValues[i + 1].GetType());
                }
            }
            dr = dt.NewRow();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                dr[(string)nameValues[i]] = nameValues[i + 1];
            }
            dt.Rows.Add(dr);
            return dt;
        }

        private static DataSet Set(params DataTable[] tables)
        {
            DataSet ds = new DataSet();
            // AddRange throws if a table already belongs to another DataSet, so only free tables
            // can be passed.
            ds.Tables.AddRange(tables);
            return ds;
        }

        /// <summary>
        /// SQLite integers come back as long, hence the 1L and 0L expected values.
        /// </summary>
        private object Scalar(string sql) => dataLib.ExecuteScalar(sql);

        private int SaveInsurer(string name)
        {
            // Key 0 gives a blank master row; after the save, its InsuID holds the new key.
            DataRow drInsu = CompanyBL.GetMasterRow(0);
            drInsu["InsuName"] = name;
            Assert.True(CompanyBL.SaveMasterDetail(drInsu, null));
            return Convert.ToInt32(drInsu["InsuID"]);
        }

        [Fact]
        public void InsurerIsSavedAndDeletedWithItsDocumentsAndADuplicateNameFailsValidation()
        {
            // Reading a key with no stored insurer gives a blank row.
            DataRow drInsu = CompanyBL.GetMasterRow(7);
            Assert.Equal(DBNull.Value, drInsu["InsuName"]);
            drInsu["InsuName"] = "United Assurance";
            drInsu["City"] = "Pune";
            DataSet dsDocu = CompanyBL.GetDetailData(0, 1);
            // DocuRelaTo 1 ties the document to the insurer; GetDetailData's second argument picks
            // that kind, so kind 2 finds nothing.
            AddRow(dsDocu.Tables["DocuDeta"], "DocuRelaTo", 1L, "DocuName", "Agreement");

            Assert.True(CompanyBL.SaveMasterDetail(drInsu, dsDocu));
            int insuID = Convert.ToInt32(drInsu["InsuID"]);
            Assert.Equal("Pune", CompanyBL.GetMasterRow(insuID)["City"]);
            Assert.Equal("Agreement", CompanyBL.GetDetailData(insuID, 1).Tables["DocuDeta"].Rows[0]["DocuName"]);
            Assert.Empty(CompanyBL.GetDetailData(insuID, 2).Tables[0].Rows);

            DataRow drSame = CompanyBL.GetMasterRow(0);
            // A leading space and a change of case don't make the name different, so this name
            // clashes with the saved insurer and the save fails without storing a second one.
            drSame["InsuName"] = " united assurance";
            Assert.False(CompanyBL.ValidateMasterDetail(drSame));
            Assert.False(CompanyBL.SaveMasterDetail(drSame, null));
            // The saved row does not clash with itself.
            Assert.True(CompanyBL.ValidateMasterDetail(drInsu));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM InsuMast"));

            // Adds a DocuRelaTo 2 document that uses the insurer's id as its RelaID.
            dataLib.ExecuteNonQuery("INSERT INTO DocuDeta (DocuRelaTo, RelaID, DocuName) VALUES (2, " + insuID + ", 'Follow-up note')");
            // The count of 2 is the insurer plus its Agreement; the DocuRelaTo 2 note stays.
            Assert.Equal(2, CompanyBL.DeleteData(NLDeleteType.Company, new Parameters { new Parameter("InsuID", insuID) }));
            Assert.Equal("Follow-up note", Scalar("SELECT group_concat(DocuName) FROM DocuDeta"));
        }

        [Fact]
        public void MasterDetailSaveUpdatesDeletesAndRollsBackAsOneUnit()
        {
            DataRow drInsu = CompanyBL.GetMasterRow(0);
            drInsu["InsuName"] = "Star Health";
            DataSet dsDocu = CompanyBL.GetDetailData(0, 1);
            AddRow(AddRow(dsDocu.Tables[0], "DocuRelaTo", 1L, "DocuName", "Licence"), "DocuRelaTo", 1L, "DocuName", "Tariff");
            Assert.True(CompanyBL.SaveMasterDetail(drInsu, dsDocu));
            int insuID = Convert.ToInt32(drInsu["InsuID"]);

            dsDocu = CompanyBL.GetDetailData(insuID, 1);
            // One save carries a deleted detail row, a changed detail row and a renamed master.
            dsDocu.Tables[0].Rows[0].Delete();
            dsDocu.Tables[0].Rows[1]["DocuName"] = "Tariff 2026";
            drInsu["InsuName"] = "Star Health Ltd";
            Assert.True(CompanyBL.SaveMasterDetail(drInsu, dsDocu));
            Assert.Equal("Star Health Ltd", Scalar("SELECT group_concat(InsuName) FROM InsuMast"));
            Assert.Equal("Tariff 2026", Scalar("SELECT group_concat(DocuName) FROM DocuDeta"));

            DataRow drNew = CompanyBL.GetMasterRow(0);
            drNew["InsuName"] = "Bharat General";
            DataSet dsBad = CompanyBL.GetDetailData(0, 1);
            // A document without a DocuName makes the save throw. The counts below show that the
            // new insurer was not kept either, so master and details roll back together.
            AddRow(dsBad.Tables[0], "DocuRelaTo", 1L, "Remarks", "no name");
            Assert.ThrowsAny<Exception>(() => CompanyBL.SaveMasterDetail(drNew, dsBad));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM InsuMast"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM DocuDeta"));
        }

        [Fact]
        public void PolicyWithMembersEndorsementsCustomerAndFlagsIsSavedAndDeleted()
        {
            // NewRow on a SELECT * gives a blank row with every MembMast column.
            DataRow drMemb = dataLib.ExecuteDataTable("SELECT * FROM MembMast").NewRow();
            drMemb["MembName"] = "Ravi";
            Assert.True(CompanyBL.SaveCustomerMast(drMemb));
            int membID = Convert.ToInt32(drMemb["MembID"]);
            // The bank details are stored on the customer's MembMast row.
            Assert.True(CompanyBL.NLSaveBankDetails("SBI", "Kothrud", "001", "411002", "SBIN01", "Pune", membID));
            Assert.Equal("SBIN01", Scalar("SELECT IFSCCode FROM MembMast"));

            DataRow drPoli = CompanyBL.GetPoliMasterRow(3);
            drPoli["PoliNo"] = "H-1";
            drPoli["MembID"] = membID;
            // Two member rows are saved, one of them for MembID 99, which has no MembMast row;
            // both are stored, giving 900 + 400 = 1300.
            Assert.True(CompanyBL.SavePoliData(drPoli, Set(AddRow(AddRow(new DataTable("PoliMembDeta"), "MembID", membID, "Premium", 900.0), "MembID", 99, "Premium", 400.0))));
            int poliID = Convert.ToInt32(drPoli["PoliID"]);
            Assert.Equal("H-1", CompanyBL.GetPoliMasterRow(poliID)["PoliNo"]);
            Assert.Equal(1300.0, Scalar("SELECT SUM(Premium) FROM PoliMembDeta WHERE PoliID = " + poliID));

            Assert.True(CompanyBL.SaveEndoPoliData(AddRow(new DataTable(), "PoliID", poliID, "EndoNo", "E1")));
            Assert.True(CompanyBL.NLSaveCommission(poliID, 120.5));
            // The commission, renewal and health review are each stored as columns on the policy
            // row and read back below.
            Assert.True(CompanyBL.NLUpdateRenewal(poliID));
            Assert.True(CompanyBL.NLHealthReview(poliID));
            DataRow drSaved = CompanyBL.GetPoliMasterRow(poliID);
            Assert.Equal(120.5, drSaved["CommAmou"]);
            Assert.Equal(1L, drSaved["Renewed"]);
            // HealReviDate holds today's UTC date as yyyy-MM-dd text.
            Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd"), drSaved["HealReviDate"]);
            Assert.True(CompanyBL.SaveLICQuotData(AddRow(new DataTable(), "MembID", membID, "SumAssu", 500000.0)));
            Assert.Equal(500000.0, Scalar("SELECT SumAssu FROM LICQuot"));

            Assert.True(CompanyBL.NLDeleteData(poliID, "PoliEndo"));
            // The endorsement is already gone, so a second delete returns false.
            Assert.False(CompanyBL.NLDeleteData(poliID, "PoliEndo"));
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("PoliID", poliID));
            // The count of 3 is the policy plus its two member rows.
            Assert.Equal(3, CompanyBL.DeleteData(NLDeleteType.Policy, parameters));
            // A deleted policy reads back as a blank row.
            Assert.Equal(DBNull.Value, CompanyBL.GetPoliMasterRow(poliID)["PoliNo"]);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM PoliMembDeta"));
            parameters = new Parameters();
            parameters.Add(new Parameter("MembID", membID));
            Assert.Equal(1, CompanyBL.DeleteData(NLDeleteType.Customer, parameters));
        }

        [Fact]
        public void ClaimIsSavedWithItsIdAndCoverLettersAreKept()
        {
            // SaveClaimData returns the ClaimID of the saved claim.
            int claimID = CompanyBL.SaveClaimData(Set(AddRow(new DataTable("ClaimMast"), "PoliID", 4, "ClaimAmou", 2500.0)));
            Assert.True(claimID > 0);
            Assert.Equal(2500.0, CompanyBL.GetClaimMasterRow(4, claimID)["ClaimAmou"]);
            // A claim is read by both PoliID and ClaimID, so the wrong PoliID gives a blank row.
            Assert.Equal(DBNull.Value, CompanyBL.GetClaimMasterRow(5, claimID)["ClaimID"]);
            DataRow drClaim = CompanyBL.GetClaimMasterRow(4, claimID);
            drClaim["ClaimStat"] = "Settled";
            // Saving the data set that the read row belongs to updates the claim and returns the
            // same id.
            Assert.Equal(claimID, CompanyBL.SaveClaimData(drClaim.Table.DataSet));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM ClaimMast WHERE ClaimStat = 'Settled'"));

            // Claim id 0 gives a blank row for a new claim.
            DataRow drNew = CompanyBL.GetClaimMasterRow(4, 0);
            drNew["PoliID"] = 4;
            drNew["ClaimAmou"] = 800.0;
            int newID = CompanyBL.SaveClaimData(drNew.Table.DataSet);
            Assert.Equal(800.0, CompanyBL.GetClaimMasterRow(4, newID)["ClaimAmou"]);
            dataLib.ExecuteNonQuery("INSERT INTO ClaimDocu (ClaimID, DocuName) VALUES (" + claimID + ", 'FIR'), (" + newID + ", 'Bill')");
            // The count of 2 is the claim plus its Bill document; the other claim's FIR document
            // stays.
            Assert.Equal(2, CompanyBL.DeleteData(NLDeleteType.Claim, new Parameters { new Parameter("ClaimID", newID) }));
            Assert.Equal("FIR", Scalar("SELECT group_concat(DocuName) FROM ClaimDocu"));

            // CCLID 0 inserts a letter, and the stored CCLID then updates it.
            Assert.True(CompanyBL.SaveClaimCoveLett(0, "Reminder", "Claim papers", "Dear Sir"));
            int cclID = Convert.ToInt32(Scalar("SELECT CCLID FROM ClaimCoveLett"));
            Assert.True(CompanyBL.SaveClaimCoveLett(cclID, "Reminder", "Claim papers due", "Dear Sir"));
            Assert.Equal("Claim papers due", CompanyBL.GetClaimCoveLett(cclID).Rows[0]["Subj"]);
            // Id 0 lists every letter.
            Assert.Single(CompanyBL.GetClaimCoveLett(0).Rows);
            Assert.True(CompanyBL.DeleteClaimCoveLett(cclID));
            Assert.Empty(CompanyBL.GetClaimCoveLett(cclID).Rows);
        }

        [Fact]
        public void CoverNoteBookIsNumberedIssuedListedAndKeptWhileInUse()
        {
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);
            int insuID = SaveInsurer("Oriental");
            // Notes 101 to 105 make a book of five.
            Assert.True(CompanyBL.SaveCoverNote(101, 105, insuID, 2, 0, 0));
            DataTable dtBooks = motorBL.GetCoverNoteList(0, insuID);
            int bookID = Convert.ToInt32(dtBooks.Rows[0]["CoveNoteBookID"]);
            Assert.Equal(5L, dtBooks.Rows[0]["TotaNote"]);

            DataTable dtNotes = CompanyBL.GetCovernotePoliDeta(bookID);
            Assert.Equal(new object[] { 101L, 105L }, new[] { dtNotes.Rows[0]["CoveNoteNo"], dtNotes.Rows[4]["CoveNoteNo"] });
            dataLib.ExecuteNonQuery("INSERT INTO PoliMast (PoliID, PoliNo) VALUES (8, 'M-8')");
            // Note 102 is given policy 8. After the save, the note list shows that policy's PoliNo
            // and the book list counts one used note.
            dtNotes.Rows[1]["PoliID"] = 8L;
            Assert.True(CompanyBL.SaveCoverNoteDeta(dtNotes.DataSet));
            Assert.Equal("M-8", CompanyBL.GetCovernotePoliDeta(bookID).Rows[1]["PoliNo"]);
            Assert.Equal(1L, motorBL.GetCoverNoteList(0, insuID).Rows[0]["UsedNote"]);

            // A book with a used note is not deleted.
            Assert.False(motorBL.DeleteCoverNote(bookID));
            Assert.Single(motorBL.GetCoverNoteList(1, 0).Rows);
        }

        [Fact]
        public void CoverNoteRangesAreCheckedAndChangedAndAnUnusedBookIsDeleted()
        {
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);
            Assert.True(CompanyBL.SaveCoverNote(1, 10, 1, 2, 0, 0));
            int bookID = Convert.ToInt32(Scalar("SELECT CoveNoteBookID FROM CoveNoteBook"));
            // A start number above the end number is refused.
            Assert.False(CompanyBL.SaveCoverNote(10, 5, 1, 2, 0, 0));
            // The range 8 to 20 overlaps 1 to 10 for insurer 1 and is refused, yet the same range
            // for insurer 2 is saved, so overlaps are checked per insurer.
            Assert.False(CompanyBL.SaveCoverNote(8, 20, 1, 2, 0, 0));
            Assert.True(CompanyBL.SaveCoverNote(8, 20, 2, 2, 0, 0));

            dataLib.ExecuteNonQuery("UPDATE CoveNoteDeta SET PoliID = 5 WHERE CoveNoteNo = 2 AND CoveNoteBookID = " + bookID);
            // Editing the book to 3 to 12 would drop the used note 2 and is refused. The range 2
            // to 12 keeps it and gives 11 notes, and the fifth argument, 1, is stored as RetuOn.
            Assert.False(CompanyBL.SaveCoverNote(3, 12, 1, 2, 0, bookID));
            Assert.True(CompanyBL.SaveCoverNote(2, 12, 1, 2, 1, bookID));
            Assert.Equal(11, CompanyBL.GetCovernotePoliDeta(bookID).Rows.Count);
            Assert.Equal(1L, Scalar("SELECT RetuOn FROM CoveNoteBook WHERE CoveNoteBookID = " + bookID));

            dataLib.ExecuteNonQuery("UPDATE CoveNoteDeta SET PoliID = 5 WHERE CoveNoteBookID = " + bookID);
            // With every note of book 1 used, Edit 0 lists only insurer 2's book, while Edit 1
            // lists both books.
            Assert.Single(motorBL.GetCoverNoteList(0, 0).Rows);
            Assert.Equal(2, motorBL.GetCoverNoteList(1, 0).Rows.Count);
            int otherID = Convert.ToInt32(Scalar("SELECT CoveNoteBookID FROM CoveNoteBook WHERE InsuID = 2"));
            // An unused book is deleted together with its notes.
            Assert.True(motorBL.DeleteCoverNote(otherID));
            Assert.Empty(CompanyBL.GetCovernotePoliDeta(otherID).Rows);
            Assert.Empty(motorBL.GetCoverNoteList(1, 2).Rows);
        }

        [Fact]
        public void FloatAccountKeepsItsBalanceAndIsDeletedWithItsTransactions()
        {
            // An opening balance of 10000 followed by -2500 and +500 gives 8000.
            Assert.True(CompanyBL.SaveFloatAccountMast(AddRow(new DataTable(), "AccoName", "Deposit", "OpenBala", 10000.0)));
            int accoID = Convert.ToInt32(CompanyBL.GetFloatAccountMast(0).Rows[0]["FloaAccoID"]);
            Assert.True(CompanyBL.SaveFloatAccountTran(AddRow(AddRow(new DataTable(), "FloaAccoID", accoID, "Amou", -2500.0), "FloaAccoID", accoID, "Amou", 500.0)));
            Assert.Equal(8000.0, CompanyBL.GetFloatAccountMast(accoID).Rows[0]["Bala"]);

            // The smallest TranID is the -2500 entry; dropping it gives 10000 + 500 = 10500.
            int tranID = Convert.ToInt32(Scalar("SELECT MIN(TranID) FROM FloaAccoTran"));
            Assert.True(CompanyBL.DeleteFloatAccountTran(tranID));
            Assert.Equal(10500.0, CompanyBL.GetFloatAccountMast(accoID).Rows[0]["Bala"]);
            // Deleting the account also removes its transactions.
            Assert.True(CompanyBL.DeleteFloatAccountMast(accoID));
            Assert.Empty(CompanyBL.GetFloatAccountMast(0).Rows);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM FloaAccoTran"));
        }

        [Fact]
        public void TaskTypesStatusesAndFollowUpsAreSavedAndDeletedOnlyWhenUnused()
        {
            Assert.True(CompanyBL.SaveTaskType(Set(AddRow(new DataTable(), "TaskType", "Renewal call"))));
            Assert.True(CompanyBL.SaveTaskStatus(Set(AddRow(new DataTable(), "TaskStat", "Open"))));
            // Id 0 gives empty TaskFollUp and DocuDeta tables for a new follow-up, whose documents
            // use DocuRelaTo 2.
            DataSet dsNew = CompanyBL.GetTaskFollowUpDocDetailData(0, 2);
            AddRow(dsNew.Tables["TaskFollUp"], "TID", 1L, "SID", 1L, "Remarks", "Call back");
            AddRow(dsNew.Tables["DocuDeta"], "DocuRelaTo", 2L, "DocuName", "Quote.pdf");
            Assert.True(CompanyBL.SaveTaskFollowUpData(dsNew));
            // The new FID is written back into the saved row.
            int fid = Convert.ToInt32(dsNew.Tables["TaskFollUp"].Rows[0]["FID"]);

            DataSet dsTask = CompanyBL.GetTaskFollowUpDocDetailData(fid, 2);
            Assert.Equal("Call back", dsTask.Tables["TaskFollUp"].Rows[0]["Remarks"]);
            Assert.Equal("Quote.pdf", dsTask.Tables["DocuDeta"].Rows[0]["DocuName"]);
            // Type 1 and status 1 are used by the follow-up, so neither can be deleted yet.
            Assert.False(CompanyBL.DeleteTaskTypeEntry(1));
            Assert.False(CompanyBL.DeleteTaskStatusEntry(1));
            // Adds a DocuRelaTo 1 document that shares the follow-up's id.
            dataLib.ExecuteNonQuery("INSERT INTO DocuDeta (DocuRelaTo, RelaID, DocuName) VALUES (1, " + fid + ", 'Licence')");
            // Deleting the follow-up removes only its DocuRelaTo 2 document.
            Assert.True(CompanyBL.DeleteTaskFollowUpEntry(fid));
            Assert.Empty(CompanyBL.GetTaskFollowUpDocDetailData(fid, 2).Tables["TaskFollUp"].Rows);
            Assert.Equal("Licence", Scalar("SELECT group_concat(DocuName) FROM DocuDeta"));
            // Once the follow-up is gone, the type and the status can be deleted.
            Assert.True(CompanyBL.DeleteTaskTypeEntry(1));
            Assert.True(CompanyBL.DeleteTaskStatusEntry(1));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM TaskTypeMast"));
        }

        [Fact]
        public void PremiumCalendarGroupsUnrenewedPoliciesDueByMonth()
        {
            // Dates are set relative to today's UTC date, so the test holds on any day.
            DateTime today = DateTime.UtcNow.Date;
            string End(int months) => today.AddMonths(months).ToString("yyyy-MM-dd");
            // A and B fall due in two months and C in four; D is renewed, E ends 14 months out and
            // F ended two months ago. B's NULL Renewed counts as not renewed.
            dataLib.ExecuteNonQuery("INSERT INTO PoliMast (PoliNo, EndDate, Premium, Renewed) VALUES ('A', '" + End(2) + "', 100, 0), ('B', '" + End(2)
                + "', 50, NULL), ('C', '" + End(4) + "', 70, 0), ('D', '" + End(3) + "', 90, 1), ('E', '" + End(14) + "', 80, 0), ('F', '" + End(-2) + "', 60, 0)");

            DataSet dsCale = CompanyBL.GetPremiumCalenderData();
            // Only A, B and C are listed: the renewed, far-off and past policies are left out.
            Assert.Equal("A,B,C", string.Join(",", Array.ConvertAll(dsCale.Tables[0].Select(), r => r["PoliNo"])));
            Assert.Equal(2, dsCale.Tables[1].Rows.Count);
            // The expected month is taken from the day after A's and B's end date: if today is
            // 2026-05-31, the end date is 2026-07-31 and the month is 2026-08.
            Assert.Equal(today.AddMonths(2).AddDays(1).ToString("yyyy-MM"), dsCale.Tables[1].Rows[0]["DueMonth"]);
            // A and B share that month, giving 100 + 50 = 150 across two policies.
            Assert.Equal(150.0, dsCale.Tables[1].Rows[0]["Premium"]);
            Assert.Equal(2L, dsCale.Tables[1].Rows[0]["PoliCount"]);
        }

        [Fact]
        public void CommissionReportPagesSortsAndFilters()
        {
            // By Premium the order is P3 900, P4 700, P1 500, P2 300, P5 100. CommAmou is set on
            // P1, P3 and P5, is NULL on P2 and is 0 on P4.
            dataLib.ExecuteNonQuery("INSERT INTO PoliMast (PoliNo, InsuID, Premium, CommAmou) VALUES ('P1', 1, 500, 50), ('P2', 1, 300, NULL), ('P3', 2, 900, 90), ('P4', 1, 700, 0), ('P5', 1, 100, 10)");

            // Page 2 of size 2, by Premium descending, holds P1 and P2, and the second table
            // counts all 5 rows before paging.
            DataSet dsPage = CompanyBL.GetCommPoliciesData(2, 2, "Premium", "DESC", "", "All");
            Assert.Equal(new object[] { "P1", "P2" }, new[] { dsPage.Tables[0].Rows[0]["PoliNo"], dsPage.Tables[0].Rows[1]["PoliNo"] });
            Assert.Equal(5L, dsPage.Tables[1].Rows[0]["TotaRows"]);
            // Ascending, page 1 of size 1 holds P5; a null filter and a null status apply no
            // narrowing.
            Assert.Equal("P5", CompanyBL.GetCommPoliciesData(1, 1, "Premium", "ASC", null, null).Tables[0].Rows[0]["PoliNo"]);

            // The filter text InsuID = 1 narrows the list to P1, P2, P4 and P5. Received keeps
            // those with a commission above zero, P1 and P5, and Pending keeps the NULL and 0
            // ones, P2 and P4.
            DataSet dsReceived = CompanyBL.GetCommPoliciesData(1, 10, "PoliNo", "", "InsuID = 1", "Received");
            Assert.Equal(new object[] { "P1", "P5" }, new[] { dsReceived.Tables[0].Rows[0]["PoliNo"], dsReceived.Tables[0].Rows[1]["PoliNo"] });
            Assert.Equal(2L, dsReceived.Tables[1].Rows[0]["TotaRows"]);
            Assert.Equal(2L, CompanyBL.GetCommPoliciesData(1, 10, "PoliNo", "", "InsuID = 1", "Pending").Tables[1].Rows[0]["TotaRows"]);
        }
    }
}
