namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// The ActiID values of a product's premium calculation steps.
    /// </summary>
    public enum ActivityID
    {
        Parameter = 2,
        VolunDeductibleDisc = 4,
        CoPayment = 5,
        FamilyDisc = 6
    }
}
