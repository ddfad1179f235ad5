namespace Codice.I3
{
    #region Using directives

    using System;

    using Codice.Utils;

    #endregion

    /// <summary>
    /// Defines an action that can be triggered from
    /// an <see cref="I3ExtendedLabel">
    /// I3ExtendedLabel</see> instance.
    /// </summary>
    public class LinkLabelAction
    {
        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="parameters"></param>
        public LinkLabelAction(Delegate action, params object[] parameters)
        {
            // Both arguments are checked here, when the action is built, and not later when it
            // runs.
            CodiceAssert.IsNotNull(action, "Action delegate cannot be null");
            CodiceAssert.IsNotNull(parameters, "Parameters cannot be null");

            mDelegate = action;
            mParameters = parameters;
        }

        /// <summary>
        /// Invokes the <see cref="LinkLabelAction">LinkLabelAction</see>'s
        /// action <see cref="System.Delegate">Delegate</see>
        /// with its parameters.
        /// </summary>
        /// <returns>The value returned by the
        /// <see cref="System.Delegate">Delegate</see>.
        /// </returns>
        public Object ExecuteAction()
        {
            // DynamicInvoke binds late, so the number and types of the parameters are checked only
            // at this call. An exception thrown by the delegate arrives wrapped in a
            // TargetInvocationException.
            return mDelegate.DynamicInvoke(mParameters);
        }

        /// <summary>Action delegate</summary>
        private Delegate mDelegate;
        /// <summary>Array of parameters for the action delegate</summary>
        private object[] mParameters;
    }
}
