/*
 * Contract for the survey host window. ManagementForm casts its MdiParent to this interface to
 * report each edited route row, and to add history when the form loses focus.
 */
using Core.Devices.Camera;
using Core.Devices.GPS;
using Core.Devices.Gyroscope;
using Core.Devices.IRI;
using Core.Devices.Odometer;
using Core.Devices.Superelevation;
using System.Windows.Forms;
using Core.Enum;
using Core.Devices.Camera.AssetCalibration;
using Core.Data;
using ImageProcessing;
using Core.Project;
using Core.Route;
using Core.Event;

namespace Core {
    public interface InterfaceSurveyMain {
        void RouteManagement(int index, Core.Route.Element routeElement);
        void RouteManagementAddHistory();
    }
}
