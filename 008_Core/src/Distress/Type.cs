/*
 * Describes one distress category: name, measuring unit, export unit, display colour, shortcut key
 * and visibility. Its text form is six fields joined by '+', which ToString writes and the line
 * constructor reads back; that constructor also accepts ',' as separator, and the colour field is
 * written "R-G-B". The other constructors take the values directly and differ only in how the
 * shortcut and visibility are given.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Type = Core.Distress.Type;
using NORRETO;

namespace Core.Distress
{
    public class Type
    {
        private string name = "NULL";
        public string Name { get { return name; } }
        private string unit = "area";
        public string Unit { get { return unit; } }
        private string exportUnit = "area";
        public string ExportUnit { get { return exportUnit; } }
        private Color color = Color.FromArgb(0, 0, 0);
        public Color Color { get { return color; } }
        private Keys shortKey = Keys.A;
        public Keys ShortKey { get { return shortKey; } }
        private bool isVisible = false;
        public bool IsVisible { get { return isVisible; } }
        private const char separator = '+';

        public Type(string line)
        {
            // Commas become '+', so "Crack,length,m,255-0-0,C,show" and
            // "Crack+length+m+255-0-0+C+show" parse the same; a '+' or ',' inside a name shifts
            // every later field.
            line = line.Replace(",", separator.ToString());
            string[] sub = line.Split(separator);
            if (sub.Length >= 6)
            {
                name = sub[0];
                unit = sub[1];
                exportUnit = sub[2];
                string[] colors = sub[3].Split('-');
                // Each colour part must be an integer from 0 to 255; otherwise Convert or
                // Color.FromArgb throws out of the constructor.
                color = Color.FromArgb(Convert.ToInt32(colors[0]), Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]));
                shortKey = Enums.Keys(sub[4]);
                // Substring test, so any text containing "show" counts as visible.
                isVisible = sub[5].Contains("show") ? true : false;
            }
            else if (sub.Length == 1)
            { 
                // A single field is only a name, and the rest keep their defaults (unit "area",
                // black, key A, hidden); two to five fields keep every default, the name "NULL"
                // included.
                name = sub[0];
            }
            else
            {
                isVisible = false;
            }
        }

        public Type(string name, string unit, string exportUnit, Color color, bool visible)
        {
            this.name = name;
            this.unit = unit;
            this.exportUnit = exportUnit;
            this.color = color;
            this.isVisible = visible;
            // The shortcut is the name's first letter in upper case, or "A" for an empty name.
            this.shortKey = Enums.Keys((name.Length > 0) ? name.ToUpper()[0].ToString() : "A");
        }

        public Type(string name, string unit, string exportUnit, Color color, string shortkey, bool visible)
        {
            this.name = name;
            this.unit = unit;
            this.exportUnit = exportUnit;
            this.color = color;
            shortKey = Enums.Keys(shortkey);
            this.isVisible = visible;
        }

        public Type(string name, string unit, string exportUnit, Color color, string shortkey, string visible)
        {
            this.name = name;
            this.unit = unit;
            this.exportUnit = exportUnit;
            this.color = color;
            shortKey = Enums.Keys(shortkey);
            this.isVisible = visible.Contains("show") ? true : false;
        }

        public override string ToString()
        {
            // Writes the six-field '+' form that the line constructor reads.
            return name + separator +
                   unit + separator +
                   exportUnit + separator +
                   color.R + "-" + color.G + "-" + color.B + separator +
                   shortKey + separator +
                   (isVisible ? "show" : "hide");
        }

        public override bool Equals(object obj)
        {
            // Only name and units are compared; colour, key and visibility are ignored. A non-Type
            // or null argument is not equal, and GetHashCode uses the same fields.
            Type type = obj as Type;
            return (type != null && type.name == name && type.unit == unit && type.exportUnit == exportUnit);
        }

        public override int GetHashCode()
        {
            return (name + separator + unit + separator + exportUnit).GetHashCode();
        }
    }
}
