/*
 * Enumeration of data types; underlying values run 0 to 4 in declared order.
 */
namespace Core.Enum {
    public enum DataType {
        ROSY, ARRB, IMAGES, CSV, NULL
    }
}
