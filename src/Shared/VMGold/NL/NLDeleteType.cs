namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// The kinds of record that CompanyBL.DeleteData removes.
    /// </summary>
    public enum NLDeleteType
    {
    }
}
