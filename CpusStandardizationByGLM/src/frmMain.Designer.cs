using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using Microsoft.Win32;

using RDotNet;
using DocX=Novacode.DocX;
using XLWorkbook=ClosedXML.Excel.XLWorkbook;

using CalroTro.Core.IO;

namespace CpusStandardizationByGLM
{
	partial class frmMain
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnOutput = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRPath = new System.Windows.Forms.Button();
            this.txtRPath = new System.Windows.Forms.TextBox();
            this.lblCalibri = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.DeepSkyBlue;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnOutput
            // 
            this.btnOutput.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.btnOutput, "btnOutput");
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.UseVisualStyleBackColor = false;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRPath);
            this.groupBox1.Controls.Add(this.txtRPath);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnRPath
            // 
            resources.ApplyResources(this.btnRPath, "btnRPath");
            this.btnRPath.Name = "btnRPath";
            this.btnRPath.UseVisualStyleBackColor = true;
            this.btnRPath.Click += new System.EventHandler(this.btnRPath_Click);
            // 
            // txtRPath
            // 
            resources.ApplyResources(this.txtRPath, "txtRPath");
            this.txtRPath.Name = "txtRPath";
            this.txtRPath.ReadOnly = true;
            // 
            // lblCalibri
            // 
            resources.ApplyResources(this.lblCalibri, "lblCalibri");
            this.lblCalibri.Name = "lblCalibri";
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCalibri);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Label label1;
        private Label label2;
        private Button btnImport;
        private Button btnRun;
        private Button btnOutput;
        private Label lblMsg;
        private GroupBox groupBox1;
        private Button btnRPath;
        private TextBox txtRPath;
        private Label lblCalibri;
		public frmMain()
		{
			InitializeComponent();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            this.env_ = new Env();
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Excel Workbook(*.xlsx)|*.xlsx";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.originalFile_ = ofd.FileName;
                    this.inputPath_ = CalroTro.Core.IO.Path.AppendRootMark(System.IO.Path.GetDirectoryName(ofd.FileName));
                    this.Enabled = false;
                    this.lblMsg.Text = "convert xlsx file to tab separated file ...";
                    Application.DoEvents();

                    convertToTsv(ofd.FileName);

                    this.Enabled = true;
                }
            }
        }

        private void convertToTsv(string xlsxFile)
        {
            XLWorkbook xlws = null;
            try
            {
                xlws = new XLWorkbook(xlsxFile);
                var ws = xlws.Worksheets.First();

                var firstRow = ws.FirstRowUsed();
                var lastRow = ws.LastRowUsed();
                var rows = ws.Rows(firstRow.RowNumber(), lastRow.RowNumber());
                using (var afw = new AsciiFileWriter(this.inputPath_ + "input.txt"))
                {
                    foreach (var row in rows)
                    {
                        var items = new List<string>();
                        var firstCell = row.FirstCellUsed();
                        if (firstCell == null) break;
                        var lastCell = row.LastCellUsed();
                        var cols = row.Cells(firstCell.Address.ColumnNumber, lastCell.Address.ColumnNumber);
                        var isBreak = true;
                        foreach (var col in cols)
                        {
                            var cell = col.GetString().Trim();
                            if (cell.Equals("")) break;
                            items.Add(cell);
                            isBreak = false;
                        }
                        if (isBreak) break;
                        afw.StreamWriter.WriteLine(string.Join("\t", items.ToArray()));
                    }
                }
                this.outCsv1_ = this.inputPath_ + "ANOVA and r2 KAW with NA year.csv";
                this.outCsv2_ = this.inputPath_ + "Standardized CPUE0.1mean(CPUE) KAW with NA year.csv";
                this.setButtonEnable(this.btnRun, true);
                this.setButtonEnable(this.btnOutput, false);
                this.lblMsg.Text = "convert finished. please Run GLM.";
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                this.lblMsg.Text = "convert error";
                Application.DoEvents();
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (xlws != null) xlws.Dispose();
            }
        }
        private bool initializeR()
        {
            this.Enabled = false;
            var flag = false;
            if (!this.env_.RExists())
            {
                if(!this.checkRWithEnv())
                {
                    if (!this.checkRWithRegistry())
                    {
                        this.checkRWithSearch();
                    }
                }
            }
            if (this.env_.RExists())
            {
                try
                {
                    this.setREnv();
                    var di = new DirectoryInfo(env_.RBinPath);
                    REngine.SetEnvironmentVariables(env_.RBinPath, di.Parent.Parent.FullName);
                    this.rEngine_ = REngine.GetInstance();
                    this.rEngine_.Initialize();
                    flag = true;
                    this.txtRPath.Text = this.env_.RBinPath;
                    this.lblMsg.Text = "R software is found.";
                } catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    this.rEngine_ = null;
                }
            }
            else
            {
                this.txtRPath.Text = "";
                this.lblMsg.Text = "R software is not found!!!";
            }
            this.Enabled = true;
            return flag;
        }
        private bool checkRWithRegistry()
        {
            try
            {
                this.lblMsg.Text = "search 'R' from registry keys...";
                Application.DoEvents();

                using (var regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\R-core\R"))
                {
                    if (regKey != null)
                    {
                        var installPath = (string)regKey.GetValue("InstallPath");
                        this.env_.RBinPath = Environment.Is64BitProcess ? (installPath + @"\bin\x64") : (installPath + @"\bin\i386");
                        this.env_.RBinPath = CalroTro.Core.IO.Path.AppendRootMark(this.env_.RBinPath);
                    }
                }
            }catch (Exception ex){ Console.WriteLine(ex.Message); }

            var flag = false;
            if (this.env_.RExists())
            {
                this.env_.SaveConfig();
                flag = true;
            } else
            {
                this.env_.RBinPath = "";
            }
            return flag;
        }
        private bool checkRWithEnv()
        {
            this.lblMsg.Text = "search 'R' from Environment Variables...";
            Application.DoEvents();
            var pathEnv = Environment.GetEnvironmentVariable("PATH");
            Regex rx = new Regex(@"\\R\\", RegexOptions.IgnoreCase);
            if (rx.IsMatch(pathEnv))
            {
                var paths = pathEnv.Split(System.IO.Path.PathSeparator);
                foreach(var s in paths)
                {
                    Application.DoEvents();
                    if (rx.IsMatch(s))
                    {
                        this.env_.RBinPath = s;
                        break;
                    }
                }
            }
            var flag = false;
            if(this.env_.RExists())
            {
                this.env_.SaveConfig();
                flag = true;
            }else
            {
                this.env_.RBinPath = "";
            }
            return flag;
        }
        private void setREnv()
        {
            var pathEnv = Environment.GetEnvironmentVariable("PATH");
            if(pathEnv.Contains(this.env_.RBinPath)==false)
            {
                Environment.SetEnvironmentVariable("PATH", pathEnv + System.IO.Path.PathSeparator + this.env_.RBinPath, EnvironmentVariableTarget.Process);
            }
        }
        private bool checkRWithSearch()
        {
            this.lblMsg.Text = "search 'R' from Program Files...";
            Application.DoEvents();

            bool isFind = false;
            var paths = new string[] {
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            };
            for(int i=0;i<paths.Length;i++)
            {
                var basePath = paths[i];
                var result = this.searchRPath(basePath);
                if (!result.Equals(""))
                {
                    this.env_.RBinPath = result;
                    break;
                }
            }
            if (this.env_.RExists())
            {
                this.env_.SaveConfig();
                isFind = true;
            }
            else
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    Application.DoEvents();
                    if (drive.IsReady && drive.DriveType == DriveType.Fixed)
                    {
                        var basePath = drive.Name + "Program Files";
                        var result = this.searchRPath(basePath);
                        if(!result.Equals(""))
                        {
                            this.env_.RBinPath = result;
                            break;
                        }
                        basePath = drive.Name + "Program Files (x86)";
                        result = this.searchRPath(basePath);
                        if (!result.Equals(""))
                        {
                            this.env_.RBinPath = result;
                            break;
                        }
                    }
                }
                if (this.env_.RExists())
                {
                    this.env_.SaveConfig();
                    isFind = true;
                }
                else
                {
                    this.env_.RBinPath = "";
                }
            }
            return isFind;
        }
        private string searchRPath(string basePath)
        {
            var folderName = Environment.Is64BitProcess ? "x64" : "i386";
            var result = string.Empty;
            var isFind = false;
            if (Directory.Exists(basePath))
            {
                var dirs = Directory.GetDirectories(basePath, "R", SearchOption.TopDirectoryOnly);
                string[] files = null;
                if (dirs != null && dirs.Length > 0)
                {
                    foreach (var dir in dirs)
                    {
                        var dirs2 = Directory.GetDirectories(dir, folderName, SearchOption.AllDirectories);
                        if (dirs2 != null && dirs2.Length > 0)
                        {
                            foreach (var dir2 in dirs2)
                            {
                                files = Directory.GetFiles(dir2, "R.dll", SearchOption.AllDirectories);
                                if (files != null && files.Length > 0)
                                {
                                    Array.Sort(files);
                                    result = CalroTro.Core.IO.Path.AppendRootMark(System.IO.Path.GetDirectoryName(files[files.Length - 1]));
                                    isFind = true;
                                    break;
                                }
                            }
                        }
                        if (isFind) break;
                    }
                }
            }
            return result;
        }
       
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (!this.initializeR())
            {
                var folderName = Environment.Is64BitProcess ? "x64" : "i386";
                MessageBox.Show(string.Format("R Software is not found\r\nplease select R Software install path.\r\nex. 'C:\\Program Files\\R\\R-3.1.1\\bin\\{0}'", folderName),
                                                  "Warnning",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Hand);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.rEngine_ != null) this.rEngine_.Dispose();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.lblMsg.Text = "running GLM by R ...";
            Application.DoEvents();

            var glmFunc_call = Properties.Resources.KAW_with_NA_yearcode.Replace("%WS%", this.inputPath_.Replace(@"\","/"));
            var items = glmFunc_call.Split('\n');
            try
            {
                foreach (var item in items) this.rEngine_.Evaluate(item.Replace("\r", ""));

                if (File.Exists(this.outCsv1_) && File.Exists(this.outCsv2_))
                {
                    this.setButtonEnable(this.btnOutput, true);
                }
                else
                {
                    MessageBox.Show("Output file is not found",
                                                      "ERROR",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Hand);
                }
                this.lblMsg.Text = "GLM finished. please push 'create output'";
                if (File.Exists(this.inputPath_ + "input.txt")) CalroTro.Core.IO.Path.DeleteFile(this.inputPath_ + "input.txt");
                this.setButtonEnable(this.btnRun, false);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                this.lblMsg.Text = "GLM process error\r\nplease retry 'Run GLM' or retry 'Import the data'";
                Application.DoEvents();
            }            
            this.Enabled = true;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            this.createOutputDocx();
            this.createOutputXlsx();
            this.lblMsg.Text = "OUTPUT is finished";
            this.setButtonEnable(this.btnOutput, false);
            Application.DoEvents();
        }

        private void createOutputXlsx()
        {
            var xlws = new XLWorkbook();
            var ws = xlws.AddWorksheet("sheet1");
            using (var afr = new AsciiFileReader(this.outCsv2_))
            {
                var numRow = 1;
                var numCol = 0;
                var lastYear = 0;
                var beforeYear = 0;

                while (!afr.StreamReader.EndOfStream)
                {
                    var row = afr.StreamReader.ReadLine().Trim().Split(',');
                    if (numCol < row.Length) numCol = row.Length;

                    var range = ws.Row(numRow);

                    var headers = new string[] { "Observed\r\n(nominal) CPUE", "Estimated\r\n(standardized) CPUE", "Lower boundary of\r\n95% CI (2.5%)", "Upper boundary of\r\n95% CI (97.5%)" };
                    for (int i = 0; i < row.Length; i++)
                    {
                        if (numRow.Equals(1))
                        {
                            if (!i.Equals(0))
                            {
                                range.Cell(i + 1).SetValue(headers[i - 1]);
                                var alignment = range.Cell(i + 1).Style.Alignment;
                                alignment.SetHorizontal(ClosedXML.Excel.XLAlignmentHorizontalValues.Center);
                                alignment.SetVertical(ClosedXML.Excel.XLAlignmentVerticalValues.Center);
                            }
                        }
                        else
                        {
                            if (row[i].Trim().Equals("")) continue;
                            if (i.Equals(0))
                            {
                                lastYear = int.Parse(row[i].Replace("\"", ""));
                                if(!beforeYear.Equals(0))
                                {
                                    if (lastYear - beforeYear > 1)
                                    {
                                        var c = lastYear - beforeYear;
                                        for (int j = 1; j < c; j++)
                                        {
                                            range.Cell(i + 1).SetValue(beforeYear + j);
                                            numRow++;
                                            range = ws.Row(numRow);
                                        }
                                    }
                                }
                                beforeYear = lastYear;
                                range.Cell(i + 1).SetValue(int.Parse(row[i].Replace("\"", "")));
                                continue;
                            }
                            range.Cell(i + 1).Style.NumberFormat.SetFormat("#0.00");
                            range.Cell(i + 1).SetValue(double.Parse(row[i].Replace("\"", "")));
                        }
                    }
                    numRow++;
                }

                for (int i = 0; i < numCol; i++) ws.Column(i + 1).AdjustToContents();

                var etr = ws.Range(ws.Cell(1, 1), ws.Cell(numRow - 1, numCol));
                etr.Style.Border.SetTopBorder(ClosedXML.Excel.XLBorderStyleValues.Thin).
                            Border.SetBottomBorder(ClosedXML.Excel.XLBorderStyleValues.Thin).
                            Border.SetLeftBorder(ClosedXML.Excel.XLBorderStyleValues.Thin).
                            Border.SetRightBorder(ClosedXML.Excel.XLBorderStyleValues.Thin);
            }

            var bookName = System.IO.Path.GetFileNameWithoutExtension(this.originalFile_);
            var path = this.inputPath_ + "data(OBS+EST CPUE+CI)" + bookName + ".xlsx";
            xlws.SaveAs(path);
            xlws.Dispose();
            try
            {
                File.Delete(this.outCsv2_);
            }catch(Exception) { }
            this.lblMsg.Text = string.Format("'{0}' is saved", System.IO.Path.GetFileName(path));
            Application.DoEvents();
        }
        private void createOutputDocx()
        {
            var bookName = System.IO.Path.GetFileNameWithoutExtension(this.originalFile_);
            var path = this.inputPath_ + "Output(" + bookName + ").docx";
            if (File.Exists(path)) File.Delete(path);

            var template = this.env_.UserPath + "output_template.docx";
            if (!File.Exists(template))
            {
                var bytes = Properties.Resources.output_template;      
                using (var fs = new FileStream(template, FileMode.Create, FileAccess.Write, FileShare.None))
	            {
		            using (var bw = new BinaryWriter(fs)) 
		            {
			            bw.Write(bytes);
		            }
	            }
            }
            var doc = DocX.Load(template);
            this.setTable(doc);
                       
            this.addImages(doc);
            doc.SaveAs(path);
            doc.Dispose();

            try
            {
                File.Delete(this.outCsv1_);
                File.Delete(this.inputPath_ + "plot.emf");
                File.Delete(this.inputPath_ + "hist.emf");
                File.Delete(this.inputPath_ + "qqplot.emf");
            }
            catch (Exception) { }

            this.lblMsg.Text = string.Format("'{0}' is saved", System.IO.Path.GetFileName(path));
            Application.DoEvents();
        }
        void addImages(DocX doc)
        {
            var image1 = doc.AddImage(this.inputPath_ + "plot.emf");
            var paragraph1 = doc.Paragraphs.Where(para => para.Pictures.Any() && para.Pictures[0].FileName == "image1.jpg").Single();
            var picture1 = image1.CreatePicture();
            picture1.Width = (int)(picture1.Width * 0.9f);
            picture1.Height = (int)(picture1.Height * 0.9f);
            paragraph1.Pictures[0].Remove();
            paragraph1.InsertPicture(picture1, 0);

            var image2 = doc.AddImage(this.inputPath_ + "hist.emf");
            var paragraph2 = doc.Paragraphs.Where(para => para.Pictures.Any() && para.Pictures[0].FileName == "image2.jpg").Single();
            var picture2 = image2.CreatePicture();
            picture2.Width = (int)(picture2.Width * 0.9f);
            picture2.Height = (int)(picture2.Height * 0.9f);
            paragraph2.Pictures[0].Remove();
            paragraph2.InsertPicture(picture2, 0);

            var image3 = doc.AddImage(this.inputPath_ + "qqplot.emf");
            var paragraph3 = doc.Paragraphs.Where(para => para.Pictures.Any() && para.Pictures[0].FileName == "image3.jpg").Single();
            var picture3 = image3.CreatePicture();
            picture3.Width = (int)(picture3.Width * 0.9f);
            picture3.Height = (int)(picture3.Height * 0.9f);
            paragraph3.Pictures[0].Remove();
            paragraph3.InsertPicture(picture3, 0);
        }
        void setTable(DocX doc)
        {
            using (var afr = new AsciiFileReader(this.outCsv1_))
            {
                afr.StreamReader.ReadLine();
                afr.StreamReader.ReadLine();
                var r2Items = afr.StreamReader.ReadLine().Trim().Split(',');
                var r2 = r2Items[1].Replace("\"", "").Split('=')[1].Trim();
                doc.ReplaceText("@R2@", r2);

                afr.StreamReader.ReadLine();
                for (int row = 0; row < 4; row++)
                {
                    var anovaItems = afr.StreamReader.ReadLine().Trim().Split(',');
                    for (int col = 1; col < 6; col++)
                    {
                        var value = anovaItems[col + 1].Trim().Replace("\"", "");
                        double n = double.MinValue;
                        if(double.TryParse(value, out n))
                        {
                            if(n%1>0)
                            {
                                doc.ReplaceText(string.Format("@{0}{1}@", (row + 1).ToString(), col.ToString()), n.ToString("#0.00"));
                            }else
                            {
                                doc.ReplaceText(string.Format("@{0}{1}@", (row + 1).ToString(), col.ToString()), ((int)n).ToString());
                            }
                        } else
                        {
                            doc.ReplaceText(string.Format("@{0}{1}@", (row + 1).ToString(), col.ToString()), "");
                        }
                    }
                }
            }
        }

        private void btnRPath_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                if(!this.txtRPath.Text.Equals("")&&Directory.Exists(this.txtRPath.Text)) fbd.SelectedPath = this.txtRPath.Text;
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.env_.RBinPath = CalroTro.Core.IO.Path.AppendRootMark(fbd.SelectedPath);
                    if (Environment.Is64BitProcess)
                    {
                        if(this.env_.RBinPath.Contains("i386"))
                        {
                            MessageBox.Show("selected R Path is 32bit program. please select 64bit version.");
                            this.env_.RBinPath = string.Empty;
                        }
                    }else
                    {
                        if (this.env_.RBinPath.Contains("x64"))
                        {
                            MessageBox.Show("selected R Path is 64bit program. please select 32bit version.");
                            this.env_.RBinPath = string.Empty;
                        }
                    }
                    if(!this.env_.RBinPath.Equals("")&&this.env_.RExists())
                    {
                        this.env_.SaveConfig();
                        this.txtRPath.Text = this.env_.RBinPath;
                        this.setREnv();
                        if (this.rEngine_ == null)
                        {
                            try
                            {
                                REngine.SetEnvironmentVariables(this.env_.RBinPath, null);
                                this.rEngine_ = REngine.GetInstance();
                                this.rEngine_.Initialize();
                                this.txtRPath.Text = this.env_.RBinPath;
                                this.lblMsg.Text = "R software is found.";
                            }
                            catch (Exception ex)
                            {
                                this.lblMsg.Text = "R software is not found!!!";
                                Console.WriteLine(ex.Message);
                                this.rEngine_ = null;
                            }
                        }
                    }
                }
            }
        }
        private void setButtonEnable(Button button, bool enable)
        {
            if (enable)
            {
                button.BackColor = Color.DeepSkyBlue;
            }
            else
            {
                button.BackColor = Color.Gray;
            }
            button.Enabled = enable;
        }
	}
}
