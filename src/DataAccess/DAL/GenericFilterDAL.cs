/*
 * Builds the pick-list queries for groups, customers, insurers, agencies and products. Most public
 * methods pick a base SELECT, a column and a match mode, then hand them to Search or GetByNames,
 * which append a WHERE clause and an ORDER BY and run the query through the shared DataLib. Typed
 * values and name lists reach the SQL only as the @Value and @Names parameters. Column names come
 * from fixed strings or PickColumn and are spliced into the text. Each public method rethrows any
 * failure unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the generic pick-list filters. Terms match anywhere in a name, in any case.
    /// Search criteria: SearchType picks the column (groups: "Name" GrouName, "Code" GrouCode;
    /// customers: "Name" MembName, "Group" GrouName, "Mobile" MobiNo, "Email" EmaiID), SearchCriteria
    /// the match ("Starts With", "Contains", "Ends With", "Equals"; empty is Contains), both read
    /// without case or spaces; ValueEntered is compared in any case. Other words throw an
    /// ArgumentException. A names list (CustNames, InsuNames, AgentNames) is comma-separated.
    /// </summary>
    public class GenericFilterDAL : IGenericFilterDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        private const string GroupSql = "SELECT GrouID, GrouCode, GrouName FROM GrouMast";
        /// <summary>
        /// The LEFT JOIN keeps customers that have no group; for them g.GrouName is null.
        /// </summary>
        private const string CustomerSql = "SELECT m.MembID, m.MembName, m.MobiNo, m.EmaiID, m.GrouID, g.GrouName FROM MembMast m LEFT JOIN GrouMast g ON g.GrouID = m.GrouID";
        #endregion

        #region constructor
        public GenericFilterDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetGroupList(string term)
        {
            DataTable dtGroup = null;
            try
            {
                dtGroup = Search(GroupSql, "GrouName", "contains", term, null, "GrouName");
            }
            catch
            {
                throw;
            }
            return dtGroup;
        }

        public DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            DataTable dtGroup = null;
            try
            {
                // PickColumn runs before Search, so an unknown SearchType throws before any SQL is
                // built. Rows stay sorted by GrouName whichever column was searched.
                dtGroup = Search(GroupSql, PickColumn(SerachType, "name", "GrouName", "code", "GrouCode"), SearchCriteria, ValueEntered, null, "GrouName");
            }
            catch
            {
                throw;
            }
            return dtGroup;
        }

        public DataTable GetCustomerList(string term)
        {
            DataTable dtCustomer = null;
            try
            {
                dtCustomer = Search(CustomerSql, "m.MembName", "contains", term, null, "m.MembName");
            }
            catch
            {
                throw;
            }
            return dtCustomer;
        }

        public DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            DataTable dtCustomer = null;
            try
            {
                // Under "group", a customer with no group has a null g.GrouName. The condition
                // then evaluates to null, so that customer is not returned.
                dtCustomer = Search(CustomerSql, PickColumn(SerachType, "name", "m.MembName", "group", "g.GrouName", "mobile", "m.MobiNo", "email", "m.EmaiID"), SearchCriteria, ValueEntered, null, "m.MembName");
            }
            catch
            {
                throw;
            }
            return dtCustomer;
        }

        /// <summary>
        /// The products of the comma-separated ProdList ids with their insurers.
        /// </summary>
        public DataTable GetProdInsuList(string ProdList)
        {
            DataTable dtProduct = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                // ProdList is not trimmed here, so ids must be given without spaces around the
                // commas.
                parameters.Add(new Parameter("ProdList", ProdList));
                // Both sides are wrapped in commas so that whole ids match. Example: ProdList
                // "3,12" becomes ",3,12,", which contains ",12," for ProdID 12 but not ",1," for
                // ProdID 1.
                dtProduct = dataLibrary.ExecuteDataTable("SELECT p.ProdID, p.ProdName, p.InsuID, i.InsuName FROM ProdMast p LEFT JOIN InsuMast i ON i.InsuID = p.InsuID"
                    + " WHERE instr(',' || @ProdList || ',', ',' || p.ProdID || ',') > 0 ORDER BY i.InsuName, p.ProdName", parameters);
            }
            catch
            {
                throw;
            }
            return dtProduct;
        }

        public DataTable GetAgencyList()
        {
            DataTable dtAgency = null;
            try
            {
                dtAgency = dataLibrary.ExecuteDataTable("SELECT AgenID, AgenName FROM AgenMast ORDER BY AgenName");
            }
            catch
            {
                throw;
            }
            return dtAgency;
        }

        /// <summary>
        /// The customers whose name contains term, less those already named in CustNames.
        /// </summary>
        public DataTable GetCustomerList(string term, string CustNames)
        {
            DataTable dtCustomer = null;
            try
            {
                // Exclusion compares whole trimmed names in any case, so "ann" in CustNames drops
                // a customer named "Ann".
                dtCustomer = Search(CustomerSql, "m.MembName", "contains", term, CustNames, "m.MembName");
            }
            catch
            {
                throw;
            }
            return dtCustomer;
        }

        public DataTable GetFilteredCustomerList(string CustNames)
        {
            DataTable dtCustomer = null;
            try
            {
                // A null or empty CustNames matches no customer with a non-empty name.
                dtCustomer = GetByNames(CustomerSql, "m.MembName", CustNames);
            }
            catch
            {
                throw;
            }
            return dtCustomer;
        }

        public DataTable GetFilteredInsuMastList(string InsuNames)
        {
            DataTable dtInsurer = null;
            try
            {
                dtInsurer = GetByNames("SELECT InsuID, InsuName FROM InsuMast", "InsuName", InsuNames);
            }
            catch
            {
                throw;
            }
            return dtInsurer;
        }

        public DataTable GetFilteredAgencyList(string AgentNames)
        {
            DataTable dtAgency = null;
            try
            {
                dtAgency = GetByNames("SELECT AgenID, AgenName FROM AgenMast", "AgenName", AgentNames);
            }
            catch
            {
                throw;
            }
            return dtAgency;
        }

        #region Common Methods
        /// <summary>
        /// The rows of sql whose column matches value by criteria, less the rows whose nameColumn
        /// is in the comma-separated exclude list; sorted by nameColumn.
        /// </summary>
        private DataTable Search(string sql, string column, string criteria, string value, string exclude, string nameColumn)
        {
            string condition = null;
            Parameters parameters = new Parameters();
            // Normalize turns null criteria into "", which takes the Contains branch.
            switch (Normalize(criteria))
            {
                case "":
                case "contains": condition = "instr(lower(" + column + "), lower(@Value)) > 0"; break;
                // instr gives the first occurrence, so a result of 1 means the column starts with
                // the value.
                case "startswith": condition = "instr(lower(" + column + "), lower(@Value)) = 1"; break;
                // A negative start makes substr take the last length(@Value) characters. Example:
                // "Gold Group" with "UP" compares "up" to "up" and matches.
                case "endswith": condition = "substr(lower(" + column + "), -length(@Value)) = lower(@Value)"; break;
                case "equals": condition = "lower(" + column + ") = lower(@Value)"; break;
                default: throw new ArgumentException("Unknown search criteria: " + criteria, "SearchCriteria");
            }
            // Null becomes "" so that lower(@Value) is never null.
            parameters.Add(new Parameter("Value", value ?? ""));
            // Always bound, even with no exclude list; NameList turns null into "".
            parameters.Add(new Parameter("Names", NameList(exclude)));
            // For a null name, the concatenation and instr give null, and ifnull turns that into
            // 0, so the row is kept. Example: exclude " Ann, Bob" binds "Ann,Bob"; ",ann,bob,"
            // contains ",bob,", so Bob is dropped.
            return dataLibrary.ExecuteDataTable(sql + " WHERE " + condition + " AND ifnull(instr(',' || lower(@Names) || ',', ',' || lower(" + nameColumn + ") || ','), 0) = 0 ORDER BY " + nameColumn, parameters);
        }

        private DataTable GetByNames(string sql, string column, string names)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("Names", NameList(names)));
            // Unlike Search there is no ifnull here, so a row with a null name never matches.
            return dataLibrary.ExecuteDataTable(sql + " WHERE instr(',' || lower(@Names) || ',', ',' || lower(" + column + ") || ',') > 0 ORDER BY " + column, parameters);
        }

        /// <summary>
        /// Picks the column that follows the word matching searchType in the word, column pairs.
        /// </summary>
        private static string PickColumn(string searchType, params string[] wordsAndColumns)
        {
            // The array alternates words and columns, so the step is 2 and wordsAndColumns[i + 1]
            // is the column of word i.
            for (int i = 0; i < wordsAndColumns.Length; i += 2)
            {
                // The words passed in are already lowercase without spaces. Example: "E mail"
                // normalizes to "email" and picks m.EmaiID.
                if (Normalize(searchType) == wordsAndColumns[i])
                {
                    return wordsAndColumns[i + 1];
                }
            }
            // This also covers a null SearchType, which Normalize turns into "" and no word
            // equals.
            throw new ArgumentException("Unknown search type: " + searchType, "SearchType");
        }

        private static string Normalize(string word)
        {
            // ToLowerInvariant keeps the match independent of the current culture.
            return (word ?? "").Replace(" ", "").ToLowerInvariant();
        }

        private static string NameList(string names)
        {
            // Empty entries survive the split. Example: " Ann ,,Bob" becomes "Ann,,Bob".
            return string.Join(",", Array.ConvertAll((names ?? "").Split(','), n => n.Trim()));
        }
        #endregion
    }
}
