/*
 * Declares the state the form's handlers share: the R engine, plus the input folder, source
 * workbook and output CSV paths that import sets and later steps read.
 */
using System.Windows.Forms;

using Microsoft.Win32;

using RDotNet;
using DocX=Novacode.DocX;
using XLWorkbook=ClosedXML.Excel.XLWorkbook;

using CalroTro.Core.IO;

namespace CpusStandardizationByGLM
{
	public partial class frmMain : Form
	{
        private Env env_;
        private string inputPath_;
        private string outCsv1_;
        private string outCsv2_;
        private string originalFile_;
        /// <summary>
        /// Stays null if R fails to start; it is disposed when the form closes.
        /// </summary>
        private REngine rEngine_;
    }
}
