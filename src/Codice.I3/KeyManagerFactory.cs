/*
 * Returns one shared key manager chosen on the first call: the Mac implementation when
 * PlatformIdentifier reports a Mac, otherwise the Windows one.
 */
using Codice.I3;
using Codice.Utils;

namespace Codice.I3
{
    public class KeyManagerFactory
    {
        private static IKeyManager mInstance;
        public static IKeyManager Get()
        {
            if (mInstance == null)
            {
                if (PlatformIdentifier.IsMac())
                {
                    mInstance = new MacKeyManager();
                }
                else
                {
                    mInstance = new WindowsKeyManager();
                }
            }

            return mInstance;
        }
    }
}
