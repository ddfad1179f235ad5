using System;

namespace Codice.Utils
{
    /// <summary>
    /// Checks the conditions the code relies on.
    /// </summary>
    public class CodiceAssert
    {
        public static void IsNotNull(object obj, string message)
        {
            // The parameter name is null, so the message alone describes the failure.
            if (obj == null)
                throw new ArgumentNullException(null, message);
        }
    }
}
