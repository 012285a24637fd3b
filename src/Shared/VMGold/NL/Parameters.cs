using System.Collections.Generic;

namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// The named values of one data-layer call; a value is read back by its name.
    /// </summary>
    public class Parameters : List<Parameter>
    {
        public object this[string name]
        {
            get
            {
                Parameter parameter = Find(p => string.Equals(p.Name, name, System.StringComparison.OrdinalIgnoreCase));
                return parameter == null ? null : parameter.Value;
            }
        }
    }
}
