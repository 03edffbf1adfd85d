namespace ObjectOrientedJNI {
    /// <summary>
    /// The legal enumerated values for the Java Runtime Environment Provider
    /// </summary>
    public enum JREProvider {
        /// <summary>
        /// NONE is 0, the default value of the enum.
        /// </summary>
        MS = 3,
        IBM = 2,
        SUN = 1,
        NONE = 0
    }
}
