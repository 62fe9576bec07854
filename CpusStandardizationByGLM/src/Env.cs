using System;
using System.IO;
using System.Runtime.Serialization;

using CalroTro.Core;
using CalroTro.Core.Serialization;

namespace CpusStandardizationByGLM
{
	/// <summary>
	/// The program's settings: R's folder, saved as JSON in the user's folder.
	/// </summary>
	[DataContract]
	public class Env
	{
        /// <summary>
        /// Folder of R's programs; "" while unknown.
        /// </summary>
        [DataMember]
        public string RBinPath { get; set; }
        /// <summary>
        /// The program's folder under ApplicationData, with a trailing separator.
        /// </summary>
        public string UserPath
        {
            get
            {
                var path = CalroTro.Core.IO.Path.AppendRootMark(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CpusStandardizationByGLM"));
                Directory.CreateDirectory(path);
                return path;
            }
        }
        private string configFile
        {
            get { return this.UserPath + "config.json"; }
        }
        public Env()
        {
            this.RBinPath = "";
            if (File.Exists(this.configFile)) this.RBinPath = ((Env)JsonSerializer.Read(this.configFile, typeof(Env))).RBinPath;
        }
        public bool RExists()
        {
            return Validation.DirectoryValidation(this.RBinPath);
        }
        public void SaveConfig()
        {
            JsonSerializer.Write(this.configFile, this, typeof(Env));
        }
    }
}
