/*
 * Stores errors as database elements. ErrorLogElement joins an error's message, source and stack
 * trace with '$' and is keyed by the tick count at creation; its second constructor rebuilds one
 * from stored key and message text. ErrorLog is the AbDatabase for .log files that builds these
 * elements from split lines and creates the file when it is missing.
 */
using System;
using System.Collections.Generic;
using Core.Data;

namespace Core.Project
{
    internal class ErrorLogElement : AbElement
    {
        public ErrorLogElement(string emessage, string esource, string estacktrace)
        {
            // Two errors created within the same tick get the same key.
            this.key = DateTime.Now.Ticks;
            this.emessage = emessage;
            this.esource = esource;
            this.estacktrace = estacktrace;
            ComposeMessage();
        }

        public ErrorLogElement(string key, string message)
        {
            // The key text must parse as a 64-bit integer, or Convert throws.
            this.key = Convert.ToInt64(key);
            this.message = message;
            DecomposeMessage();
        }

        public override string ComposeMessage()
        {
            return message = emessage + "$" + esource + "$" + estacktrace;
        }

        public override void DecomposeMessage()
        {
            // Parts are read by position, so the message needs at least three '$'-separated parts
            // or indexing throws.
            string[] s = message.Split('$');
            emessage = s[0];
            esource = s[1];
            estacktrace = s[2];
        }

        protected override string MessageHeader()
        {
            return "Error Message $ Error Source $ Error StackTrace";
        }
        private string emessage, esource, estacktrace;


        public override string ExportString(object[] objects)
        {
            throw new NotSupportedException();
        }

        public override string ExportHeader()
        {
            throw new NotSupportedException();
        }

    }


    public class ErrorLog : AbDatabase
    {
        public ErrorLog()
            : base()
        {
            this.description = "This file contains Error Log.";
        }

        public override System.Drawing.Bitmap Icon
        {
            get
            {
                // Loads ico_error.png from the program's startup folder on every access.
                return Drawing.Images.Open(System.Windows.Forms.Application.StartupPath + "\\ico_error.png"); 
            }
        }

        public override AbElement ElementExample
        {
            get { return new Element(0); }
        }

        public override Core.Enum.DatabaseType DatabaseType
        {
            get { return Core.Enum.DatabaseType.Error; }
        }

        public override string Extension
        {
            get { return ".log"; }
        }

        public override void Config(Dictionary<string, string> prop)
        {
            throw new NotSupportedException();
        }

        protected override void SetInitValue(string[] substring)
        {
            // substring[0] holds the key and substring[1] the joined message.
            initValue = new ErrorLogElement(substring[0], substring[1]);
        }


        protected override bool SetElement(int index)
        {
            throw new NotSupportedException();
        }

        protected override bool SetElement(string[] substring)
        {
            try
            {
                // Here substring[0] is the element index, [1] the key and [2] the message; any
                // parse or index failure yields false instead of an exception.
                Set(Convert.ToInt32(substring[0]), new ErrorLogElement(substring[1], substring[2]));
                return true;
            }
            catch { return false; }
        }

        protected override bool SetElement2(string line)
        {
            return true;
        }

        protected override void ConvertDatabase()
        {
        }

        protected override bool DatabaseExtraSetting()
        {
            return true;
        }

        protected override void DatabaseExtraSetting2()
        { 
        }


        protected override bool FileNotExisted()
        {
            // Creates an empty log at the expected path and reports success, so a missing log file
            // is not an error.
            New(fileInfo.FullName);

            return true;            
        }



        public override void ClearExtraSetting()
        {
        }
    }
}
