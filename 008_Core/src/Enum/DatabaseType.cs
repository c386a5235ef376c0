/*
 * Database kinds; NULL comes first, so it has value 0 and is the default.
 */
namespace Core.Enum {
    public enum DatabaseType {
        NULL,
        Camera,
        GPS,
        Gyroscope,
        IRI,
        Odometer,
        Superelevation,
        Distress,
        Event,
        LongitudinalProfile,
        Project,
        Reference,
        Error,
        Synchronize
    }
}
