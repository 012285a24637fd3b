/*
 * Tests CommissionRateBL: saving a whole CommRate table, reading a rate by CommID and by insurer
 * and agent, updating and deleting. The second test checks that a failing row leaves none of the
 * table stored.
 */
using System.Data;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;
using static VMGold.NL.Tests.RenewalListBLTests;

namespace VMGold.NL.Tests
{
    public class CommissionRateBLTests
    {
        [Fact]
        public void RatesAreSavedAsATableReadByInsurerAndAgentAndDeletedByThePair()
        {
            CommissionRateBL rateBL = new CommissionRateBL(Seeded());
            DataTable dtRate = new DataTable("CommRate");
            dtRate.Columns.Add("CommID", typeof(int));
            dtRate.Columns.Add("InsuID", typeof(int));
            dtRate.Columns.Add("AgenID", typeof(int));
            dtRate.Columns.Add("ProdID", typeof(int));
            dtRate.Columns.Add("CommPerc", typeof(double));
            // A null CommID marks each row as new, and the saved key is written back into the row,
            // where it is read just below.
            dtRate.Rows.Add(null, 1, 1, 1, 15.0);
            dtRate.Rows.Add(null, 2, 1, 2, 10.0);
            dtRate.Rows.Add(null, 2, 2, 2, 12.5);
            Assert.True(rateBL.SaveCommissionRateData(dtRate));
            int commID = (int)dtRate.Rows[1]["CommID"];

            DataRow drRate = One(rateBL.GetCommRateDeta(commID).Tables[0]);
            Assert.Equal(10.0, drRate["CommPerc"]);
            Assert.Equal("United India", drRate["InsuName"]);
            Assert.Equal("Apex Agency", drRate["AgenName"]);
            Assert.Equal(12.5, One(rateBL.GetCommRateDataByInsuID(2, 2).Tables[0])["CommPerc"]);

            // AcceptChanges marks the rows Unchanged, so the second save sees only the edit and
            // the delete that follow.
            dtRate.AcceptChanges();
            dtRate.Rows[0]["CommPerc"] = 17.5;
            dtRate.Rows[2].Delete();
            Assert.True(rateBL.SaveCommissionRateData(dtRate));
            Assert.Equal(17.5, One(rateBL.GetCommRateDataByInsuID(1, 1).Tables[0])["CommPerc"]);
            Assert.Empty(rateBL.GetCommRateDataByInsuID(2, 2).Tables[0].Rows);

            // The second argument has to match the saved rate: 1 fails and keeps the rate, while 2
            // deletes it.
            Assert.False(rateBL.DeleteCommRate(commID, 1));
            Assert.Single(rateBL.GetCommRateDeta(commID).Tables[0].Rows);
            Assert.True(rateBL.DeleteCommRate(commID, 2));
            Assert.Empty(rateBL.GetCommRateDeta(commID).Tables[0].Rows);
        }

        [Fact]
        public void AFailedRowLeavesTheWholeTableUnsaved()
        {
            CommissionRateBL rateBL = new CommissionRateBL(Seeded());
            DataTable dtRate = new DataTable("CommRate");
            // CommID is typed as string so that the second row's key "x" can't be read as a
            // number, which makes the save throw.
            dtRate.Columns.Add("CommID", typeof(string));
            dtRate.Columns.Add("InsuID", typeof(int));
            dtRate.Rows.Add(null, 1);
            dtRate.Rows.Add("x", 2);

            Assert.ThrowsAny<System.Exception>(() => rateBL.SaveCommissionRateData(dtRate));
            // The first row is not found afterwards either, so the rows are saved as one unit.
            Assert.Empty(rateBL.GetCommRateDeta(1).Tables[0].Rows);
        }
    }
}
