using System.Collections.Generic;
using System.Linq;

namespace Scripts
{
    /// <summary>
    /// Base class of the insurer routines: holds the parameters that each routine sets.
    /// </summary>
    public class BaseScript
    {
        public List<KeyValue> parms;

        /// <summary>
        /// The value stored under key, or an empty string where there is none.
        /// </summary>
        public string get(string key)
        {
            KeyValue parm = parms?.FirstOrDefault(p => p.Key == key);
            return parm == null ? "" : parm.Value;
        }
    }
}
