/*
 * Picks random RGB colors that stay visibly apart from Default.ControlColor and from a set of
 * colors already in use. Each NewColor overload reshapes its input and ends in NewColor(object).
 * That method redraws a candidate until it passes Compare against the control color and against
 * every entry. Compare treats a summed channel distance under 150 as too close. One static Random
 * feeds every draw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Drawing
{
    public class Colors : Default
    {
        static Random random = new Random();

        public static Color NewColor(ArrayList colorarray)
        {
            return NewColor((object)colorarray.ToArray());
        }

        public static Color NewColor(Color[] colorList)
        {
            // The colors are boxed into an object array because NewColor(object) casts its
            // argument to object[], and a Color[] cannot be cast that way since Color is a value
            // type.
            object[] a = new object[colorList.Length];
            for (int c = 0; c < colorList.Length; c++)
            {
                a[c] = colorList[c];
            }
            return NewColor((object)a);
        }

        public static Color NewColor(Dictionary<string, Color>.ValueCollection valueList, Color[] colorList2)
        {
            Color[] a = new Color[valueList.Count + colorList2.Length];
            colorList2.CopyTo(a,0);
            valueList.CopyTo(a, colorList2.Length);
            return NewColor(a);
        }

        public static Color NewColor(object colorList)
        {
            Color newcolor;
            while(true)
            {
                // Next(255) yields 0 to 254 per channel, so a channel value of 255 is never drawn.
                newcolor = Color.FromArgb(random.Next(255), random.Next(255), random.Next(255));
                if(Compare(newcolor, Default.ControlColor))
                {
                    continue;
                }

                if(colorList != null)
                {
                    bool similar = false;
                    foreach(Color color in (object[]) colorList)
                    {
                        if(Compare(color, newcolor))
                        {
                            similar = true;
                            break;
                        }
                    }
                    if(similar)
                    {
                        continue;
                    }
                }
                break;
            }

            return newcolor;
        }

        public static Color NewColor(Dictionary<string, Color>.ValueCollection valueList)
        {
            return NewColor(valueList, new Color[0]);
        }

        public static bool Compare(Color c1, Color c2)
        {
            int diff = 0;
            // Example: (255,0,0) against (200,40,30) gives 55+40+30 = 125, which is under 150, so
            // the two count as similar.
            diff += Math.Abs(c1.R - c2.R);
            diff += Math.Abs(c1.G - c2.G);
            diff += Math.Abs(c1.B - c2.B);
            return diff < 150;
        }
    }
}
