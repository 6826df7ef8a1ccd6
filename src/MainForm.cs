/*
 * Implements part of the main window: choosing the COM port, switching drive type, loading
 * parameter and firmware files, reporting progress in the status bar, reading regional supplier
 * details and saving parameter sets. A parameter file is recognised by its leading header text and
 * parsed into a Para_Drive subclass that becomes ParaSet, which the label, status and save methods
 * then read. A firmware file is cut into per-line byte messages in FirmwareUpdateMessByte for
 * sending elsewhere. Form fields such as PortsAvailable, ComPortName, SerialComm, ParaSet and
 * DriveFirmwareVersion link the methods, and CreateComMenuItems lists whatever PortsAvailable
 * marks, which RescanPorts refreshes by trying to open each port. Most file errors are shown in
 * message boxes and turned into false returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using GZipLib;

namespace OptiStore
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		// V1.48 Finds available Com ports, and ticks the selected
		void CreateComMenuItems()
		{
			// The texts of the current entries are kept before clearing, so each rebuilt COM entry
			// can be compared with the previous menu: one already listed is drawn black, one that
			// was not is drawn red and unticked. Example: if the menu held COM1 and a rescan also
			// finds COM4, COM1 is black and COM4 red.
			System.Collections.ArrayList curPorts = new System.Collections.ArrayList();
			foreach (ToolStripItem item in this.selectLocalCOMPortToolStripMenuItem.DropDownItems)
			{
				curPorts.Add(item.Text);
			}
			selectLocalCOMPortToolStripMenuItem.DropDownItems.Clear();
			// Populate the availabe list
			for (int i = 0; i < PortsAvailable.Length; i++)
			{
				// Index i stands for port COM(i+1), so PortsAvailable[2] becomes the entry "COM3".
				if (PortsAvailable[i] == true)
				{
					// V2.26
					ToolStripMenuItem newItem = new ToolStripMenuItem();
					newItem.Text = "COM" + (i+1).ToString();
					newItem.Click += new System.EventHandler(this.SelectComClicked);
					// Only the entry matching ComPortName is ticked, and only while that port is
					// open; its name is also copied to the status bar.
					if ("COM" + (i + 1).ToString() == ComPortName && SerialComm.ComPort.IsOpen)
					{
						newItem.Checked = true;
						this.toolStripStatusLabel_COM.Text = "COM" + (i + 1).ToString();
					}
					// EIP57036, ticked port in the menu ticked but not opend in it, while it is actually opened.
					bool flag = false;
					foreach (string curPort in curPorts)
					{
						if (curPort == newItem.Text)
						{
							flag = true;
							break;
						}
					}
					if (flag)
					{
						newItem.ForeColor = Color.Black;
					}
					else
					{
						// A port first seen in this rebuild therefore never appears selected, even
						// if it matches the open port.
						newItem.ForeColor = Color.Red;
						newItem.Checked = false;
					}
					// end
					this.selectLocalCOMPortToolStripMenuItem.DropDownItems.Add(newItem);
				}
			}
			// V2.15
			this.selectLocalCOMPortToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			// Add rescan menu item
			this.selectLocalCOMPortToolStripMenuItem.DropDownItems.Add("Rescan Ports", null, new EventHandler(RescanPorts));
		}

		// COMn counts as available when a port of that name opens (the open port itself counts too).
		void RescanPorts(object sender, EventArgs e)
		{
			// Each opened SerialPort is disposed at once by the using block, so the scan leaves no
			// extra port open; any exception, not only a busy port, marks that number unavailable.
			// The port already held by SerialComm is skipped rather than opened a second time, and
			// the menu is rebuilt from the new flags at the end.
			for (int i = 0; i < PortsAvailable.Length; i++)
			{
				string name = "COM" + (i + 1).ToString();
				if (name == ComPortName && SerialComm != null && SerialComm.ComPort.IsOpen)
				{
					PortsAvailable[i] = true;
					continue;
				}
				try
				{
					using (SerialPort port = new SerialPort(name))
					{
						port.Open();
						PortsAvailable[i] = true;
					}
				}
				catch (Exception)
				{
					PortsAvailable[i] = false;
				}
			}
			CreateComMenuItems();
		}

		/// <summary>
		/// The sender's menu text, such as "COM3", becomes the new port name; the current
		/// connection is closed first, a new SerialCommunication_Local is built for that name and
		/// handed to monitor, and the menu is rebuilt so the tick follows the choice.
		/// </summary>
		void SelectComClicked(object sender, EventArgs e)
		{
			string name = ((ToolStripMenuItem)sender).Text;
			SerialComm.Close();
			ComPortName = name;
			SerialComm = new SerialCommunication_Local(name, this);
			monitor.SetSerialPort(SerialComm);
			CreateComMenuItems();
		}

		/// <summary>
		/// Every drive-type menu handler ends here. The firmware menu items are enabled or disabled
		/// on each call, but the parameter set is replaced only when the chosen type differs from
		/// ParaSet.driveType, so picking the current type again keeps the loaded parameters.
		/// </summary>
		private void DriveTypeChanged(Para_Drive.DriveCategory DriveCategory, bool ShowFirmware)
		{
			updateFirmwareToolStripMenuItem.Enabled = ShowFirmware;
			updateDriveFirmwareToolStripMenuItem.Enabled = ShowFirmware;
			checkForFirmwareUpdatesToolStripMenuItem.Enabled = ShowFirmware;

			// V2.6 Load new param set only if drive type has changed
			if (ParaSet.driveType != (int)DriveCategory)
			{
				// The user is offered a save first because New_DefaultParaSet below replaces
				// ParaSet and its unsaved changes would be lost; the new type is written to the
				// registry before the new set is built.
				PromptUserSave();
				Configurations.DriveType = (int)DriveCategory;   // User Configuration
				Registry_Write();
				New_DefaultParaSet(Configurations.DriveType); // Create a new paremeter set base on the new selected drive type.
				this.motorTypeToolStripMenuItem.Enabled = false;
                this.CreateLanguageMenuItems();  //V2.26
			}
		}

		/// <summary>
		/// These handlers differ only in the category they pass; E2 is the one that passes false
		/// and so disables the firmware menu items.
		/// </summary>
		private void oDPVToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GV, true);
		}

		private void vTCToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_VTC, true);
		}

		private void gVWToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GVW, true);
		}

		private void gVLToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GVL, true);
		}

		private void gVPToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GVP, true);
		}

		private void gVCToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GVC, true);
		}

		/// <summary>
		/// V2.9
		/// </summary>
		private void gVSToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_3GVS, true);
		}

		private void e2ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DriveTypeChanged(Para_Drive.DriveCategory.Type_E2, false);
		}

		/// <summary>
		/// Parses the filename into fileFolder and fileName
		/// </summary>
		/// <param name="FullFileName">incoming file path</param>
		private void SplitFullFileName(string FullFileName, ref string FileFolder, ref string FileName)
		{
			// Find the last separator, '\' or the platform's own
			int lPos = FullFileName.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
			// Extract
			if(lPos > -1)
			{
				// FileName is taken by removing the folder and separator. Any ".wdp" or ".wde"
				// text is then removed wherever it appears, not only at the end, so "a.wdp.bak"
				// becomes "a.bak".
				FileFolder = FullFileName.Substring(0, lPos);
				// Example: "C:\Data\pump.wdp" gives folder "C:\Data" and name "pump"; the
				// separator itself goes into neither part.
				FileName = FullFileName.Substring(lPos + 1);

				// V1.06
				FileName = FileName.Replace(".wdp", "");
				FileName = FileName.Replace(".wde", "");
			}
			else
			{
				// With no separator the folder is empty and the whole text, minus the extension
				// text, is the name.
				FileFolder = "";
				FileName = FullFileName;

				FileName = FileName.Replace(".wdp", "");
				FileName = FileName.Replace(".wde", "");
			}
		}

		/// <summary>
		/// The flag picks the dialog: true opens a parameter file with the first filter selected,
		/// false opens a firmware update file. Cancelling either dialog returns false. Only
		/// IOException is caught here; OpenFile_WDP reports its own errors, while other exceptions
		/// on the firmware path reach the caller.
		/// </summary>
		private bool OpenFile(bool WDPFiles)
		{
			try
			{
				if (WDPFiles == true)
				{
					// V1.90
					openFileDlg.FilterIndex = 1;
					if(DialogResult.OK == this.openFileDlg.ShowDialog())
					{
						return OpenFile_WDP(this.openFileDlg.FileName);
					}
					return false;
				}
				else
				{
					if(DialogResult.OK == this.openUpdateFileDlg.ShowDialog())
					{
						return OpenFile_Firmware(this.openUpdateFileDlg.FileName);
					}
					return false;
				}
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

				return false;
			}
		}

		// Add sections to open firmware update file
		private bool OpenFile_Firmware(string FullFileName)
		{
			// The whole file is read as one string for ReadFirmwareUpdateData, which fills the
			// firmware message buffers; the reader is closed before the result is checked.
			bool opened = false;

			using (StreamReader streamInput = System.IO.File.OpenText(FullFileName))
			{
				opened = ReadFirmwareUpdateData(streamInput.ReadToEnd());
			}

			if (opened == true)
			{
				// The stored name comes from the update dialog rather than the parameter and is
				// cut after its last backslash, so only the bare file name is shown later, for
				// example by DisplayProgress during an upgrade.
				this.FirmwareFileName = openUpdateFileDlg.FileName;

				// We will display only the filename without the path.
				int position = FirmwareFileName.LastIndexOf("\\");
				if (position >= 0)
					FirmwareFileName = FirmwareFileName.Substring(position + 1);

				return true;
			}
			else
			{
				MessageBox.Show("File corrupted and can't be opened.", "OptiStore V3", MessageBoxButtons.OK,
					MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return false;
			}
		}

		/// <summary>
		/// The set is built in a local and assigned to ParaSet only after a header matched and its
		/// constructor succeeded, so a file rejected at that stage leaves the current ParaSet in
		/// place. Every failure is shown in a message box and returns false.
		/// </summary>
		private bool OpenFile_WDP(string FullFileName)
		{
			Para_Drive NewParaSet = null;
			try
			{
				// Retrieve file path and file name for dropped file
				string FilePath = null;
				string FileName = null;
				// Headers are tested in order and the first one the text starts with decides the
				// class and the version passed on; Remove(0, header length + 1) drops the header
				// and the one character after it, so the constructor sees only the body. The _300
				// headers pass DEFAULT_ODP_VERSION instead of a literal number. Text that starts
				// with "OWP 3GV", "OWP VTC" or "OWP GP" but matches no header is reported as saved
				// by newer software, other "OWP " text as an unknown header, and anything else as
				// an incorrect header.
				SplitFullFileName(FullFileName, ref FilePath, ref FileName);

				// Open data stream
				StreamReader streamInput = System.IO.File.OpenText(FullFileName);

				// Get the data as a string
				string dataStream = streamInput.ReadToEnd();

				// Determine file type
				if (dataStream.StartsWith(PARAFILEHEADER_3GV_310))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_301))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_300))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_220))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_220.Length + 1), FilePath, FileName, 220);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_200))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_200.Length + 1), FilePath, FileName, 200);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_104))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_104.Length + 1), FilePath, FileName, 104);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GV_Before104))
				{
					//V2.09 modified to cope with the format change
					ConvertOldFile ConvertNewFileFormatObj = new ConvertOldFile(dataStream);
					// Files older than the 104 header are first rewritten into the current layout
					// by ConvertOldFile and then parsed as version 101; a failed conversion is
					// reported as an incorrect old file.
					if (ConvertNewFileFormatObj.convert_Sucess)
					{
						dataStream = ConvertNewFileFormatObj.data_NewfileFormat;
						NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GV_Before104.Length + 1), FilePath, FileName, 101);
					}
					else
						throw new CommonException("This is an old parameter file and format incorrect.");
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVS_310))
				{
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVS_310.Length + 1), FilePath, FileName, 310);
					// 3GVS files reuse the 3GV class and are then marked as type 9, which
					// DrawDriveTypeLabel shows as "3GV-S" and which the check further down skips.
					NewParaSet.driveType = 9;
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVM_220))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVM_220.Length + 1), FilePath, FileName, 220, true);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVM_200))
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVM_200.Length + 1), FilePath, FileName, 200, true);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_310))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_301))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_300))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_221))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_221.Length + 1), FilePath, FileName, 221);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_220))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_220.Length + 1), FilePath, FileName, 220);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_200))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_200.Length + 1), FilePath, FileName, 200);
				else if (dataStream.StartsWith(PARAFILEHEADER_VTC_104))
					NewParaSet = new Para_VTC(dataStream.Remove(0, PARAFILEHEADER_VTC_104.Length + 1), FilePath, FileName, 104);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVW_310))
					NewParaSet = new Para_3GVW(dataStream.Remove(0, PARAFILEHEADER_3GVW_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVW_301))
					NewParaSet = new Para_3GVW(dataStream.Remove(0, PARAFILEHEADER_3GVW_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVW_300))
					NewParaSet = new Para_3GVW(dataStream.Remove(0, PARAFILEHEADER_3GVW_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVW_220))
					NewParaSet = new Para_3GVW(dataStream.Remove(0, PARAFILEHEADER_3GVW_220.Length + 1), FilePath, FileName, 220);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVL_310))
					NewParaSet = new Para_3GVL(dataStream.Remove(0, PARAFILEHEADER_3GVL_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVL_301))
					NewParaSet = new Para_3GVL(dataStream.Remove(0, PARAFILEHEADER_3GVL_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVL_300))
					NewParaSet = new Para_3GVL(dataStream.Remove(0, PARAFILEHEADER_3GVL_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVP_310))
					NewParaSet = new Para_3GVP(dataStream.Remove(0, PARAFILEHEADER_3GVP_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVP_301))
					NewParaSet = new Para_3GVP(dataStream.Remove(0, PARAFILEHEADER_3GVP_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVP_300))
					NewParaSet = new Para_3GVP(dataStream.Remove(0, PARAFILEHEADER_3GVP_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVC_310))
					NewParaSet = new Para_3GVC(dataStream.Remove(0, PARAFILEHEADER_3GVC_310.Length + 1), FilePath, FileName, 310);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVC_301))
					NewParaSet = new Para_3GVC(dataStream.Remove(0, PARAFILEHEADER_3GVC_301.Length + 1), FilePath, FileName, 301);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVC_300))
					NewParaSet = new Para_3GVC(dataStream.Remove(0, PARAFILEHEADER_3GVC_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVX_310))
				{
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVX_310.Length + 1), FilePath, FileName, 310);
					// The 3GVX headers likewise reuse the 3GV class and set type 8, shown as
					// "3GV-X".
					NewParaSet.driveType = 8;
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVX_301))
				{
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVX_301.Length + 1), FilePath, FileName, 301);
					NewParaSet.driveType = 8;
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_3GVX_300))
				{
					NewParaSet = new Para_3GV(dataStream.Remove(0, PARAFILEHEADER_3GVX_300.Length + 1), FilePath, FileName, DEFAULT_ODP_VERSION);
					NewParaSet.driveType = 8;
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_GP_220))
					NewParaSet = new Para_GP(dataStream.Remove(0, PARAFILEHEADER_GP_220.Length + 1), FilePath, FileName, 220);
				else if (dataStream.StartsWith(PARAFILEHEADER_E2_1P_ALL))
				{
					// For E2 files the three-phase setting comes from the loaded set as the
					// opposite of IsSinglePhaseDrive(); the bool passed to the constructor is true
					// only for the single-phase header.
					NewParaSet = new Para_E2(dataStream.Remove(0, PARAFILEHEADER_E2_1P_ALL.Length + 1), FilePath, FileName, true);
					//V2.91 For auto switch three phase With E2
					Configurations.DriveThreePhases = !NewParaSet.IsSinglePhaseDrive();
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_E2_3P_ALL))
				{
					NewParaSet = new Para_E2(dataStream.Remove(0, PARAFILEHEADER_E2_3P_ALL.Length + 1), FilePath, FileName, false);
					//V2.91
					Configurations.DriveThreePhases = !NewParaSet.IsSinglePhaseDrive();
				}
				else if (dataStream.StartsWith(PARAFILEHEADER_E2_ALL))          // V2.13 : To open old version of WDE files.
				{
					NewParaSet = new Para_E2(dataStream.Remove(0, PARAFILEHEADER_E2_ALL.Length + 1), FilePath, FileName, false);
					//V2.91
					Configurations.DriveThreePhases = !NewParaSet.IsSinglePhaseDrive();
				}
				else if (dataStream.StartsWith("OWP 3GV") || dataStream.StartsWith("OWP VTC") || dataStream.StartsWith("OWP GP"))
					throw new CommonException("File was saved by a newer version software.\n" + "Default values will be loaded.");
				else if (dataStream.StartsWith("OWP "))
					throw new CommonException("File header is unrecognizable.\n" + "Default value will be loaded.");
				else
					throw new CommonException("Parameter file head information incorrect.");

				// V1.90
				// Check for Super 6 and drive type
				ParaSet = NewParaSet;

				// Runs only for types other than DEFAULTTYPE and 9. Two flags come from the
				// ReadRangePara_* values: the current value raises bUseOptimizationDV and the
				// maximum raises bShowMaxDV, each when the value at the index found by
				// Get_ParaIndex exceeds 500 or the value at index 0 exceeds 500 times
				// speedunitRatio. A value that fails to parse leaves its flag unchanged.
				if (DEFAULTTYPE != ParaSet.driveType && 9 != ParaSet.driveType)
				{
					bool bUseOptimizationDV = false;
					bool bShowMaxDV = false;
					int iRangeIndex = 0;
					int iEntryRow = 1;
					ParaSet.Get_ParaIndex(ref iEntryRow, 9, ref iRangeIndex);

					int speedunitRatio = 1;
					string speedUnit = ParaSet.ReadRangePara_Unit(0, 0);
					// When the unit text at (0, 0) is "rpm" the index-0 limit becomes 60 × 500 =
					// 30000, otherwise it stays 500; the limit for the looked-up index is always
					// 500.
					if ("rpm" == speedUnit)
						speedunitRatio = 60;
					double tempValue = 0.0;
					if (double.TryParse(ParaSet.ReadRangePara_Current_DV(0, iRangeIndex), out tempValue))
					{
						if (tempValue > 500)
							bUseOptimizationDV = true;
					}
					if (double.TryParse(ParaSet.ReadRangePara_Current_DV(0, 0), out tempValue))
					{
						if (tempValue > speedunitRatio * 500)
							bUseOptimizationDV = true;
					}

					if (double.TryParse(ParaSet.ReadRangePara_Max_DV(0, iRangeIndex), out tempValue))
					{
						if (tempValue > 500)
							bShowMaxDV = true;
					}
					if (double.TryParse(ParaSet.ReadRangePara_Max_DV(0, 0), out tempValue))
					{
						if ((tempValue > speedunitRatio * 500))
							bShowMaxDV = true;
					}

					// Without bShowMaxDV the firmware version is simply the file's version. With
					// it, a type 0 set whose current value is also high becomes type 9; otherwise,
					// and for every other type, the entry located through Get_ParaIndex with 26 is
					// set to false by ModifyParaSet using iEntryRow - 1.
					if (bShowMaxDV)
					{
						if (ParaSet.driveType == 0)
						{
							if (bUseOptimizationDV)
							{
								ParaSet.driveType = 9;
								DriveFirmwareVersion = ParaSet.GetParaFileVersion();
							}
							else
							{
								// Read Optimization Flag
								iRangeIndex = 0;
								iEntryRow = 2;
								ParaSet.Get_ParaIndex(ref iEntryRow, 26, ref iRangeIndex);
								ParaSet.ModifyParaSet(iEntryRow - 1, iRangeIndex, false);

								// Get Firmware version
								DriveFirmwareVersion = ParaSet.GetParaFileVersion();
							}
						}
						else
						{
							// Read Optimization Flag
							iRangeIndex = 0;
							iEntryRow = 2;
							ParaSet.Get_ParaIndex(ref iEntryRow, 26, ref iRangeIndex);
							ParaSet.ModifyParaSet(iEntryRow - 1, iRangeIndex, false);

							// Get Firmware version
							if (bUseOptimizationDV)
								DriveFirmwareVersion = (int)ParaSet.DriveVersion;
							else
								DriveFirmwareVersion = ParaSet.GetParaFileVersion();
						}
					}
					else
						DriveFirmwareVersion = ParaSet.GetParaFileVersion();
				}
				else
					DriveFirmwareVersion = ParaSet.GetParaFileVersion();

				// Reached only when loading succeeded; the label then shows the version chosen
				// above.
				streamInput.Close();

				// 2.72
				DrawFirmwareVersionLabel();

				return true;
			}
			catch (CommonException ex)
			{
				MessageBox.Show("Failed to open file.\n" + ex.Message, "OptiStore V3", MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed to open file.\n" + ex.Message, "OptiStore V3", MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

				return false;
			}
		}

		// V2.72
		private void DrawFirmwareVersionLabel()
		{
			// Set drive firmware version
			this.FirmwareVersion_label.Text = string.Format(us.NumberFormat, "V{0:F2}", GetDriveFirmwareVersion());
		}

		// V2.72. Redraw the drive type label - used to fill behind the letters
		private void DrawDriveTypeLabel(int DriveType, bool SinglePhase)
		{
			// Maps the numeric drive type to the label text; an unknown number shows a message box
			// and the label is then set blank, since type stays empty.
			string type = "";	// V2.72

			switch (DriveType)
			{
				case 0:
					type = "3GV";
					break;
				case 9:
					type = "3GV-S";
					break;
				case 2:
					type = "3GV-M";
					break;
				case 7:
					type = "3GV-C";
					break;
				case 6:
					type = "3GV-L";
					break;
				case 5:
					type = "3GV-P";
					break;
				case 1:
					type = "VTC";
					break;
				case 3:
					type = "3GV-W";
					break;
				case 4:
					type = "GP";
					break;
				case OptiStore.DriveType.E2_Default:
					if (SinglePhase == true)
						type = "E2";
					else
						type = "E2";
					break;
				case 8:
					type = "3GV-X";
					break;
				default:
					MessageBox.Show("Invalid drive type in DrawDriveTypeLabel");
					break;
			}

			//V2.91
			if (this.DriveType_label.Text != type)
			{
				// Reload drives if needed
				if ("E2" == type || "E2" == this.DriveType_label.Text)
				{
					// Switching into or out of E2, judged against the text now on the label, asks
					// monitor to rescan for drives; a change between two non-E2 types does not.
					if (null != monitor)
						monitor.RescanForDrives = true;
				}
			}

			//V2.91
			if (type == "E2")
			{
				// E2 gets its own fixed mouse-over colour on the motor type button; other types
				// reuse the pressed colour, so hovering looks the same as pressing.
				this.MotorType_label.FlatAppearance.MouseOverBackColor = Color.FromArgb(0xFF, 0xE0, 0xC0);
			}
			else
			{
				this.MotorType_label.FlatAppearance.MouseOverBackColor = this.MotorType_label.FlatAppearance.MouseDownBackColor;
			}

			this.DriveType_label.Text = type;
		}

		/// <summary>
		/// The stored version is an integer in hundredths, so 310 becomes 3.10f and
		/// DrawFirmwareVersionLabel shows "V3.10". For types other than DEFAULTTYPE without
		/// group5_6_Valid, ParaSet.DriveVersion is used instead, cut to an integer before the
		/// division.
		/// </summary>
		private float GetDriveFirmwareVersion()
		{
			if (ParaSet.driveType == DEFAULTTYPE)
				return ((float)DriveFirmwareVersion) / 100;
			else
			{
				if (ParaSet.group5_6_Valid)
					return ((float)DriveFirmwareVersion) / 100;
				else
					return ((float)(int)ParaSet.DriveVersion) / 100;		
			}
		}

		// -------------------------------------------  Firmware Updates
		// When the file is opened, this is called to parse the contents ready to hex the data
		private bool ReadFirmwareUpdateData(string UpdateData)
		{
			// Messages to be sent to drive
			int NoMessagesToSend = 0;

			// Line ends are turned into "\n" and outer whitespace trimmed, so the split gives one
			// entry per line with no empty last entry; FirmwareUpdateMessStr is replaced even if
			// the file is then rejected. The first line's prefix picks the format: ":4" sets a
			// reply length of 9, "S0" a reply length of 13, and anything else, including empty
			// text, returns false.
			UpdateData = UpdateData.Replace("\r\n", "\n");
			UpdateData = UpdateData.Trim();

			// convert the boot file to byte messages
			FirmwareUpdateMessStr = UpdateData.Split('\n');

			if (UpdateData.StartsWith(":4"))
			{
				this.FirmwareUpdateReplyLength = 9;

				// Get the info field - where the file was uploaded from
				IOUpdatingFileInfo = FirmwareUpdateMessStr[FirmwareUpdateMessStr.Length - 1];
				// The last line must start with 'I'; it is kept in IOUpdatingFileInfo and not
				// turned into a message, so a file of a single data line fails here.
				if (IOUpdatingFileInfo[0] != 'I')
				{
					return false;
				}
				NoMessagesToSend = FirmwareUpdateMessStr.Length - 1;

				// ensure all fields are exactly the right size before hexing them.
				// create one larger than required, each element is a message
				FirmwareUpdateMessByte = new byte[NoMessagesToSend * 3][];

				// Each line before the last is cut into three byte arrays of its character codes:
				// two of length/3 characters and a third that also takes the remainder. Example: a
				// 10-character line gives Len 3 and parts of 3, 3 and 4 characters, the third
				// covering characters 6 to 9; the array holds three slots per line.
				for (int i = 0; i < NoMessagesToSend; i++)
				{
					// Split into three fields - the same number of msgs will be sent to the drive
					int Len = FirmwareUpdateMessStr[i].Length / 3;

					// Create the array
					FirmwareUpdateMessByte[i * 3] = new byte[Len];
					FirmwareUpdateMessByte[i * 3 + 1] = new byte[Len];        // the same
					FirmwareUpdateMessByte[i * 3 + 2] = new byte[Len + FirmwareUpdateMessStr[i].Length % 3];

					// Populate with data
					for (int j = 0; j < Len; j++)
					{
						// Convert.ToByte on a char gives its character code and throws
						// OverflowException for codes above 255, so a line may contain only
						// single-byte characters.
						FirmwareUpdateMessByte[i * 3][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j]);
						FirmwareUpdateMessByte[i * 3 + 1][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j + Len]);
					}
					// Fix any odd characters
					for (int j = 0; j < FirmwareUpdateMessByte[i * 3 + 2].Length; j++)
					{
						FirmwareUpdateMessByte[i * 3 + 2][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j + Len * 2]);
					}
				}
			}
			else if (UpdateData.StartsWith("S0"))
			{
				this.FirmwareUpdateReplyLength = 13;

				// Get the info field - where the file was uploaded from
				DSPUpdatingFileInfo = FirmwareUpdateMessStr[FirmwareUpdateMessStr.Length - 1];
				// Same rules and splitting as the ":4" branch, but the information line goes to
				// DSPUpdatingFileInfo.
				if (DSPUpdatingFileInfo[0] != 'I')
				{
					return false;
				}
				NoMessagesToSend = FirmwareUpdateMessStr.Length - 1;

				// ensure all fields are exactly the right size before hexing them.
				// create one larger than required, each element is a message
				FirmwareUpdateMessByte = new byte[NoMessagesToSend * 3][];

				for (int i = 0; i < NoMessagesToSend; i++)
				{
					// Split into three fields - the same number of msgs will be sent to the drive
					int Len = FirmwareUpdateMessStr[i].Length / 3;

					// Create the array
					FirmwareUpdateMessByte[i * 3] = new byte[Len];
					FirmwareUpdateMessByte[i * 3 + 1] = new byte[Len];        // the same
					FirmwareUpdateMessByte[i * 3 + 2] = new byte[Len + FirmwareUpdateMessStr[i].Length % 3];

					// Populate with data
					for (int j = 0; j < Len; j++)
					{
						FirmwareUpdateMessByte[i * 3][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j]);
						FirmwareUpdateMessByte[i * 3 + 1][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j + Len]);
					}
					//Fix any odd characters
					for (int j = 0; j < FirmwareUpdateMessByte[i * 3 + 2].Length; j++)
					{
						FirmwareUpdateMessByte[i * 3 + 2][j] = Convert.ToByte(FirmwareUpdateMessStr[i][j + Len * 2]);
					}
				}
			}
			else
			{
				return false;
			}

			// file opened successfully
			return true;
		}

		public void SetProgressMax(int Max)
		{
			this.toolStripProgressBar1.Maximum = Max;
		}

		public void SetProgressValue(int Val)
		{
			this.toolStripProgressBar1.Value = Val;
		}

		/// <summary>
		/// Invalidate asks for a repaint and DoEvents lets pending window messages, including that
		/// repaint, run before the caller continues. Stopping and starting statusBarTimer restarts
		/// its interval, so it is counted from the latest message.
		/// </summary>
		public void SetStatusBarText(string Text)
		{
			this.toolStripStatusLabel_status.Text = Text;
			this.toolStripStatusLabel_status.Invalidate();

			//V1.0 20170313 To handle the windows 10 compatible issue.
			System.Windows.Forms.Application.DoEvents();
			// V1.15
			statusBarTimer.Stop();
			statusBarTimer.Start();
		}

		/// <summary>
		/// Overload for ordinary progress, not a firmware upgrade.
		/// </summary>
		public void DisplayProgress(bool ComHealth, int Progress, string ComStatus)
		{
			DisplayProgress(ComHealth, Progress, ComStatus, false);
		}

		/// <summary>
		/// With ComHealth true the bar takes Progress and the text shows the integer percentage of
		/// the bar maximum: Progress 37 of Maximum 80 gives 3700 / 80 = 46, shown as "46%".
		/// Progress outside the bar's range throws ArgumentOutOfRangeException, and a Maximum of 0
		/// throws DivideByZeroException.
		/// </summary>
		public void DisplayProgress(bool ComHealth, int Progress, string ComStatus, bool FirmwareUpgrade)
		{
			if (ComHealth == true)
			{
				this.toolStripProgressBar1.Value = Progress;

				if (FirmwareUpgrade)
				{
					SetStatusBarText("Upgrading Firmware: " + (100 * Progress / this.toolStripProgressBar1.Maximum) + "%");
				}
				else
					SetStatusBarText(100 * Progress / this.toolStripProgressBar1.Maximum + "%");
			}
			else
			{
				if (FirmwareUpgrade)
				{
					SetStatusBarText(string.Format("Upgrading Plus drive with file:\r\n{0}", FirmwareFileName));
				}
				else
				{
					// Without healthy comms the label is first given a drive summary, "E2" for
					// DEFAULTTYPE and "Plus" otherwise, with the address from
					// DriveAddress_numericUpDown, before ComStatus is handled below.
					string driveType = ParaSet.driveType == DEFAULTTYPE ? "E2" : "Plus";
					this.toolStripStatusLabel_status.Text = string.Format("{0} drive, Adr {1}", driveType, this.DriveAddress_numericUpDown.Value);
				}

				switch (ComStatus)
				{
					case "Comms Lost":
						//Only once
						if (!this.toolStripStatusLabel_status.Text.StartsWith("Comms Lost"))
						{
							SetStatusBarText("Comms Lost");
						}
						else
						{
							if (this.toolStripStatusLabel_status.Text.Length > 25)		// V1.0
								SetStatusBarText("Comms Lost");
							else
								this.toolStripStatusLabel_status.Text += ".";
						}
						break;
					default:
						this.toolStripStatusLabel_status.Text = ComStatus;
						break;
				}
			}
		}

		/// <summary>
		/// Load the products Data File to update the Regional Config value
		/// </summary>
		private void LoadRegionalAboutData()
		{
			// Example: culture "en-GB" gives language "en" and country "GB"; dists.txt in the
			// program folder, read as UTF-16, is searched for "en-GB" and then for "**-GB". A
			// culture name without "-" leaves the country empty, so the first search is for "en-".
			// provider is reset to an empty Provider first, so any early return or read error
			// leaves the About details empty.
			System.Globalization.CultureInfo cultureinfomation = System.Globalization.CultureInfo.CurrentCulture;
			string cultureinfo_full_name = cultureinfomation.Name;
			string cultureinfo_country_name = "";
			provider = new Provider();
			int temp = cultureinfo_full_name.IndexOf("-");
			if (temp != -1)
			{
				cultureinfo_country_name = cultureinfo_full_name.Substring(temp + 1);
			}
			string cultureinfo_languange_name = cultureinfo_full_name.Substring(0, 2);
			string temp_profile = "";
			try
			{
				StreamReader sr_profile = new StreamReader(Application.StartupPath + "\\dists.txt", System.Text.Encoding.Unicode);
				temp_profile = sr_profile.ReadToEnd();

				int nIndexStart = temp_profile.IndexOf(cultureinfo_languange_name + "-" + cultureinfo_country_name);

				//if UI culture_country not find, try to find profile dis name
				if (-1 == nIndexStart)
				{
					nIndexStart = temp_profile.IndexOf("**-" + cultureinfo_country_name);
				}//end if

				//if UI culture_country or profile dis name not found just return
				if (-1 == nIndexStart)
				{
					return;
				}//end if

				// The section runs from the first "{" after the match up to, but not including,
				// the next "}"; the "{" itself stays in the text given to ExtractProviderDetails.
				nIndexStart = temp_profile.IndexOf("{", nIndexStart);
				if (-1 == nIndexStart)
				{
					return;
				}//end if

				int nIndexEnd = temp_profile.IndexOf("}", nIndexStart);
				if (-1 == nIndexEnd)
				{
					return;
				}//end if

				temp_profile = temp_profile.Substring(nIndexStart, nIndexEnd - nIndexStart);

			}
			catch
			{
				return;
			}

			provider = ExtractProviderDetails(temp_profile);
		}

		/// <summary>
		/// Each key is searched across the whole section on its own; a missing key leaves that
		/// Provider field at its default.
		/// </summary>
		protected Provider ExtractProviderDetails(string Content)
		{
			Provider newProvider = new Provider();

			string tempvalue = "";

			if (FindAndRemoveString(Content, "SUPPLIER=", ref tempvalue))
			{
				newProvider.Supplier = tempvalue;
			}

			if (FindAndRemoveString(Content, "EMAIL=", ref tempvalue))
			{
				newProvider.Email = tempvalue;
			}

			if (FindAndRemoveString(Content, "ADDRESS=", ref tempvalue))
			{
				newProvider.Address = tempvalue;
			}

			if (FindAndRemoveString(Content, "WEBSITE=", ref tempvalue))
			{
				newProvider.WebSite = tempvalue;
			}

			return newProvider;
		}

		/// <summary>
		/// Only the first occurrence of SearchTerm counts. The value runs from just after the term
		/// to the next "\n" inclusive, or to the end of the text; it is then trimmed, and each
		/// backslash followed by the letter n becomes a CRLF break, so SUPPLIER=A\nB written that
		/// way yields A and B on two lines. The result is true whenever the term is found, even for
		/// an empty value.
		/// </summary>
		protected bool FindAndRemoveString(string Content, string SearchTerm, ref string Value)
		{
			int startPostion = Content.IndexOf(SearchTerm);
			if (startPostion > -1)
			{
				int tempStart = Content.IndexOf("\n", startPostion);
				if (-1 == tempStart)
				{
					Value = Content.Substring(startPostion + SearchTerm.Length);
				}
				else
				{
					int tempLength = startPostion + SearchTerm.Length;
					Value = Content.Substring(tempLength, tempStart - tempLength + 1);
				}

				Content = Content.Replace(SearchTerm + Value, "");
				Value = Value.Trim();
				Value = Value.Replace("\\n", "\r\n");
				return true;
			}
			return false;
		}

		public void SetFirmwareLabelText(string text)
		{
		}

		#region About
		/// <summary>
		/// The box gets the details read by LoadRegionalAboutData and is shown modelessly, so the
		/// main window stays usable.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox newForm = new AboutBox(provider);
			newForm.Show();
		}
		#endregion

		/// <summary>
		/// check if there's any un-saved changes
		/// </summary>
		private void PromptUserSave()
		{
			// Only Yes and No are offered, so callers always go on after this; Yes saves through
			// File_Save, which falls back to Save As when the set has no file yet.
			if (ParaSet.modified)		// V2.1
			{
				// Decide what to do based on their response - note dialog results vary from the buttons
				DialogResult result = MessageBox.Show("Save changes to " + ParaSet.fileName + " ?", "OptiStore V3",
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				switch (result)
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						File_Save();
						break;
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// V2.1 Saves only if the fileName is known, else a Save as take place
		/// </summary>
		private void File_Save()
		{
			// A set that came from a file is written back to fileFolder, a backslash and fileName,
			// with ".wde" for DEFAULTTYPE and ".wdp" otherwise, re-adding the extension
			// SplitFullFileName removed and replacing the old file. modified is cleared only after
			// the write finished, so an IOException leaves it set and is shown to the user.
			try
			{
				if(ParaSet.isFile)
				{
					if(DEFAULTTYPE == ParaSet.driveType)	// E2
					{
						using(StreamWriter outfile = new StreamWriter(ParaSet.fileFolder + @"\" + ParaSet.fileName + ".wde", false))
						{
							outfile.Write(ParaSet.Write_ParaSet_File());
							outfile.Close();
						}
						ParaSet.modified = false;		// V2.1
					}
					else
					{
						using(StreamWriter outfile = new StreamWriter(ParaSet.fileFolder + @"\" + ParaSet.fileName + ".wdp", false))
						{
							outfile.Write(ParaSet.Write_ParaSet_File());
							outfile.Close();
						}
						ParaSet.modified = false;		// V2.1
					}
				}
				else
					SaveFileAs();		// V2.1 - Becomes a Save as 
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// V2.1 Pulls up the save as dialog, and saves the file under the new name
		/// </summary>
		/// <returns>true on success</returns>
		private bool SaveFileAs()
		{
			// The filter follows the drive type, and the suggested name is the user description
			// when it is not empty, otherwise the set's current fileName.
			try
			{
				if (DEFAULTTYPE == ParaSet.driveType)	// E2
				{
					// V1.92
					saveFileDlg.Filter = "OptiStore V3 E2 file (*.wde)|*.wde";
				}
				else
				{
					// V1.92
					saveFileDlg.Filter = "OptiStore V3 file (*.wdp)|*.wdp";
				}

				// V2.86
				if (GetUserDescription() == "")
				{
					//V2.5P4
					saveFileDlg.FileName = ParaSet.fileName;
				}
				else
				{
					saveFileDlg.FileName = GetUserDescription();
				}

				if (DialogResult.OK == saveFileDlg.ShowDialog())
				{
					// After writing, the chosen path is split so ParaSet holds the folder and
					// extension-free name that later File_Save calls rebuild the path from; the
					// set is then marked as a saved, unmodified file and the window title shows
					// the new name.
					using (StreamWriter outfile = new StreamWriter(saveFileDlg.FileName, false))
					{
						outfile.Write(this.ParaSet.Write_ParaSet_File());
						outfile.Close();

						// Get into a form we can save it
						string FilePath = null;
						string FileName = null;
						SplitFullFileName(saveFileDlg.FileName, ref FilePath, ref FileName);
						ParaSet.fileName = FileName;
						ParaSet.fileFolder = FilePath;
						ParaSet.isFile = true;
						ParaSet.modified = false;
						this.Text = ParaSet.fileName + " - OptiStore V3";
						return true;
					}
				}
				// Cancelling the dialog returns false and leaves ParaSet's name and modified flag
				// unchanged.
				return false;
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return false;
			}
		}
	}
}
