using System;
using System.Linq;

namespace Utility {
    public class FileVersion {
        private int _major;
        private int _minor;
        private int _build;
        private int _revision;

        public string Filename { get; set; } = string.Empty;
        public Version Version { get; set; }

        public FileVersion(string filename) {
            this.Filename = filename;
            // A name without any V is treated as bare version text. The last dot piece is still
            // dropped, so "1.2.3" gives version 1.2.
            if (!filename.Contains("V")) {
                filename = "V" + filename.Trim();
            }

            // Two parts means exactly one V; any other count throws ArgumentException, and a
            // non-numeric piece makes Convert.ToInt32 throw FormatException.
            string[] file_name_parts = filename.Split(new char[] { 'V' });
            if (file_name_parts != null && file_name_parts.Count() == 2) {
                string[] version_parts = file_name_parts[1].Split(new char[] { '.' });
                if (version_parts != null) {
                    if (version_parts.Count() == 5) {
                        this._major = System.Convert.ToInt32(version_parts[0]);
                        this._minor = System.Convert.ToInt32(version_parts[1]);
                        this._build = System.Convert.ToInt32(version_parts[2]);
                        this._revision = System.Convert.ToInt32(version_parts[3]);
                        this.Version = new Version(this._major, this._minor, this._build, this._revision);
                    } else if (version_parts.Count() == 4) {
                        this._major = System.Convert.ToInt32(version_parts[0]);
                        this._minor = System.Convert.ToInt32(version_parts[1]);
                        this._build = System.Convert.ToInt32(version_parts[2]);
                        this.Version = new Version(this._major, this._minor, this._build);
                    } else if (version_parts.Count() == 3) {
                        this._major = System.Convert.ToInt32(version_parts[0]);
                        this._minor = System.Convert.ToInt32(version_parts[1]);
                        this.Version = new Version(this._major, this._minor);
                    } else {
                        throw new ArgumentException("Wrong Versionstring!");
                    }
                } else {
                    throw new ArgumentException("Wrong Versionstring!");
                }
            } else {
                throw new ArgumentException("Wrong Versionstring!");
            }
        }

        /// <summary>
        /// A tie keeps this object's name. System.Version ranks a missing component below zero, so
        /// 1.2 counts as older than 1.2.0.
        /// </summary>
        public string Latest(FileVersion file_vers) {

            return this.Version < file_vers.Version ? file_vers.Filename : this.Filename;
        }

        public FileVersion LatestObj(FileVersion file_vers) {

            return this.Version < file_vers.Version ? file_vers : this;
        }

    }
}
