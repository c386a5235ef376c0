namespace Core.Enum {
    /// <summary>
    /// The codes of InstallationKey.IsValidActivateKey2.
    /// </summary>
    public static class KeyStatus {
        public const int Valid = 0;
        public const int InvalidKey = 1;
        public const int Expired = 2;
        public const int InvalidHardware = 3;
        public const int NoPlugin = 4;
    }
}
