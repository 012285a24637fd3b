/*
 * Declares reads of the TPA master, of one TPA by TpaID and of one surveyor by SurvID, plus a
 * read, save and delete of TPA contacts. The save and delete exchange dictionaries of named
 * values, and the delete's input holds only strings.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for third-party administrators, surveyors and TPA contacts.
    /// </summary>
    public interface ITPADAL
    {
        DataTable GetTPAMast();
        DataTable GetTPAMastBYTPAID(int TpaID);
        DataTable GetSurvMastBYSurvID(int SurvID);
        Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara);
        Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara);
        DataTable GetTPAContant(int TPAContID);
    }
}
