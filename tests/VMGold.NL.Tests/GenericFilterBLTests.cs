/*
 * Checks GenericFilterBL's name, criteria and ID-list lookups against the fixture from Seeded().
 * Each result column is compared as one comma-joined string, so both the rows and their order are
 * asserted. The second test pins down how field names and match words are read, and shows that
 * unknown words are refused.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;
using static VMGold.NL.Tests.RenewalListBLTests;

namespace VMGold.NL.Tests
{
    public class GenericFilterBLTests
    {
        /// <summary>
        /// Joins the column's values in the order DataTable.Select() yields them, so an expected
        /// string such as "A,B" also fixes row order. An empty table gives an empty string.
        /// </summary>
        private static string Names(DataTable dtResult, string column)
        {
            return string.Join(",", Array.ConvertAll(dtResult.Select(), dr => dr[column].ToString()));
        }

        [Fact]
        public void FiltersFindByTermCriteriaAndNameLists()
        {
            GenericFilterBL filterBL = new GenericFilterBL(Seeded());

            // Term matching ignores case: an all-capitals term finds a group whose name holds it
            // in mixed case.
            Assert.Equal("Mehta Family", Names(filterBL.GetGroupList("MEHTA"), "GrouName"));
            Assert.Equal("Rao Family", Names(filterBL.GetGroupListBySearchCriteria("Code", "Equals", "g02"), "GrouName"));
            Assert.Equal("Asha Mehta,Ravi Mehta", Names(filterBL.GetCustomerList("mehta"), "MembName"));
            // The second argument lists full names to leave out of the term's matches, so one of
            // the two customers found on the line above is dropped.
            Assert.Equal("Ravi Mehta", Names(filterBL.GetCustomerList("mehta", "Asha Mehta, Kiran Rao"), "MembName"));
            Assert.Equal("Kiran Rao", Names(filterBL.GetCustListBySearchCriteria("Email", "Ends With", "web.in"), "MembName"));
            // The Group field matches customers through their group's name, so every member of the
            // matching group comes back.
            Assert.Equal("Asha Mehta,Ravi Mehta", Names(filterBL.GetCustListBySearchCriteria("Group", "Starts With", "mehta"), "MembName"));
            Assert.Equal("Private Car", One(filterBL.GetProdInsuList("2,5"))["ProdName"]);
            Assert.Equal("United India", filterBL.GetProdInsuList("2").Rows[0]["InsuName"]);
            Assert.Equal("Apex Agency,Star Agents", Names(filterBL.GetAgencyList(), "AgenName"));
            // Names are matched without regard to case, and a name with no customer is skipped
            // rather than failing. MembID comes back as a 64-bit integer.
            Assert.Equal(3L, One(filterBL.GetFilteredCustomerList("kiran rao,Nobody"))["MembID"]);
            // Rows do not follow the input order, and a space after a comma still matches.
            Assert.Equal("New India,United India", Names(filterBL.GetFilteredInsuMastList("United India, New India"), "InsuName"));
            Assert.Equal(2L, One(filterBL.GetFilteredAgentList("Star Agents"))["AgenID"]);
        }

        [Fact]
        public void SearchCriteriaMatchAsNamedAndUnknownWordsAreRefused()
        {
            GenericFilterBL filterBL = new GenericFilterBL(Seeded());

            // Match words are read without regard to case or spaces, so "startswith" works like
            // "Starts With".
            Assert.Equal("Asha Mehta", Names(filterBL.GetCustListBySearchCriteria("Name", "startswith", "as"), "MembName"));
            // Starts With anchors at the start of the whole name, so a surname finds nobody. Ends
            // With on the next line finds both customers, whatever the term's case.
            Assert.Empty(filterBL.GetCustListBySearchCriteria("Name", "Starts With", "mehta").Rows);
            Assert.Equal("Asha Mehta,Ravi Mehta", Names(filterBL.GetCustListBySearchCriteria("Name", "Ends With", "MEHTA"), "MembName"));
            // Equals needs the whole name, so a surname alone gives no rows.
            Assert.Empty(filterBL.GetCustListBySearchCriteria("Name", "Equals", "Mehta").Rows);
            Assert.Equal("Ravi Mehta", Names(filterBL.GetCustListBySearchCriteria("Mobile", "Contains", "983"), "MembName"));
            // An empty match word still finds a name that holds the term in its middle.
            Assert.Equal("Mehta Family", Names(filterBL.GetGroupListBySearchCriteria("Name", "", "ta f"), "GrouName"));
            // A percent sign is not treated as a match-all wildcard, because the search returns no
            // rows.
            Assert.Empty(filterBL.GetGroupListBySearchCriteria("Name", "Contains", "%").Rows);

            // A field name outside the recognised ones throws ArgumentException, and so does an
            // unrecognised match word on the next line.
            Assert.Throws<ArgumentException>(() => filterBL.GetCustListBySearchCriteria("Name'; DROP TABLE MembMast; --", "Contains", "a"));
            Assert.Throws<ArgumentException>(() => filterBL.GetGroupListBySearchCriteria("Code", "Like", "G%"));
            // An empty term filters nothing, so all three seeded customers come back.
            Assert.Equal(3, filterBL.GetCustomerList("").Rows.Count);
        }
    }
}
