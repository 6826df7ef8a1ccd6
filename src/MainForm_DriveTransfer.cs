/*
 * Moves a drive's parameter set between a connected drive and the in-memory set over a serial bus,
 * driving the progress bar and cancel button while it runs. The read path queries groups 1 to 4
 * one parameter at a time, then groups 0, 5 and 6 for newer firmware. It rescales or defaults
 * values that older firmware reports differently and keeps raw reply slices in CloneData. The
 * write path checks the drive's protocol, firmware version, power rating, hardware-enable bit, run
 * state and drive type before handing off to an upload routine. AbortDownload, Comms_in_process,
 * CloneData and CloneDriveType are form state shared between these paths.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using OptiStore.Properties;

namespace OptiStore
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Reads every group 1–4 parameter that has a command string (range parameters first, then
		/// list parameters), then groups 0, 5 and 6 when DSPVersion is at least 200, and stores the
		/// decoded values in ParaSet_Temp. A nonzero reply code jumps to Exit and returns false. An
		/// abort returns false straight away without passing through Exit.
		/// </summary>
		private bool DownloadFromDriveToPDA(SerialCommunication SerialComm, Para_Drive ParaSet_Temp, int TargetDriveAddress, bool SynMessExist, int DSPVersion, MainForm main)
		{
			bool bStatus = true;
			int DisplayProgressIndicator = 0;
			int j = 0;
			toolStripButton_CancelTransfer.Enabled = true;
			
			// Firmware below this threshold gets a CloneData buffer sized for all three group
			// totals. From this version up, CloneData is null, so no raw replies are kept.
			int WriteProtect_odp = 310;
						
			if (DSPVersion < WriteProtect_odp)
			{
				CloneData = new string[ParaSet_Temp.paraTotalNumbers_Group1_4 + ParaSet_Temp.paraTotalNumbers_Group5_6 + ParaSet_Temp.paraTotalNumbers_Group0];
				CloneDSPVersion = DSPVersion;
			}
			else
			{
				CloneData = null;
			}
			DownloadFirmwareVersion = DSPVersion;
			
			// Outer index i serves as both the parameter class passed to ParaSet_Temp and, plus
			// one, the group number, so i = 2 reads group 3.
			for (int i = 0; i < 4; i++)
			{

				int GroupNo = i + 1;

				int ReadWriteParaClass = i;
				int NumberOfRangeParas = ParaSet_Temp.ReadRangePara_Number(ReadWriteParaClass);

				for (int j1 = 0; j1 < NumberOfRangeParas; j1++)
				{
					// This loop displays the progress in the progress bar
					if (main.AbortDownload)
					{
						return false;
					}
					// The counter is shared by every loop in the method, so the progress bar
					// advances once per parameter across all groups. The bar's maximum comes from
					// InitializeProgressbar_Download.
					DisplayProgressIndicator++;
					DisplayProgress(true, DisplayProgressIndicator, "");

					int ParaIndex = j1;
					int ParaNo = ParaSet_Temp.ReadRangePara_ParaNO(ReadWriteParaClass, ParaIndex);
					string DataReceivedFromDrive = "";

					string PcCmd = ParaSet_Temp.Get_CmdYContents(GroupNo, ParaNo);
					// A parameter with no command string gets no drive query and keeps its
					// existing value, though progress has already advanced.
					if (PcCmd != null)
					{															
						// Request type 6 is used for every parameter read. Any return value other
						// than 0 counts as a failed transfer.
						int retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 6, PcCmd, ref DataReceivedFromDrive, 5, SynMessExist);
						if (retValue != 0)
						{
							bStatus = false;
							goto Exit;
						}

						if (CloneData != null)
						{
							// A raw reply is kept only when the drive firmware is older than the
							// parameter set's version and ParaSet_Temp accepts this parameter for
							// that firmware. The shared index j fills CloneData in read order
							// across all groups.
							if ((DSPVersion < (int)ParaSet_Temp.DriveVersion) && ParaSet_Temp.Judge_TransferPara_DownloadParaSet(GroupNo, ParaNo, DSPVersion))
							{
								// Keeps the six characters starting at offset 4 of the reply. For
								// example, a reply "ABCD123456..." stores "123456".
								CloneData[j++] = DataReceivedFromDrive.Substring(4, 6);
							}
						}
						int[] ReceivedCmdValue = ParaSet_Temp.DecodeReply(SerialComm.cmdStructures, DataReceivedFromDrive, 6, GroupNo, ParaNo, false);
						// Below firmware 220, group 2 parameters 31 and 34 are rescaled: the first
						// three decoded values are multiplied by ten (25 becomes 250) and elements
						// 3 and 4 are forced to 1 and 4. The PORTSTOTALNUMBERS parameter only gets
						// element 4 set to 4.
						if (220 > DSPVersion)
						{											
							if (2 == GroupNo)
							{
								if (31 == ParaNo || 34 == ParaNo)
								{
									ReceivedCmdValue[0] = ReceivedCmdValue[0] * 10;
									ReceivedCmdValue[1] = ReceivedCmdValue[1] * 10;
									ReceivedCmdValue[2] = ReceivedCmdValue[2] * 10;
									ReceivedCmdValue[3] = 1;
									ReceivedCmdValue[4] = 4;
								}
								else if (PORTSTOTALNUMBERS == ParaNo) 
								{
									ReceivedCmdValue[4] = 4;	
								}
							}
						}
						// The same rescaling applies to group 2 parameter 20 below
						// DEFAULT_ODP_VERSION, but here element 4 is set to 1.
						if (DEFAULT_ODP_VERSION > DSPVersion)
						{
							if (2 == GroupNo)
							{
								if (20 == ParaNo) 
								{
									ReceivedCmdValue[0] = ReceivedCmdValue[0] * 10;
									ReceivedCmdValue[1] = ReceivedCmdValue[1] * 10;
									ReceivedCmdValue[2] = ReceivedCmdValue[2] * 10;
									ReceivedCmdValue[3] = 1;
									ReceivedCmdValue[4] = 1;								
								}
							}
						}
						ParaSet_Temp.WriteRangPara_IV(ReceivedCmdValue, ReadWriteParaClass, ParaIndex);
					}
				}

				
								
				// list type	
				int NumberOfListParas = ParaSet_Temp.ReadListPara_Number(ReadWriteParaClass);

				for (int j2 = 0; j2 < NumberOfListParas; j2++)
				{
					// This loop displays the progress in the progress bar
					if (main.AbortDownload)
					{
						return false;
					}
					DisplayProgressIndicator++;
					DisplayProgress(true, DisplayProgressIndicator, "");

					int ParaIndex = j2;
					int ParaNo = ParaSet_Temp.ReadListPara_ParaNO(ReadWriteParaClass, ParaIndex);
					string DataReceivedFromDrive = "";

					string PcCmd = ParaSet_Temp.Get_CmdYContents(GroupNo, ParaNo);

					if (PcCmd != null)
					{
						int retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 6, PcCmd, ref DataReceivedFromDrive, 5, SynMessExist);
						if (retValue != 0)
						{
							bStatus = false;
							goto Exit;
						}

						if (CloneData != null)
						{
							if ((DSPVersion < (int)ParaSet_Temp.DriveVersion) && ParaSet_Temp.Judge_TransferPara_DownloadParaSet(GroupNo, ParaNo, DSPVersion))
							{
								CloneData[j++] = DataReceivedFromDrive.Substring(4, 6);
							}
						}

						bool DownLoad = true;
						// Below firmware 300, unless the clone drive type is 2, group 2 list
						// parameter 26 is not taken from the drive. Its value is replaced by the
						// list's default index before storing.
						if ((DSPVersion < 300) && (2 != CloneDriveType) && (2 == GroupNo) && (26 == ParaNo))
						{ 
							DownLoad = false;					
						}

						int[] ReceivedCmdValue = ParaSet_Temp.DecodeReply(SerialComm.cmdStructures, DataReceivedFromDrive, 6, GroupNo, ParaNo, false);
						if (!DownLoad)
						{
							ReceivedCmdValue[0] = ParaSet_Temp.ReadListPara_DefaultIndex(ReadWriteParaClass, ParaIndex);
						}
						ParaSet_Temp.WriteListPara_IV(ReceivedCmdValue, ReadWriteParaClass, ParaIndex);
					}
				}
			}

			// Group 0 Download
			if (DSPVersion >= 200)
			{
				// Groups 0, 5 and 6 have no command-string table. Their command is built from two
				// characters: '0' plus the group number and '0' plus the parameter number, so
				// group 0 parameter 5 becomes "05".
				int GroupNo = 0;
				// Class 2 of the extra parameters holds group 0. Parameter numbers are simply the
				// loop index plus one.
				for (int j3 = 0; j3 < ParaSet_Temp.ReadExtraPara_Number(2); j3++)
				{
					// display the progress
					DisplayProgressIndicator++;
					DisplayProgress(true, DisplayProgressIndicator, "");
					
					int ParaIndex = j3;
				
					int ParaNo = j3 + 1;
					string DataReceivedFromDrive = "";
					string PcCmd = "";
					PcCmd += System.Convert.ToChar(48 + GroupNo);
					PcCmd += System.Convert.ToChar(48 + ParaNo);							
					int retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 6, PcCmd, ref DataReceivedFromDrive, 5, SynMessExist);
					if (retValue != 0)
					{
						bStatus = false;
						goto Exit;
					}

					int[] ReceivedCmdValue = ParaSet_Temp.DecodeReply(SerialComm.cmdStructures, DataReceivedFromDrive, 6, GroupNo, ParaNo, false);
					if (CloneData != null)
					{
						if ((DSPVersion < (int)ParaSet_Temp.DriveVersion) && ParaSet_Temp.Judge_TransferPara_DownloadParaSet(GroupNo, ParaNo, DSPVersion))
						{
							CloneData[j++] = DataReceivedFromDrive.Substring(4, 6);
						}
					}

					// Indexes 27 and 28 hold values built from two decoded bytes: 256 * element 3
					// + element 4. For example, 2 and 10 give 522. Every other group 0 entry
					// stores element 0 only.
					if (28 == ParaIndex || 27 == ParaIndex)
					{
						
						ParaSet_Temp.WriteGroup0_IV (256 * ReceivedCmdValue[3] + ReceivedCmdValue[4], ParaIndex);
					}
					else
					{
						ParaSet_Temp.WriteGroup0_IV (ReceivedCmdValue[0], ParaIndex);
					}
				}				 

				// Class 0 is group 5 and class 1 is group 6. Unlike groups 1 to 4, these loops do
				// not check AbortDownload.
				for (int i = 0; i < 2; i++)
				{

					GroupNo = i + 5;
					int ReadWriteParaClass = i;  // 0 for G5, 1 for G6
					for (int j4 = 0; j4 < ParaSet_Temp.ReadExtraPara_Number(ReadWriteParaClass); j4++)
					{
						DisplayProgressIndicator++;
						DisplayProgress(true, DisplayProgressIndicator, "");

						// Bypass not in use view parameters
						if (DSPVersion < DEFAULT_ODP_VERSION)
						{
							// Below DEFAULT_ODP_VERSION, some group 5 and 6 parameters are not
							// queried. A fixed value is written into their slot instead and the
							// loop moves on, though progress still advances.
							int SkipParaNo = j4 + 1;
							if (0 == i)
							{
								if (6 == SkipParaNo || 8 == SkipParaNo)
								{
									// Group 5 parameters 6 and 8 (indexes 5 and 7) are set to 0.
									ParaSet_Temp.WriteExtraPara_IV(0, 0, j4);
									continue;
								}
							}
							else if (1 == i)
							{
								if (7 == SkipParaNo)
								{
									// Group 6 parameter 7 is set to 5, parameter 10 to 20, and
									// parameters 5, 6, 11 and 12 to 0.
									ParaSet_Temp.WriteExtraPara_IV(5, 1, j4);
									continue;
								}
								else if (10 == SkipParaNo)
								{
									ParaSet_Temp.WriteExtraPara_IV(20, 1, j4);
									continue;
								}
								else if (5 == SkipParaNo || 6 == SkipParaNo || 11 == SkipParaNo || 12 == SkipParaNo)
								{
									ParaSet_Temp.WriteExtraPara_IV(0, 1, j4);
									continue;
								}
							}
						}

						int iIndexG5G6 = j4;
						int ParaNo = j4 + 1;
						string DataReceivedFromDrive = "";
						string PcCmd = "";
						PcCmd += System.Convert.ToChar(48 + GroupNo);
						PcCmd += System.Convert.ToChar(48 + ParaNo);
						int retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 6, PcCmd, ref DataReceivedFromDrive, 5, SynMessExist);
					
						if (retValue != 0)
						{
							bStatus = false;
							goto Exit;
						}

						int[] DataReceivedFromDrive_add = ParaSet_Temp.DecodeReply(SerialComm.cmdStructures, DataReceivedFromDrive, 6, GroupNo, ParaNo, false);

						if (CloneData != null)
						{
							if ((DSPVersion < (int)ParaSet_Temp.DriveVersion) && ParaSet_Temp.Judge_TransferPara_DownloadParaSet(GroupNo, ParaNo, DSPVersion))
							{
								CloneData[j++] = DataReceivedFromDrive.Substring(4, 6);
							}
						}

						// Only element 0 of the decoded reply is stored for group 5 and 6
						// parameters.
						ParaSet_Temp.WriteExtraPara_IV(DataReceivedFromDrive_add[0], ReadWriteParaClass, iIndexG5G6);
					}
					// These fixed writes sit inside the group loop, so they run after the group 5
					// pass and again after the group 6 pass. Slot (1,7) is read back and
					// multiplied by ten each time the block runs, for example 3 becomes 30.
					if (DSPVersion < DEFAULT_ODP_VERSION)
					{
						ParaSet_Temp.WriteExtraPara_IV(0,0,5);
						ParaSet_Temp.WriteExtraPara_IV(0,0,7);

						ParaSet_Temp.WriteExtraPara_IV(0,1,4);
						ParaSet_Temp.WriteExtraPara_IV(0,1,5);
						ParaSet_Temp.WriteExtraPara_IV(5,1,6);						
						ParaSet_Temp.WriteExtraPara_IV(10*ParaSet_Temp.ReadExtraPara_IV(1,7),1,7);
						ParaSet_Temp.WriteExtraPara_IV(20,1,9);
						ParaSet_Temp.WriteExtraPara_IV(0,1,10);
						ParaSet_Temp.WriteExtraPara_IV(0,1,11);
					}
				}
			}		
			
		// Reached on a communication failure or normal completion. It disables the cancel button
		// before returning the status.
		Exit:
			toolStripButton_CancelTransfer.Enabled = false;
			return bStatus;
		}
      
        #region Communication Commands

        #region Private members

        #region Private Methods
        /// <summary>
        /// Address 1 is treated as having the sync message without listening. Any other address
        /// asks the serial link to listen for it.
        /// </summary>
        private bool Judge_SynMessage()
		{
			if (1 == ParaSet.commAddress)
				return true;
			return SerialComm.SynMess_Listen();
		}

		#endregion

        /// <summary>
        /// The bar maximum counts one step per parameter. For firmware 200 and up it also counts
        /// group 5/6 and group 0 parameters, matching the steps DownloadFromDriveToPDA takes.
        /// </summary>
        private void InitializeProgressbar_Download(int TotalParaNumbers, int TotalParaNumbers_G5_6, int TotalParaNumbers_G0, int DSPVersion)
		{
						toolStripProgressBar1.Maximum = TotalParaNumbers;
						if (DSPVersion >= 200)
						{
							toolStripProgressBar1.Maximum += TotalParaNumbers_G5_6;
							toolStripProgressBar1.Maximum += TotalParaNumbers_G0;	// Group0
						}

		}
        /// <summary>
        /// Group 5/6 steps are counted only when firmware is at least 200 and the set marks those
        /// groups valid.
        /// </summary>
        private void InitializeProgressbar_Upload(int TotalParaNumbers, int TotalParaNumbers_G5_6, int DSPVersion, bool Group5_6_Valid)
		{
						toolStripProgressBar1.Maximum = TotalParaNumbers;
						if (DSPVersion >= 200)
						{
							if (Group5_6_Valid)
							{
								toolStripProgressBar1.Maximum += TotalParaNumbers_G5_6;
							}
						}
						// One extra step for the final element, so a set of 100 parameters gives a
						// maximum of 101.
						toolStripProgressBar1.Maximum += 1;	// End Element
		}
		#endregion


		// called when "Write To Drive" button is pressed of the 1st page
		private void button_WriteToDrive_Click(object sender, EventArgs e)
		{
			// Declining the confirmation ends the click with no communication.
			if (DialogResult.No == MessageBox.Show("Transfer parameters to drive " + ParaSet.commAddress + "?",
				 "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{				
				return;
			}

			// Cleared here so a cancel from an earlier transfer does not stop this one.
			WriteParamSetToDrive();

			return;
		}

		private void WriteParamSetToDrive()
		{
			AbortDownload = false;
			
			try
			{
				// Both branches target the address stored in the parameter set.
				int TargetDriveAddress = ParaSet.commAddress;
				bool SynMessExist = true;
				Para_Drive.PowerRating FoundDrivePowerRating = new Para_Drive.PowerRating();
				bool RetValue = true;
				string argument_str = null;
				int DSPVersion = 0;

				DisplayParaTransferInterface();

				if (ParaSet.driveType == DEFAULTTYPE)
				{
					// Type of drive read is not the same as the PCs type of drive
					if (SerialComm.SynMess_Listen())
					{
						// A drive that answers the sync message does not match this set's
						// protocol, so the transfer stops with an error.
						argument_str = "Incorrect drive type, parameter transfer aborted.";

						RetValue = false;
						goto Exit;
					}
					else
					{
						Comms_in_process = true;

						// This branch uses a fixed progress maximum of 47 steps.
						toolStripProgressBar1.Maximum = 47;

						byte[] bufArr = null;
						// A return value of 1 means the information block was read. Any other
						// value skips the hardware-enable check and goes on to the write.
						int retValue = SerialComm.ReadE2DriveInformation(TargetDriveAddress, ref bufArr);
						if (1 == retValue)
						{
							// Bytes 20 and 21 are two uppercase hex digit characters combined into
							// one byte. For example, "3B" gives 3*16 + 11 = 59, which has bit 0
							// set, so the transfer is refused while hardware enable is active.
							int iHWinhibit = (bufArr[20] >= (byte)'A') ? (bufArr[20] - (byte)'A' + 10) * 16 : (bufArr[20] - '0') * 16;
							iHWinhibit += (bufArr[21] >= (byte)'A') ? (bufArr[21] - (byte)'A' + 10) : (bufArr[21] - '0');
							byte ucHWinhibit = (byte)iHWinhibit;
							if ((ucHWinhibit & 0x01) != 0)
							{
								MessageBox.Show("The Hardware Enable signal must be disconnected before transferring parameters to the drive.");
								RetValue = false;
								goto Exit;
							}
						}
						try
						{
							toolStripButton_CancelTransfer.Enabled = true;
							// The cast is only reached in the DEFAULTTYPE branch. The writer reads
							// AbortDownload through the form passed as this.
							RetValue = ((Para_E2)ParaSet).WriteDataToDrive(this, SerialComm, TargetDriveAddress);
							toolStripButton_CancelTransfer.Enabled = false;							
						}
						catch (Exception e)
						{
							toolStripButton_CancelTransfer.Enabled = false;
							RetValue = false;
							MessageBox.Show(e.Message + "\r\nin Upload to Drive");
						}
						// check
						if (!RetValue)
						{
							// Cancel and failure get their own messages because this branch
							// returns directly instead of going through Exit.
							if( AbortDownload )
							{
								SetStatusBarText ("Parameter transfer from PC to Drive cancelled.");
								MessageBox.Show("Parameter transfer from PC to Drive cancelled." + "\n",
									"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
							}
							else
							{
								SetStatusBarText ("Parameter transfer from PC to Drive failed.");
								MessageBox.Show("Parameter transfer from PC to Drive failed." + "\n" + argument_str,
									"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							}
						}
						// After any outcome the set is flagged modified and the combo-box list
						// view is redrawn. The method returns before the shared Exit handling, so
						// DrawMainParameterListView is not called here.
						ParaSet.modified = true;
						CloseParaTransferInterface();
						Comms_in_process = false;
						RedrawComboBoxListView(1, 1);
						toolStripButton_CancelTransfer.Enabled = false;
						return;
					}
				}
				else
				{	
					// Here the reverse check applies: a drive answering the other protocol's sync
					// message is rejected.
					if (SerialComm.SynMessE2_Listen())
					{
						argument_str = "Incorrect drive type, parameter transfer aborted.";
						RetValue = false;
						goto Exit;
					}
					SynMessExist = Judge_SynMessage();
					DisplayParaTransferInterface();
					
					Comms_in_process = true;

					// The out message from the version query is replaced by a plain "not found"
					// text when the query fails.
					if (!SerialComm.Get_DSPVersion(TargetDriveAddress, SynMessExist, ref DSPVersion, out argument_str))
					{
						RetValue = false;
						argument_str = "Drive " + TargetDriveAddress + " not found.";
						goto Exit;
					}
					else if (!SerialComm.Get_PowerRating_ParaTransfer(TargetDriveAddress, SynMessExist, ref FoundDrivePowerRating, DSPVersion))
					{
						// Each failure in this chain sets RetValue false and falls through to Exit
						// with its own message in argument_str.
						argument_str = "Drive type unknown.";
						RetValue = false;
					}
					else
					{
						string DataReceivedFromDrive = null;
						// The reply to request 9 carries the hardware-enable byte as two hex
						// characters at offsets 18 and 19, decoded the same way as the other
						// branch.
						int retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 9, "", ref DataReceivedFromDrive, 5, SynMessExist);
						if (retValue != 0)
						{
							argument_str = "Hardware enable status unknown.";
							RetValue = false;
						}
						else
						{
							string DataReceived = DataReceivedFromDrive;

							int iHWinhibit = (DataReceived[18] >= 'A') ? (DataReceived[18] - 'A' + 10) * 16 : (DataReceived[18] - '0') * 16;
							iHWinhibit += (DataReceived[19] >= 'A') ? (DataReceived[19] - 'A' + 10) : (DataReceived[19] - '0');
							byte ucHWinhibit = (byte)iHWinhibit;
							if ((ucHWinhibit & 0x01) != 0)
							{
								MessageBox.Show("The Hardware Enable signal must be disconnected before transferring parameters to the drive.");
								RetValue = false;
							}
							else
							{
								// Request 3 reads the drive state, which is decoded with group and
								// parameter set to -1.
								retValue = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 3, "", ref DataReceivedFromDrive, 5, SynMessExist);
								// Judge DRI4: whether the server drive is in state : Running Or Standby
								if (retValue != 0)
								{
									argument_str = "Drive status unknown.";
									RetValue = false;
								}
								else
								{										
									int[] EscValue = ParaSet.DecodeReply(SerialComm.cmdStructures, DataReceivedFromDrive, 3, -1, -1, false);									
									// States 1, 2 and 3 stop the transfer. States 0 and 9, and any
									// state not listed, continue to the power-rating check.
									switch (EscValue[0])
									{
										case 1:
											argument_str = "Drive is running.";
											RetValue = false;
											goto Exit;
											
										case 2:
											argument_str = "Drive is in Standby.";
											RetValue = false;
											goto Exit;
											
										case 3:
											argument_str = "Auto-tune running.";
											RetValue = false;
											goto Exit;
										case 0:
										case 9:
											break;
									}

									// This text must equal the set's own power-rating text
									// exactly, for example "Size 2 ..."; any difference in size,
									// power, unit or voltage blocks the transfer.
									string FoundDrivePowerRating_str = "Size " + FoundDrivePowerRating.Size.ToString() +
										" " + FoundDrivePowerRating.PowerValue +
										FoundDrivePowerRating.PowerUnit + " " +
										FoundDrivePowerRating.Voltage + " 3 phase output";

									if (FoundDrivePowerRating_str != ParaSet.Get_PowerRatingText())
									{
										argument_str = "Drive power rating incompatible.\r\n\r\nOptiStore: \t" +
											ParaSet.Get_PowerRatingText() + "\nTarget Drive: \t" + FoundDrivePowerRating_str;
										RetValue = false;
									}
									else
									{
										// Versions match when they are equal. They also match when
										// both fall in the same tens block of 30 (for example 305
										// and 300, since 305/10 = 30), unless the found drive type
										// is 6.
										bool Match_Version = false;
										if ((int)ParaSet.DriveVersion == DSPVersion)
										{
											Match_Version = true;
										}
										else if ((DSPVersion/10 == 30) && ((int)ParaSet.DriveVersion/10 == 30) && (6 != FoundDrivePowerRating.DriveType))
										{
											Match_Version = true;
										}
										
										if (Match_Version)
										{
											// With matching versions, a different drive type only
											// produces an error naming both types. Type 2 is
											// refused outright with its own message.
											if (FoundDrivePowerRating.DriveType != ParaSet.driveType)
											{
												string FoundDriveType = null, ParaSetDriveType = null;
												switch (FoundDrivePowerRating.DriveType)
												{
													case 0:
														FoundDriveType = "3GV"; break;
													case 9:
														FoundDriveType = "3GV-S"; break;
													case 2:
														// Drive type not supported for parameter set transfers
														MessageBox.Show("Transfer to 3GV-M is not supported in this software version.",
															"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
														RetValue = false;
														goto Exit;
													case 1:
														FoundDriveType = "VTC"; break;
													case 3:
														FoundDriveType = "3GV-W"; break;
													case 6:
														FoundDriveType = "3GV-L"; break;
													case 5:
														FoundDriveType = "3GV-P"; break;
													case 7:
														FoundDriveType = "3GV-C"; break;
													case 8:
														FoundDriveType = "3GV-X"; break;
													// An unlisted type shows a message and leaves the
													// name null, which is still used in the error text.
													default : MessageBox.Show("Unknown FoundDrive Type"); break;
												}
												switch (ParaSet.driveType)
												{
													case 0:
														ParaSetDriveType = "3GV"; break;
													case 9:
														ParaSetDriveType = "3GV-S"; break;
													case 1:
														ParaSetDriveType = "VTC"; break;
													case 3:
														ParaSetDriveType = "3GV-W"; break;
													case 6:
														ParaSetDriveType = "3GV-L"; break;
													case 5:
														ParaSetDriveType = "3GV-P"; break;
													case 7:
														ParaSetDriveType = "3GV-C"; break;
													case 8:
														ParaSetDriveType = "3GV-X"; break;
													default : MessageBox.Show("Unknown TargetDrive Type"); break;
												}
												argument_str = "OptiStore:\n" + ParaSetDriveType + "\nTarget Drive:\n" + FoundDriveType + "\nCan't transfer the parameter set from PC to drive.";
												RetValue = false;
											}
											else
											{
												// With version and type matched, the in-memory set
												// is written to the drive.
												InitializeProgressbar_Upload(ParaSet.paraTotalNumbers_Group1_4, ParaSet.paraTotalNumbers_Group5_6, DSPVersion, ParaSet.group5_6_Valid);
												RetValue = UploadFromPDAToDrive(SerialComm, TargetDriveAddress, SynMessExist, DSPVersion, FoundDrivePowerRating.DriveType, this);
											}
										}
										else if (CloneData == null)
										{
											// Without stored clone data, a version mismatch cannot
											// be bridged. Versions are shown as value/100 in US
											// number format, so 305 shows as "3.05".
											RetValue = false;
											argument_str = "Cannot transfer a V" + string.Format(us.NumberFormat, "{0:F2}", ((int)ParaSet.DriveVersion) / 100.0f) +
												" Parameter set to a V" + string.Format(us.NumberFormat, "{0:F2}", DSPVersion / 100.0f) +
												" drive.\r\n\r\nUpgrade drive firmware to latest version.";
										}
										else if (!ParaSet.group5_6_Valid)
										{
											// Clone data is only used when the set also has valid
											// group 5/6 data.
											RetValue = false;
											argument_str = "Cannot transfer a V" + string.Format(us.NumberFormat, "{0:F2}", ((int)ParaSet.DriveVersion) / 100.0f) +
												" Parameter set to a V" + string.Format(us.NumberFormat, "{0:F2}", DSPVersion / 100.0f) +
												" drive.\r\n\r\nUpgrade drive firmware to latest version.";
										}
										else
										{
											// The clone path compares the drive with the firmware
											// the clone data was read from (CloneDSPVersion),
											// using the same equal-or-same-tens-block rule, with
											// type 6 excluded.
											bool Match_CloneVersion = (CloneDSPVersion == DSPVersion);
											if (!Match_CloneVersion && (6 != CloneDriveType) && (CloneDSPVersion/10 == 30) && (DSPVersion/10 == 30))
											{
												Match_CloneVersion = true;
											}

											if (!Match_CloneVersion)
											{
												RetValue = false;
												argument_str = "Cannot transfer a V" + string.Format(us.NumberFormat, "{0:F2}", ((int)ParaSet.DriveVersion) / 100.0f) +
													" Parameter set to a V" + string.Format(us.NumberFormat, "{0:F2}", DSPVersion / 100.0f) +
													" drive.\r\n\r\nUpgrade drive firmware to latest version.";
											}
											else if (FoundDrivePowerRating.DriveType != CloneDriveType)
											{
												// This mapping differs from the one above: type 2
												// gets a name here and type 8 has none.
												string FoundDriveType = null, CloneDriveTypeText = null;
												switch (FoundDrivePowerRating.DriveType)
												{
													case 0:
														FoundDriveType = "3GV"; break;
													case 2:
														FoundDriveType = "3GV-M"; break;
													case 1:
														FoundDriveType = "VTC"; break;
													case 3:
														FoundDriveType = "3GV-W"; break;
													case 5:
														FoundDriveType = "3GV-P"; break;
													case 7:
														FoundDriveType = "3GV-C"; break;
													case 6:
														FoundDriveType = "3GV-L"; break;
													case 9:
														FoundDriveType = "3GV-S"; break;
													default : MessageBox.Show("Unknown FoundDrive Type"); break;
												}
												switch (CloneDriveType)
												{
													case 0:
														CloneDriveTypeText = "3GV"; break;
													case 2:
														CloneDriveTypeText = "3GV-M"; break;
													case 1:
														CloneDriveTypeText = "VTC"; break;
													case 3:
														CloneDriveTypeText = "3GV-W"; break;
													case 5:
														CloneDriveTypeText = "3GV-P"; break;
													case 7:
														CloneDriveTypeText = "3GV-C"; break;
													case 6:
														CloneDriveTypeText = "3GV-L"; break;
													case 9:
														CloneDriveTypeText = "3GV-S"; break;
													default : MessageBox.Show("Unknown TargetDrive Type"); break;
												}
												argument_str = "OptiStore:\n" + CloneDriveTypeText + "\nTarget Drive:\n" + FoundDriveType + "\nCan't transfer the parameter set from PDA to drive.";
												RetValue = false;
											}
											else
											{
												InitializeProgressbar_Upload(ParaSet.paraTotalNumbers_Group1_4, ParaSet.paraTotalNumbers_Group5_6, DSPVersion, ParaSet.group5_6_Valid);
												// Writes the raw reply slices gathered in CloneData
												// instead of the decoded set.
												RetValue = UploadCloneDataToDrive(SerialComm, TargetDriveAddress, SynMessExist);
											}
										}
									}
								}
							}
						}
					}
				}				

			// Every exit from this branch ends here. Cancel gets an information message, and other
			// failures show argument_str, which may still be null.
			Exit:
				if (RetValue)
				{			
					// Parameter transfer from PC to Drive successful
					SetStatusBarText("Parameter transfer from PC to Drive successful");
				}
				else
				{
					if( AbortDownload )
					{
						SetStatusBarText ("Parameter transfer from PC to Drive cancelled.");
						MessageBox.Show("Parameter transfer from PC to Drive cancelled." + "\n",
							"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
					else
					{
						SetStatusBarText ("Parameter transfer from PC to Drive failed.");
						MessageBox.Show("Parameter transfer from PC to Drive failed." + "\n" + argument_str,
							"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					}
				}
				// The transfer view is closed and the parameter list is redrawn for the selected
				// group whatever the result.
				CloseParaTransferInterface();
				DrawMainParameterListView(GetSelectedGroup());
				Comms_in_process = false;
				toolStripButton_CancelTransfer.Enabled = false;
			}
			catch (Exception e1)
			{
				// An exception anywhere resets the busy flag and cancel button so the form is
				// usable again.
				toolStripButton_CancelTransfer.Enabled = false;
				Comms_in_process = false;
				CloseParaTransferInterface();
				SetStatusBarText("Parameter transfer from PC to Drive failed");
				MessageBox.Show(e1.Message,
						"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			return;
		}
		#endregion		
		
		// event triggered when "Read From Drive" is pressed
		private void button_readFromDrive_Click(object sender, EventArgs e)
		{
			// Passes false as the first argument and reads from the address stored in the current
			// set.
			ReadParamsFromDrive(false, ParaSet.commAddress);
		}
	}						// end class

}							// end namespace
