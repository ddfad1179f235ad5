/*
 * Keeps the label for each message box button in a hashtable keyed by button, with one shared
 * default instance created on first use. The constructor fills seven keys from a small built-in
 * table that picks Spanish or English by the current thread's culture at that moment. Later
 * SetButtonText calls replace labels one by one. Callers read labels with GetButtonText and a
 * button size setting through ButtonSizeMode.
 */
#region Using directives

using System.Threading;
using System.Collections;
using System.Windows.Forms;

#endregion

namespace Codice.I3
{
    public class MessageBoxButtonsText
    {
        //////////////////////////////////////////////////////////////////////
        // MessageBoxButtonsText: Methods

        /// <summary>
        /// Labels for MessageBox buttons.
        /// </summary>
        public static MessageBoxButtonsText DefaultText
        {
            get
            {
                // Created on first access and then reused, so the labels follow the culture of the
                // thread that first reads this property.
                if (mDefault == null)
                    mDefault = new MessageBoxButtonsText();

                return mDefault;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxButtonsText"/> class.
        /// </summary>
        public MessageBoxButtonsText()
        {
            mButtonsTextMappings = new Hashtable();
            mSizeMode = EnumMessageBoxButtonsSizeMode.Default;

            // Each label goes through SetButtonText, so all seven keys exist once construction
            // finishes.
            SetButtonText(EnumMessageBoxButtons.Abort, GetResourceString("ABORT"));
            SetButtonText(EnumMessageBoxButtons.Retry, GetResourceString("RETRY"));
            SetButtonText(EnumMessageBoxButtons.Ignore, GetResourceString("IGNORE"));
            SetButtonText(EnumMessageBoxButtons.Ok, GetResourceString("OK"));
            SetButtonText(EnumMessageBoxButtons.Cancel, GetResourceString("CANCEL"));
            SetButtonText(EnumMessageBoxButtons.Yes, GetResourceString("YES"));
            SetButtonText(EnumMessageBoxButtons.No, GetResourceString("NO"));
        }

        //////////////////////////////////////////////////////////////////////
        // MessageBoxButtonsText: Methods

        /// <summary>
        /// Sets the button text.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The text.</param>
        public void SetButtonText(
            EnumMessageBoxButtons key,
            string text)
        {
            // Adds a missing key or overwrites an existing one, so setting a key twice keeps the
            // last text.
            if (!mButtonsTextMappings.ContainsKey(key))
                mButtonsTextMappings.Add(key, text);
            else
                mButtonsTextMappings[key] = text;
        }

        /// <summary>
        /// Gets the button text.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetButtonText(
            EnumMessageBoxButtons key)
        {
            // An unknown key gives an empty string rather than null or an exception.
            if (!mButtonsTextMappings.ContainsKey(key))
                return string.Empty;
            else
                return (string)mButtonsTextMappings[key];
        }

        /// <summary>
        /// Gets the resource string.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private string GetResourceString(string key)
        {
            // Only the two-letter language is compared, so any Spanish culture, such as es-MX,
            // gets the Spanish labels and every other language gets English.
            string language = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

            switch (key)
            {
                case "ABORT":

                    if (language == "es")
                        return "Abortar";

                    return "Abort";

                case "RETRY":

                    if (language == "es")
                        return "Reintentar";

                    return "Retry";

                case "IGNORE":

                    if (language == "es")
                        return "Ignorar";

                    return "Ignore";

                case "OK":

                    if (language == "es")
                        return "Aceptar";

                    return "Ok";

                case "CANCEL":

                    if (language == "es")
                        return "Cancelar";

                    return "Cancel";

                case "YES":

                    if (language == "es")
                        return "Sí";

                    return "Yes";

                case "NO":

                    // Returned for every culture, since the word is the same in both languages.
                    return "No";
            }

            // A key outside the table is returned unchanged as its own label.
            return key;
        }

        //////////////////////////////////////////////////////////////////////
        // MessageBoxButtonsText: Variables

        private static MessageBoxButtonsText mDefault = null;

        public EnumMessageBoxButtonsSizeMode ButtonSizeMode { get { return mSizeMode; } set { mSizeMode = value; } }

        //////////////////////////////////////////////////////////////////////
        // MessageBoxButtonsText: Variables

        private Hashtable mButtonsTextMappings;
        private EnumMessageBoxButtonsSizeMode mSizeMode;
    }
}
