namespace VELTEVIA.CommonServicesModule.Constants {
    /// <summary>
    /// Event topics are the events the application may publish or subscribe to, such as Open, Save, or Exit requests.
    /// </summary>
    public class EventTopicNames : VELTEVIA.Common.Constants.EventTopicNames {
        /// <summary>
        /// Adds no topics of its own; every name is inherited from the base class.
        /// </summary>
        public EventTopicNames() {
        }
    }
}
