/*
 * Records opened project files in History.txt, each file name keyed to its last access time, and
 * holds one project list window shared by all callers. Track quick-opens only files already in the
 * history.
 */
using System;
using System.Collections.Generic;

using FENNEVAN;
using POP.Project;

namespace POP.History
{
    public class Projects
    {
        static FENNEVAN.Configurations list = new FENNEVAN.Configurations(Core.Configuration.AppDataFolder + "History.txt");

        static ProjectListForm form = null;

        /// <summary>
        /// An existing list window is reused and only gets a new MDI parent; the track argument
        /// reaches only a newly created window.
        /// </summary>
        public static void Form(System.Windows.Forms.Form mdiparents, POP.Project.Track track)
        {
            if (form == null || form.IsDisposed)
                form = new ProjectListForm(track);
            form.MdiParent = mdiparents;
            form.Show();
            form.Activate();
        }
        
        public static void Add(string filename)
        {
            list.Set(filename, NORRETO.DateTime.ToString());
        }

        public static string[] List
        {
            get
            {
                return list.KeysList;
            }
        }

        public static bool Contain(string filename)
        {
            return list.ContainKey(filename);
        }

        public static bool Remove(string filename)
        {
            if (list.ContainKey(filename))
            {
                list.Delete(filename);
                return true;
            }
            return false;
        }

        public static string LastAccess(string filename)
        {
            // Files not in the history give "Never"; otherwise the stored time text is parsed back
            // and the elapsed time gets " ago" appended.
            if (list.ContainKey(filename))
                return NORRETO.DateTime.TimeSpend(NORRETO.DateTime.FromString(list.Get(filename))) + " ago";
            return "Never";
        }

        public static POP.Project.Track Track(string filename, System.ComponentModel.BackgroundWorker worker)
        {
            // Returns null for files not in the history; the worker is passed on to QuickOpen.
            if (list.ContainKey(filename))
            {

                POP.Project.Track track = new POP.Project.Track();

                track.QuickOpen(filename, worker);

                return track;
            }
            return null;
        }
    }
}
