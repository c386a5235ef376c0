/*
 * Writes survey records as comma-separated text, then opens the finished file with the shell's
 * default handler. SaveaFile writes one project's records, while SaveOneFile writes several
 * projects' records under one header. Both call WriteHeader and then WriteBody. WriteBody numbers
 * rows with a counter passed by ref, so numbering continues across projects. Rows can be limited
 * to route sections, and each optional column is written only when its name appears in headers.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Core.Data;
using Core.Devices.GPS;
using Core.Devices.Odometer;
using Core.Route;
using System.Diagnostics;
using Core.Project;

namespace Core.Export {
    public class WriteFiles {
        public static void SaveaFile(string filename, Label statusLabel, BackgroundWorker backgroundWorker, string exporter, string[] headers, string dataheader, ArrayList datalist, Core.Devices.GPS.Database gpsdb, Core.Devices.Odometer.Database ododb, Core.Route.Database routedb, Info project, bool isExportAllSection, bool isIncludeSurveyDetail) {
            using (StreamWriter stream = new StreamWriter(filename)) {
                WriteHeader(stream, isIncludeSurveyDetail, project, routedb, exporter, headers, dataheader);

                int writei = 1;
                Callback.Label.Text(statusLabel, "Writing File..");
                WriteBody(stream, ref writei, datalist, backgroundWorker, gpsdb, ododb, routedb, project, isExportAllSection, headers);
            }

            // Process.Start runs after the using block has disposed the writer, so the file is
            // complete and closed before it is opened.
            Process.Start(filename);
        }

        public static void SaveOneFile(string filename, Label statusLabel, BackgroundWorker backgroundWorker, string exporter, string[] headers, string dataheader, ArrayList[] datalists, Core.Devices.GPS.Database[] gpsdbs, Core.Devices.Odometer.Database[] ododbs, Core.Route.Database[] routedbs, Info[] projects, bool isExportAllSection, bool isIncludeSurveyDetail) {
            using (StreamWriter stream = new StreamWriter(filename)) {
                // With no projects the file is created empty and still opened. The arrays are read
                // in parallel by index j up to datalists.Length, so every other array must be at
                // least that long.
                if (projects.Length > 0) {
                    // The header and its survey distance come from the first project and its route
                    // database only, even when later projects are appended.
                    WriteHeader(stream, isIncludeSurveyDetail, projects[0], routedbs[0], exporter, headers, dataheader);

                    int writei = 1;
                    for (int j = 0; j < datalists.Length; j++) {
                        Callback.Label.Text(statusLabel, "Writing File " + (j + 1) + "/" + datalists.Length + "..");
                        WriteBody(stream, ref writei, datalists[j], backgroundWorker, gpsdbs[j], ododbs[j], routedbs[j], projects[j], isExportAllSection, headers);
                    }
                }
            }

            Process.Start(filename);
        }

        private static void WriteHeader(StreamWriter stream, bool isIncludeSurveyDetail, Info project, Core.Route.Database routedb, string exporter, string[] headers, string dataheader) {
            if (isIncludeSurveyDetail) {
                stream.Write(project.Text(","));
                // The distance is printed to three decimals, e.g. 12.3456 becomes "12.346 km.".
                stream.Write("Survey Distance:," + routedb.SurveyDistance().ToString("0.000") + " km.\r\n");
                // The date is quoted because long date strings can contain commas, which would
                // otherwise split it into several cells.
                stream.Write("Export Date:,\"" + DateTime.Now.ToLongDateString() + "\"\r\n");
                stream.Write("Exporter:," + exporter + "\r\n\r\n");
            }

            // Header cells follow the order of headers, but WriteBody always writes optional cells
            // in its own fixed order (FrameKey, Link_ID, Distance, STA, Lane, SurveyDate,
            // Latitude, Longitude). Headers must be listed in that order for the columns to line
            // up.
            stream.Write("No,");
            for (int i = 0; i < headers.Length; i++) stream.Write(headers[i] + ",");
            stream.Write(dataheader);
            stream.Write("\r\n");
        }

        private static void WriteBody(StreamWriter stream, ref int writei, ArrayList datalist, BackgroundWorker backgroundWorker, Core.Devices.GPS.Database gpsdb, Core.Devices.Odometer.Database ododb, Core.Route.Database routedb, Info project, bool isExportAllSection, string[] headers) {
            for (int i = 0; i < datalist.Count; i++) {
                // Progress is a percentage of this list only. For example, i = 50 of 200 reports
                // 25, and in SaveOneFile it starts again at 0 for each list.
                backgroundWorker.ReportProgress((int)((double)i / datalist.Count * 100.0));
                AbElement element = (AbElement)datalist[i];

                // The route element looked up for the record's key may be null. In that case the
                // record is kept only when isExportAllSection is set, and its Link_ID and Lane
                // cells are left empty.
                Core.Route.Element routeElement = (Core.Route.Element)routedb.GetUpperBound(element.Key);
                if (isExportAllSection || (routeElement != null && routeElement.isRoute)) {
                    double d1, d2, d3;
                    // Of the three outputs, only d1 and d2 are written, as the latitude and
                    // longitude cells.
                    gpsdb.GetGPSPositiion(element.Key, out d1, out d2, out d3);

                    stream.Write(writei + ",");
                    if (headers.Contains("FrameKey")) stream.Write(element.Key + ",");
                    if (headers.Contains("Link_ID")) stream.Write((routeElement == null ? "" : routeElement.ID) + ",");
                    if (headers.Contains("Distance")) stream.Write(ododb.GetDistance(element.Key).ToString("0.000") + ",");
                    if (headers.Contains("STA")) stream.Write(routedb.GetSTA(ododb, element.Key).ToString("0.000") + ",");
                    if (headers.Contains("Lane")) stream.Write((routeElement == null ? "" : routeElement.Lane) + ",");
                    if (headers.Contains("SurveyDate")) stream.Write(project.SurveyDate() + ",");
                    if (headers.Contains("Latitude")) stream.Write(d1.ToString("0.000000") + ",");
                    if (headers.Contains("Longitude")) stream.Write(d2.ToString("0.000000") + ",");
                    // The record's own data cells come last, after the optional columns, under
                    // dataheader.
                    stream.Write(element.ExportString(null));
                    stream.Write("\r\n");
                    // The row number advances only for rows actually written, so filtered-out
                    // records leave no gaps in the No column.
                    writei++;
                    // Each row is flushed as it is written, so rows already written reach the file
                    // even if a later row fails.
                    stream.Flush();
                }
            }
        }
    }
}
