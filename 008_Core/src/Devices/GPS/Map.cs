/*
 * Builds a map of a given width and height from one GPS database, and lets further databases be
 * added as layers named after each database.
 */
using System.Windows.Forms;

using Core.Project;

namespace Core.Devices.GPS
{
    public class Map : AbMap
    {
        public Map(int width, int height, Database database)
        {
            Initial(width, height, database);
        }

        public void Add(Core.Data.AbDatabase database)
        {
            AddLayer(database.Name, database.Datalist);
        }
    }
}
