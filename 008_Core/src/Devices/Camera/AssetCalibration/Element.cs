/*
 * Parses one text line into either a line calibration element or a depth calibration element by
 * counting its fields, and writes it back out through the wrapped element's ToString.
 */
using System;

namespace Core.Devices.Camera.AssetCalibration {
    public class Element {
        private int type = -1;
        private Object element = null;

        public Element(String text) {
            String[] s = text.Split(new LineElement().Separater);
            // Six ':'-separated fields match the LineElement text layout; anything else falls
            // through to the depth check.
            if (s.Length == 6) {
                type = 0;
                element = new LineElement(text);
            }
            else {
                s = text.Split(new DepthElement().Separater);
                if (s.Length == 3) {
                    type = 1;
                    element = new DepthElement(text);
                }
            }
        }

        public Type Type {
            get { return element.GetType(); }
        }

        public override String ToString() {
            switch (type) {
                case 0: return ((LineElement)element).ToString();
                case 1: return ((DepthElement)element).ToString();
                // Text that matched neither layout leaves type at -1, so it formats as an empty
                // string.
                default: return "";
            }
        }
    }
}
