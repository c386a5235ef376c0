/*
 * Error kinds; the default value is OpenCorruptedFile, since NULL comes last.
 */
namespace Core.Enum {
    public enum Error {
        OpenCorruptedFile, OpenOldVersion, FileNotFound, OpenHeader, DataTypeNotFound, NULL
    }
}
