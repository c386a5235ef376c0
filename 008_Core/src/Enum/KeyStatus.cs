namespace Core.Enum {
    /// <summary>
    /// The codes of InstallationKey.IsValidActivateKey2.
    /// </summary>
    public static class KeyStatus {
        public const int Valid = 0;
    }
}
