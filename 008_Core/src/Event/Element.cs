/*
 * Holds a key-press event as text of the form "<Keys name>: <message>" together with a long key.
 * The Keys-based constructors build eventMessage and copy it into message through ComposeMessage.
 * The string-based constructor parses the key and copies message back into eventMessage through
 * DecomposeMessage. GPSColor assigns each distinct message a color, which is kept in ColorList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drawing;

namespace Core.Event
{
    public class Element : Core.Data.AbElement
    {
        private string eventMessage;

        public string EventMessage
        {
            get
            {
                return eventMessage;
            }
        }

        public Element(System.Windows.Forms.Keys key, string eventMessage)
        {
            this.key = DateTime.Now.Ticks;
            // For example, Keys.F5 with "Start" gives "F5: Start".
            this.eventMessage = key.ToString() + ": " + eventMessage;
            this.ComposeMessage();
        }

        public Element(Int64 key, Keys eventkey, string eventMessage)
        {
            this.key = key;
            this.eventMessage = eventkey.ToString() + ": " + eventMessage;
            this.ComposeMessage();
        }

        public Element(string key, string message)
        {
            // A key string that is not a whole number makes Convert.ToInt64 throw.
            this.key = Convert.ToInt64(key);
            this.message = message;
            this.DecomposeMessage();
        }

        public override string ComposeMessage()
        {
            return message = eventMessage;
        }

        public override void DecomposeMessage()
        {
            eventMessage = message;
        }

        protected override string MessageHeader()
        {
            return "EventMessage";
        }

        public override string ExportString(object[] objects)
        {
            return message;
        }

        public override string ExportHeader()
        {
            return "Message";
        }

        public int GetFunctionKey()
        {
            if (message.Contains(":"))
            {
                string temp = message;
                string s = temp.Split(':')[0];
                // Takes the text before the first colon and drops its first character, so "F5:
                // Start" gives 5. A name like "A" leaves an empty string, which makes
                // Convert.ToInt32 throw.
                return Convert.ToInt32(s.Remove(0, 1));
            }
            else
                return 1;
            
        }

        public override string GPSMessage
        {
            get
            {
                return message;
            }
        }

        public override System.Drawing.Color GPSColor
        {
            get
            {
                // A color is made once per distinct message by Colors.NewColor, which is given the
                // colors already stored plus Gray and Blue. Later calls return the stored color.
                if (!ColorList.ContainsKey(GPSMessage))
                {
                    Color color = Colors.NewColor(ColorList.Values, new Color[] { Color.Gray, Color.Blue });
                    ColorList.Add(GPSMessage, color);
                }
                return ColorList[GPSMessage];
            }
        }

    }
}
