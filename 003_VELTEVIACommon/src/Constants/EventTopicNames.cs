/*
 * Holds string names of event topics for status and title updates, startup and shutdown, printing,
 * messages from a new instance, payee-rule editing and date changes. Each value equals its field
 * name, and publisher and subscriber must use the same string.
 */
namespace VELTEVIA.Common.Constants
{
    /// <summary>
    /// Functional Purpose: The names of event topics used
    /// throughout the product
    /// </summary>
    public class EventTopicNames
    {
        #region Constants (8)

        public const string StatusUpdate="StatusUpdate";
        public const string TitleUpdate="TitleUpdate";
        public const string FirstTimeAppStart="FirstTimeAppStart";
        public const string MainShellClosing="MainShellClosing";
        public const string ShellLoaded="ShellLoaded";
        public const string PrintRequested="PrintRequested";
        public const string MessageReceivedFromNewInstance="MessageReceivedFromNewInstance";
        public const string EditPayeeRules = "EditPayeeRules";
        public const string DateChanged = "DateChanged";

        #endregion Constants 
    }
}
