using System;
using System.Collections.Generic;
using System.Drawing;

namespace Core.Data
{
    /// <summary>
    /// Base of every record: a tick key and the message its subclass composes. A database saves
    /// it as "key|message" behind the record's index.
    /// </summary>
    public abstract class AbElement
    {
        protected long key;
        protected string message = "";

        /// <summary>
        /// Colours handed out on the map, by name, shared by every element.
        /// </summary>
        public static Dictionary<string, Color> ColorList = new Dictionary<string, Color>();

        public static void ClearColor()
        {
            ColorList.Clear();
        }

        public long Key { get { return key; } }

        public string SaveString { get { return key + "|" + ComposeMessage(); } }

        public abstract string ComposeMessage();
        public abstract void DecomposeMessage();

        protected virtual string MessageHeader()
        {
            return "Message";
        }

        public virtual string ExportHeader()
        {
            return MessageHeader();
        }

        public virtual string ExportString(object[] objects)
        {
            return message;
        }

        /// <summary>
        /// Transparent: the map draws nothing for this element.
        /// </summary>
        public virtual Color GPSColor { get { return Color.Transparent; } }

        public virtual Size GPSSize { get { return new Size(3, 3); } }

        /// <summary>
        /// "": no text beside the point on the map.
        /// </summary>
        public virtual string GPSMessage { get { return ""; } }
    }
}
