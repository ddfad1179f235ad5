namespace Codice.I3
{
    #region Using directives

    using System.Collections;

    using Codice.Utils;

    #endregion

    /// <summary>
    /// Defines the actions to be triggered on an
    /// <see cref="I3ExtendedLabel"/>.
    /// </summary>
    public class I3ExtendedLabelActions
    {
        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public I3ExtendedLabelActions()
        {
            mActions = new Hashtable();
            KeysSorted = new ArrayList();
        }

        /// <summary>
        /// Adds a new action to this class.
        /// </summary>
        /// <param name="linkKey">The key of the action</param>
        /// <param name="action">
        /// The <see cref="LinkLabelAction">LinkLabelAction</see>
        /// to be added</param>
        public void AddAction(string linkKey, LinkLabelAction action)
        {
            // KeysSorted keeps keys in first-insertion order. Re-adding a key replaces its action
            // without moving or duplicating the key. A null key is rejected by Hashtable.
            if (!mActions.ContainsKey(linkKey))
                KeysSorted.Add(linkKey);
            mActions[linkKey] = action;
        }

        /// <summary>
        /// Gets an action defined in this class.
        /// </summary>
        /// <param name="linkKey">The key of the action to get</param>
        /// <returns>The required
        /// <see cref="LinkLabelAction">LinkLabelAction</see></returns>
        public LinkLabelAction GetAction(string linkKey)
        {
            // An unknown key yields null.
            if (!mActions.ContainsKey(linkKey))
                return null;
            return mActions[linkKey] as LinkLabelAction;
        }

        /// <summary>Keys sorted</summary>
        public IList KeysSorted;

        /// <summary>Hashtable of <see cref="LinkLabelAction"/></summary>
        private Hashtable mActions;
    }
}
