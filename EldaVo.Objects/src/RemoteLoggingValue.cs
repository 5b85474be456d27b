namespace EldaVo.Objects {
    /// <summary>
    /// this is a remote logging value struct that is used when remote logging to object model
    /// has values - observations - that need to be sent to the
    /// object model so that they can be set.
    /// </summary>
    public struct RemoteLoggingValue {
        /// <summary>
        /// value holds the observation to set, and remoteid identifies which remote item it belongs
        /// to. As a struct it is copied by value, and both strings default to null.
        /// </summary>
        public string value;
        public string remoteid;
    }
}
