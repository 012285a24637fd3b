namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// The kinds of record that CompanyBL.DeleteData removes; its Parameters name the record by its key:
    /// InsuID, DocuID, PoliID, PoliMembID, EndoID, MembID, ClaimID or LICQuotID.
    /// </summary>
    public enum NLDeleteType
    {
        Company,
        Document,
        Policy,
        PolicyMember,
        Endorsement,
        Customer,
        Claim,
        LICQuote
    }
}
