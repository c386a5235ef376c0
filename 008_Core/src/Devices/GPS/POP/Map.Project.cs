/*
 * Builds a track's map on its survey GPS database, layering the route and event databases when
 * they exist; without GPS data nothing is initialised and the stored track is cleared.
 */
using System.Windows.Forms;

using Core.Project;

namespace Core.Devices.GPS.POP
{
    class Map: AbMap
    {
        Core.Project.AbTrack2 track = null;
        public Map(int width,int height, AbTrack2 track)
        {
            this.track = track;
            if (track.SurveyDatabase.GPSDB != null)
            {
                Initial(width, height, track.SurveyDatabase.GPSDB);
                
                if (track.SurveyDatabase.RouteDB != null)
                    AddLayer(track.SurveyDatabase.RouteDB);
                if (track.SurveyDatabase.EventDB != null)
                    AddLayer(track.SurveyDatabase.EventDB);
            }
            else
                this.track = null;
        }
    }
}
