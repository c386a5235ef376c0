namespace Core.Enum {
    /// <summary>
    /// Survey Status is consists of:
    /// Waiting, Surveying, Done, Pause.
    /// </summary>
    public enum ProjectStatusEnum {
        /// <summary>
        /// NULL is last, so an unset status reads as Waiting.
        /// </summary>
        Waiting, Surveying, Done, Pause, NULL
    }
}
