namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// One named value handed to the data layer, bound to its command as @Name.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
