namespace VELTEVIA.CommonServicesModule.Constants {
    /// <summary>
    /// The purpose of this class is to allow the developer easy access to the names of the various commands used in the application.
    /// Command names are constant strings that help the developer access the various commands easily.
    /// </summary>
    public class CommandNames : VELTEVIA.Common.Constants.CommandNames {
        /// <summary>
        /// Initializes the <see cref="CommandNames"/> class.
        /// </summary>
        public CommandNames() {
        }
    }
}
