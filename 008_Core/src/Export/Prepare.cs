/*
 * Checks that a track has GPS, odometer and reference route databases and project info, then opens
 * all four. If any is missing it returns false and opens none; an entry of another type registered
 * under one of these names makes its cast throw.
 */
using System;
using Core.Project;
using Core.Devices.GPS;

namespace Core.Export
{
    public class Prepare
    {
        public static bool CheckTrack(AbTrack2 track)
        {
            Database gpsDB = (Database)track.SurveyDatabase.Get(Enum.DatabaseType.GPS.ToString());
            Devices.Odometer.Database odoDB = (Devices.Odometer.Database)track.SurveyDatabase.Get(Enum.DatabaseType.Odometer.ToString());
            Route.Database routeDB = (Route.Database)track.SurveyDatabase.Get(Enum.DatabaseType.Reference.ToString());
            Project.Info proInfo = track.ProjectInfo;
            if (gpsDB == null || odoDB == null || routeDB == null || proInfo == null)
                return false;
            gpsDB.Open();
            odoDB.Open();
            routeDB.Open();
            proInfo.Open();
            return true;
        }
    }
}
