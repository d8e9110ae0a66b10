using System;
using VELTEVIA.Common.Constants;

namespace VELTEVIA.Common
{
    /// <summary>
    /// Functional Purpose: This class has two static variables on it that represent
    /// the current licensing state of the application.  It fires events when the
    /// license state changes to other parts of the app.  It is all static because there 
    /// is generally only one license and it will be constantly accessed throughout the
    /// application.
    /// </summary>
    public static class Licensing
    {
        // Public Events (1) 

        /// <summary>
        /// Functional Purpose: Fires when the IsEvaluation property changes.
        /// </summary>
        public static event EventHandler IsEvaluationChanged;

        // Public Properties (2) 
        private static bool isEvaluation = true;

        /// <summary>
        /// Functional Purpose: If true, this is an evaluation version of the software.
        /// This is a static member so it will be accessible by code throughout the
        /// whole application.  It will be true by default, though.
        /// </summary>
        public static bool IsEvaluation
        {
            get
            {
                return Licensing.isEvaluation;
            }
            set
            {
                // The event fires only on a real change, with a null sender because the class is
                // static. Whenever the value set is false, even if unchanged, ExpirationDate is
                // cleared afterwards. Handlers running during the event still see the old date.
                if (Licensing.isEvaluation != value)
                {
                    Licensing.isEvaluation = value;
                    if (Licensing.IsEvaluationChanged != null)
                        Licensing.IsEvaluationChanged(null, EventArgs.Empty);
                }
                //Reset the expiration date
                if (!isEvaluation)
                    ExpirationDate = null;
            }
        }

        /// <summary>
        /// Null means no expiry. The program starts as an evaluation with no date, and setting the
        /// date raises no event.
        /// </summary>
        private static DateTime? expirationDate = null;
        /// <summary>
        /// If this is null, it has no expiration date.
        /// </summary>
        public static DateTime? ExpirationDate
        {
            get { return expirationDate; }
            set { expirationDate = value; }
        }
    }
}
