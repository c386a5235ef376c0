/*
 * Contract a host window implements to handle event clicks and to jump to a distance, a coordinate
 * or a key.
 */
using Core.Event;
using System.Drawing;

namespace Core {
    public interface InterfacePopMain {
        void EventClick(Core.Event.Event form, int index);
        void SetOdoSelectedDistance(double distance);
        void Goto(double distance);
        void Goto(PointF gpsCoordinate);
        void Goto(long key);
    }
}
