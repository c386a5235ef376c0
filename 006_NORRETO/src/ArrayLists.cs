/*
 * Builds a new ArrayList holding every item of the first list followed by every item of the
 * second, in their original order.
 */
using System.Windows.Forms;
using System.Collections;


namespace NORRETO
{
    public class ArrayLists
    {
        public static ArrayList Concatenate(ArrayList a1, ArrayList a2)
        {
            ArrayList buffer = new ArrayList();
            for (int c = 0; c < a1.Count; c++) buffer.Add(a1[c]);
            for (int c = 0; c < a2.Count; c++) buffer.Add(a2[c]);
            return buffer;
        }
    }
}
