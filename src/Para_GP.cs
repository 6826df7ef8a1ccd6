/*
 * Holds the parameter set for one drive family: numeric range parameters and choice-list
 * parameters in four groups, each reached through an enum value used as a position in the base
 * class's RangeParameters and ListParameters arrays. Both constructors fill every group with
 * defaults, and the file-loading constructor then reads a stored set and re-derives size, voltage
 * and the P224 choice list from it. ModifyParaSet carries one edit to every parameter tied to it,
 * often by calling itself again for the parameter it just changed. Convert_RangePara_DV_IV turns
 * display text into internal integers, and WriteParaSet_ConvertInternalValue goes back, unpacking
 * packed fields and selecting the drive rating. ParaSetInformation (PowerUnit, Size, Voltage,
 * Pfactor) is the state all of these share.
 */
namespace OptiStore
{
	/// <summary>
	/// Every lookup is RangeParameters[group][enum value] or ListParameters[group][enum value], so
	/// the enums below also fix array positions. The ParaNO stored in each entry is what
	/// WriteParaSet_ConvertInternalValue switches on. ParaSetInformation.PowerUnit picks the kW or
	/// HP texts and the 50/60 defaults. Size and Voltage pick the P224 list, and Pfactor is the
	/// factor handed to the Hz/rpm conversions.
	/// </summary>
	public class Para_GP : Para_Drive
	{	
		/// <summary>
		/// Choice texts for P240 when the power unit is KW. Its 41 entries run parallel to
		/// PowerRatingList_HP and RatingData, so the same index names the same drive in all three.
		/// That is why ModifyParaSet can index RatingData and this list with the P240 index
		/// whichever unit is on screen. Read_ParaSet_File matches old files against these exact
		/// strings, and WriteParaSet_ConvertInternalValue rebuilds the same pattern, so the
		/// spelling and spacing of each text matter.
		/// </summary>
		private string[] PowerRatingList_kW = {"Size 1 0.37kW 230V 3 phase output",
											   "Size 1 0.75kW 230V 3 phase output",
											   "Size 1 1.5kW 230V 3 phase output",
											   "Size 2 1.5kW 230V 3 phase output",
											   "Size 2 2.2kW 230V 3 phase output",
											   "Size 2 0.75kW 400V 3 phase output",
											   "Size 2 1.5kW 400V 3 phase output",
											   "Size 2 2.2kW 400V 3 phase output",
											   "Size 2 4.0kW 400V 3 phase output",
											   "Size 3 3.0kW 230V 3 phase output",
											   "Size 3 4.0kW 230V 3 phase output",
											   "Size 3 5.5kW 230V 3 phase output",
											   "Size 3 5.5kW 400V 3 phase output",
											   "Size 3 7.5kW 400V 3 phase output",
											   "Size 3 11.0kW 400V 3 phase output",
											   "Size 3 15.0kW 400V 3 phase output",
											   "Size 4 7.5kW 230V 3 phase output",
											   "Size 4 11.0kW 230V 3 phase output",
											   "Size 4 15.0kW 230V 3 phase output",
											   "Size 4 18.5kW 230V 3 phase output",
											   "Size 4 18.5kW 400V 3 phase output",
											   "Size 4 22.0kW 400V 3 phase output",
											   "Size 4 30.0kW 400V 3 phase output",
											   "Size 4 37.0kW 400V 3 phase output",
											   "Size 4 22.0kW 600V 3 phase output",
											   "Size 4 30.0kW 600V 3 phase output",
											   "Size 4 45.0kW 600V 3 phase output",
											   "Size 5 22.0kW 230V 3 phase output",
											   "Size 5 30.0kW 230V 3 phase output",
											   "Size 5 37.0kW 230V 3 phase output",
											   "Size 5 45.0kW 230V 3 phase output",
											   "Size 5 45.0kW 400V 3 phase output",
											   "Size 5 55.0kW 400V 3 phase output",
											   "Size 5 75.0kW 400V 3 phase output",
											   "Size 5 90.0kW 400V 3 phase output",
											   "Size 6 55.0kW 230V 3 phase output",
											   "Size 6 75.0kW 230V 3 phase output",
											   "Size 6 90.0kW 230V 3 phase output",
											   "Size 6 110.0kW 400V 3 phase output",
											   "Size 6 132.0kW 400V 3 phase output",
											   "Size 6 160.0kW 400V 3 phase output"};
		
		/// <summary>
		/// Horsepower counterpart of PowerRatingList_kW, with the same length and order: entry i
		/// here and entry i there must describe the same drive, because only the index is stored
		/// and RatingData is shared. When a set is read back, a text is assembled from the decoded
		/// rating and searched for in this list. The number format ("2.0HP") and voltage ("460V")
		/// therefore have to match what that assembly produces.
		/// </summary>
		private string[] PowerRatingList_HP = {"Size 1 0.5HP 230V 3 phase output",     
											   "Size 1 1.0HP 230V 3 phase output",    
											   "Size 1 2.0HP 230V 3 phase output",
											   "Size 2 2.0HP 230V 3 phase output",
											   "Size 2 3.0HP 230V 3 phase output",
											   "Size 2 1.0HP 460V 3 phase output",
											   "Size 2 2.0HP 460V 3 phase output",
											   "Size 2 3.0HP 460V 3 phase output",
											   "Size 2 5.0HP 460V 3 phase output",
											   "Size 3 4.0HP 230V 3 phase output",
											   "Size 3 5.0HP 230V 3 phase output",
											   "Size 3 7.5HP 230V 3 phase output",
											   "Size 3 7.5HP 460V 3 phase output",
											   "Size 3 10.0HP 460V 3 phase output",
											   "Size 3 15.0HP 460V 3 phase output",
											   "Size 3 20.0HP 460V 3 phase output",
											   "Size 4 10.0HP 230V 3 phase output",
											   "Size 4 15.0HP 230V 3 phase output",
											   "Size 4 20.0HP 230V 3 phase output",
											   "Size 4 25.0HP 230V 3 phase output",
											   "Size 4 25.0HP 460V 3 phase output",
											   "Size 4 30.0HP 460V 3 phase output",
											   "Size 4 40.0HP 460V 3 phase output",
											   "Size 4 50.0HP 460V 3 phase output",
											   "Size 4 30.0HP 600V 3 phase output",
											   "Size 4 40.0HP 600V 3 phase output",
											   "Size 4 60.0HP 600V 3 phase output",
											   "Size 5 30.0HP 230V 3 phase output",
											   "Size 5 40.0HP 230V 3 phase output",
											   "Size 5 50.0HP 230V 3 phase output",
											   "Size 5 60.0HP 230V 3 phase output",
											   "Size 5 60.0HP 460V 3 phase output",
											   "Size 5 75.0HP 460V 3 phase output",
											   "Size 5 100.0HP 460V 3 phase output",
											   "Size 5 150.0HP 460V 3 phase output",
											   "Size 6 75.0HP 230V 3 phase output",
											   "Size 6 100.0HP 230V 3 phase output",
											   "Size 6 120.0HP 230V 3 phase output",
											   "Size 6 160.0HP 460V 3 phase output",
											   "Size 6 200.0HP 460V 3 phase output",
											   "Size 6 250.0HP 460V 3 phase output"};
		
		/// <summary>
		/// Group-1 list positions. Number_LP counts this group as P1134 plus one (8), so a member
		/// added after P1134 needs that count changed. P1130 sits at position 3, the slot
		/// WriteParaSet_ConvertInternalValue reads as ListParameters[0][3] to unpack the trip log,
		/// so it must not move.
		/// </summary>
		enum LI_G1
		{
			P105,P106,P112,P1130,P1131,P1132,P1133,P1134
		}
		
		/// <summary>
		/// Group-2 list positions; Number_LP counts them as P240 plus one (18), so P240 has to stay
		/// last.
		/// </summary>
		enum LI_G2
		{		
			P211,P213,P215,P217,P218,P219,P222,P223,P224,P226,P228,P230,P233,
			P235,P236,P238,P239,P240
		}
		
		/// <summary>
		/// Group-3 list positions, counted through P310 (4 members).
		/// </summary>
		enum LI_G3
		{
			P304,P305,P309,P310
		}
		
		/// <summary>
		/// Group-4 list positions, counted through P406 (3 members).
		/// </summary>
		enum LI_G4
		{
			P401,P402,P406
		}
		
		/// <summary>
		/// Group-1 range positions, counted through P114 (10 members).
		/// </summary>
		enum RI_G1
		{
			P101,P102,P103,P104,P107,P108,P109,P110,P111,P114
		}
		
		/// <summary>
		/// P201 to P210 are contiguous, so ModifyParaSet reaches P202 to P210 as P201 + i for i
		/// from 1 to 9, and reordering them would retarget those loops. P212L is last, so Number_RP
		/// counts 24 members through it. The low halves P214L and P212L sit at the end rather than
		/// beside their high partners.
		/// </summary>
		enum RI_G2
		{
			P201,P202,P203,P204,P205,P206,P207,P208,P209,P210,P212H,P214H,P216,
			P220,P221,P225,P227,P229,P231,P232,P234,P237,P214L,P212L
		}
		
		/// <summary>
		/// Group-3 range positions, counted through P308 (6 members).
		/// </summary>
		enum RI_G3
		{
			P301,P302,P303,P306,P307,P308
		}
		
		/// <summary>
		/// Group-4 range positions, counted through P410 (7 members).
		/// </summary>
		enum RI_G4
		{
			P403,P404,P405,P407,P408,P409,P410
		}
		
		/// <summary>
		/// Current limits for P108, one pair per drive rating, indexed like the rating lists.
		/// Element 0 becomes P108's maximum, current value and default, and element 1 its minimum.
		/// In each pair the second value is the first divided by five and cut to one decimal: 2.3
		/// gives 0.4, 62.0 gives 12.4. Entry 1 equals the P108 defaults in Initialize_RP_G1,
		/// matching P240's default index 1.
		/// </summary>
		string[][] RatingData = {new string[] {"2.3","0.4"},new string[] {"4.3","0.8"},
								 new string[] {"7.0","1.4"},new string[] {"7.0","1.4"},
								 new string[] {"10.5","2.1"},new string[] {"2.2","0.4"},
								 new string[] {"4.1","0.8"},new string[] {"5.8","1.1"},
								 new string[] {"9.5","1.9"},new string[] {"14.0","2.8"},
								 new string[] {"18.0","3.6"},new string[] {"25.0","5.0"},
							     new string[] {"14.0","2.8"},new string[] {"18.0","3.6"},
							     new string[] {"25.0","5.0"},new string[] {"30.0","6.0"},
							     new string[] {"39.0","7.8"},new string[] {"46.0","9.2"},
							     new string[] {"61.0","12.2"},new string[] {"72.0","14.4"},
							     new string[] {"39.0","7.8"},new string[] {"46.0","9.2"},
							     new string[] {"61.0","12.2"},new string[] {"72.0","14.4"},
							     new string[] {"39.0","7.8"},new string[] {"46.0","9.2"},
							     new string[] {"62.0","12.4"},new string[] {"89.0","17.8"},
							     new string[] {"110.0","22.0"},new string[] {"150.0","30.0"},
							     new string[] {"180.0","36.0"},new string[] {"90.0","18.0"},
							     new string[] {"110.0","22.0"},new string[] {"150.0","30.0"},
							     new string[] {"180.0","36.0"},new string[] {"202.0","40.4"},
							     new string[] {"240.0","48.0"},new string[] {"300.0","60.0"},
							     new string[] {"202.0","40.4"},new string[] {"240.0","48.0"},
							     new string[] {"300.0","60.0"}};
		

		
		/// <summary>
		/// Builds a fresh set for the given language and power unit. Initialize_NecessaryVariables
		/// runs first, so the per-group counts, reserved lists and description texts exist before
		/// any group is filled. Initialize_LP_G2 reads ParaSetInformation.PowerUnit to choose the
		/// P240 texts.
		/// </summary>
		public Para_GP(
			string language,
			string powerUnit):base(language,powerUnit)
		{		
			// Sets DriveType, counts and description tables that the later steps and the text
			// loading depend on.
			Initialize_NecessaryVariables();
						
			Initialize_RangeParameter(true);
			
			Initialize_ListParameter(true);		
			
			Initialize_LangDescription();
		}
		
		/// <summary>
		/// Builds the set from stored data. The same defaults are laid down first, and
		/// Read_ParaSet_File then overwrites them with what it reads. The derived values (hours
		/// text, Size, Voltage, P224 list) are only refreshed after the read, because they depend
		/// on the loaded selections.
		/// </summary>
		public Para_GP(
			string dataFromFile,
			string fileFolder,
			string fileName,
			int fileVersion):base(dataFromFile,fileFolder,fileName,fileVersion)
		{		
			Initialize_NecessaryVariables();
						
			Initialize_RangeParameter(true);
			
			Initialize_ListParameter(true);		
			
			Initialize_LangDescription();
			
			// The override below runs here, after the defaults, so the values it reads replace
			// them.
			Read_ParaSet_File();
			
			// P239's list holds one display text. When the file supplied valid hours and minutes,
			// that text replaces the "0 h 0 m" placeholder from Initialize_LP_G2.
			if(ParaSetInformation.Hours_Minutes_Valid)
			{
				ListParameters[1][(int)LI_G2.P239].ParameterList[0] = 
					ParaSetInformation.Hours_Info;
			}
			
			// Size and Voltage come from the loaded P240 selection and must be set before
			// Set_CorrectP224ParaList, which branches on both.
			ParaSetInformation.Size = Get_SizeNO();
			
			ParaSetInformation.Voltage = Get_Voltage();
						
			// The P224 list is rebuilt for the loaded P109 with ResetDefault false, so the
			// selection index read from the file is kept. P109's text goes through
			// Convert.ToInt32, which needs a whole number.
			Set_CorrectP224ParaList(
				System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)),
				false,
				(int)LI_G2.P224);
		}
		
		/// <summary>
		/// Reads through the base, then remaps the P240 index for files older than version 200.
		/// Those files hold an index into PowerRatingList_kW_V104. The text at that index is looked
		/// up in the current kW list, and its position becomes the new index. For example, if the
		/// old index names "Size 3 5.5kW 400V 3 phase output", the new index is 12. If no text
		/// matches, the old index is left as it was.
		/// </summary>
		protected override void Read_ParaSet_File()
		{	
			base.Read_ParaSet_File();
						
			if(ParaFileVersion < 200)
			{
				int index = ListParameters[1][(int)LI_G2.P240]
								.CurrentIndex;
				
				string PowerRatingText = 
					PowerRatingList_kW_V104[index];
				
				// The scan has no break; the kW texts are all distinct, so at most one position
				// can match.
				for(int i = 0; i < PowerRatingList_kW.Length; i++)
				{
					if(PowerRatingText == PowerRatingList_kW[i])
					{
						ListParameters[1][(int)LI_G2.P240].CurrentIndex = i;
					}
				}
			}
		}
				
		/// <summary>
		/// Picks the P224 choice list for the drive's Size and Voltage and the motor frequency
		/// p109Value, installs it and sets its default index. With ResetDefault, the current
		/// selection also moves to that default; otherwise the existing index stays. Higher
		/// p109Value bands select later lists in each family. A size outside 1 to 6, or size 1 or 2
		/// at a voltage not tested below, leaves P224 as it was.
		/// </summary>
		protected override void Set_CorrectP224ParaList(
			int p109Value,
			bool ResetDefault,
			int P224Index)
		{	
			
			// Sizes 1 and 2 at 230 V share one family of five lists. The bands are: up to 250
			// gives [0], up to 500 [1], up to 1000 [2], up to 1500 [3], and above that [4]. For
			// example, p109Value 1200 picks P224List_S1_S2_230[3]. These bounds are the same
			// numbers ModifyParaSet sets as P109's maximum for "4 kHz" through "32 kHz".
			if(  (ParaSetInformation.Size ==1) || (ParaSetInformation.Size ==2) )
			{
				if(ParaSetInformation.Voltage == VOLTAGE_230)
				{
					if(p109Value <= 250)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S1_S2_230[0]);
					}
					else if(p109Value <= 500)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S1_S2_230[1]);
					}
					else if(p109Value <= 1000)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S1_S2_230[2]);
					}
					else if(p109Value <= 1500)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S1_S2_230[3]);
					}
					else
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S1_S2_230[4]);
					}
					// The default index is written after the list so it refers to the new list. It
					// becomes the current index only when ResetDefault is set, as on a
					// drive-rating change.
					WriteListPara_DefaultIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[0]);
					
					if(ResetDefault)
					{
						WriteListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[0]);
					}
				}
			}
			
			// This is a separate if, not an else, but it cannot apply on top of the block above
			// because the voltages tested differ. Size 2 at 400 V or 460 V uses its own five lists
			// with the same bands and default slot 1.
			if( ParaSetInformation.Size == 2 )
			{
				if((ParaSetInformation.Voltage == VOLTAGE_400) || 
				   (ParaSetInformation.Voltage == VOLTAGE_460) )
				{
					if(p109Value <= 250)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S2_400[0]);
					}
					else if(p109Value <= 500)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S2_400[1]);
					}
					else if(p109Value <= 1000)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S2_400[2]);
					}
					else if(p109Value <= 1500)
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S2_400[3]);
					}
					else
					{
						WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
							P224List_S2_400[4]);
					}
					WriteListPara_DefaultIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[1]);
					
					if(ResetDefault)
					{
						WriteListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[1]);
					}
				}
			}
			
			// Sizes 3 and 4 ignore voltage and have four bands: up to 250, up to 500, up to 1000,
			// and above. For example, p109Value 600 is over 500 and not over 1000, so
			// P224List_S34[2] is used with default slot 2.
			if( (ParaSetInformation.Size ==3)||(ParaSetInformation.Size ==4))
			{
				if(p109Value <= 250)
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S34[0]);
				}
				else if(p109Value <= 500)
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S34[1]);
				}
				else if(p109Value <= 1000)
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S34[2]);
				}
				else
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S34[3]);
				}
				WriteListPara_DefaultIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[2]);
				
				if(ResetDefault)
				{
					WriteListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[2]);
				}
			}
			else if( (ParaSetInformation.Size ==5)||(ParaSetInformation.Size ==6))
			{
				if(p109Value <= 250)
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S56[0]);
				}
				else if(p109Value <= 500)
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S56[1]);
				}
				else
				{
					WriteListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,
						P224List_S56[2]);
				}
				WriteListPara_DefaultIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[3]);
				
				if(ResetDefault)
				{
					WriteListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,P224_DefaultIndex[3]);
				}
			}
		}
		
		
		/// <summary>
		/// Returns the P240 text at the current index from whichever list (kW or HP) is installed.
		/// ModifyParaSet searches this text for "230" and "600" to set P107.
		/// </summary>
		public override string Get_PowerRatingText()
		{
			int Index = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
			
			return ListParameters[1][(int)LI_G2.P240].ParameterList[Index];
		}

		
		/// <summary>
		/// Maps a display row within a group to the enum position used for RangeParameters or
		/// ListParameters. It returns true for a range parameter and false for a list parameter.
		/// Rows do not equal parameter numbers where split entries are inserted: in group 2, row 12
		/// is P212H and row 13 is P212L, so P213 lands on row 14. In group 1, rows 13 to 17 are the
		/// trip-log entries and row 18 is P114. A row not listed leaves ParaIndex unchanged and
		/// returns true.
		/// </summary>
		public override bool Get_ParaIndex(
			ref int GroupNO,
			int RowNO,
			ref int ParaIndex)
		{
			bool TypeFlag = true;
			
			// The rows each group accepts run 1 to 18, 1 to 42, 1 to 10 and 1 to 10. These are the
			// range plus list counts of the groups and the first four values of Number_AP.
			switch(GroupNO)
			{
				// Group 1: rows 5, 6 and 12 to 17 are list parameters, and every other row is a
				// range parameter.
				case 1://RangeParameterIndex
					switch(RowNO)
					{
						case 1:ParaIndex = (int)RI_G1.P101;TypeFlag = true;break;
						case 2:ParaIndex = (int)RI_G1.P102;TypeFlag = true;break;
						case 3:ParaIndex = (int)RI_G1.P103;TypeFlag = true;break;
						case 4:ParaIndex = (int)RI_G1.P104;TypeFlag = true;break;
						case 7:ParaIndex = (int)RI_G1.P107;TypeFlag = true;break;
						case 8:ParaIndex = (int)RI_G1.P108;TypeFlag = true;break;
						case 9:ParaIndex = (int)RI_G1.P109;TypeFlag = true;break;
						case 10:ParaIndex = (int)RI_G1.P110;TypeFlag = true;break;
						case 11:ParaIndex = (int)RI_G1.P111;TypeFlag = true;break;
						case 18:ParaIndex = (int)RI_G1.P114;TypeFlag = true;break;
							
						case 5:ParaIndex = (int)LI_G1.P105;TypeFlag = false;break;
						case 6:ParaIndex = (int)LI_G1.P106;TypeFlag = false;break;
						case 12:ParaIndex = (int)LI_G1.P112;TypeFlag = false;break;
						case 13:ParaIndex = (int)LI_G1.P1130;TypeFlag = false;break;
						case 14:ParaIndex = (int)LI_G1.P1131;TypeFlag = false;break;
						case 15:ParaIndex = (int)LI_G1.P1132;TypeFlag = false;break;
						case 16:ParaIndex = (int)LI_G1.P1133;TypeFlag = false;break;
						case 17:ParaIndex = (int)LI_G1.P1134;TypeFlag = false;break;
					}
				break;
				case 2://RangeParameterIndex
					switch(RowNO)
					{
						case 1:ParaIndex = (int)RI_G2.P201;TypeFlag = true;break;
						case 2:ParaIndex = (int)RI_G2.P202;TypeFlag = true;break;
						case 3:ParaIndex = (int)RI_G2.P203;TypeFlag = true;break;
						case 4:ParaIndex = (int)RI_G2.P204;TypeFlag = true;break;
						case 5:ParaIndex = (int)RI_G2.P205;TypeFlag = true;break;
						case 6:ParaIndex = (int)RI_G2.P206;TypeFlag = true;break;
						case 7:ParaIndex = (int)RI_G2.P207;TypeFlag = true;break;
						case 8:ParaIndex = (int)RI_G2.P208;TypeFlag = true;break;
						case 9:ParaIndex = (int)RI_G2.P209;TypeFlag = true;break;
						case 10:ParaIndex = (int)RI_G2.P210;TypeFlag = true;break;
						case 12:ParaIndex = (int)RI_G2.P212H;TypeFlag = true;break;
						case 13:ParaIndex = (int)RI_G2.P212L;TypeFlag = true;break;
						case 15:ParaIndex = (int)RI_G2.P214H;TypeFlag = true;break;
						case 16:ParaIndex = (int)RI_G2.P214L;TypeFlag = true;break;
						case 18:ParaIndex = (int)RI_G2.P216;TypeFlag = true;break;
						case 22:ParaIndex = (int)RI_G2.P220;TypeFlag = true;break;
						case 23:ParaIndex = (int)RI_G2.P221;TypeFlag = true;break;
						case 27:ParaIndex = (int)RI_G2.P225;TypeFlag = true;break;
						case 29:ParaIndex = (int)RI_G2.P227;TypeFlag = true;break;
						case 31:ParaIndex = (int)RI_G2.P229;TypeFlag = true;break;
						case 33:ParaIndex = (int)RI_G2.P231;TypeFlag = true;break;
						case 34:ParaIndex = (int)RI_G2.P232;TypeFlag = true;break;
						case 36:ParaIndex = (int)RI_G2.P234;TypeFlag = true;break;
						case 39:ParaIndex = (int)RI_G2.P237;TypeFlag = true;break;
												
						case 11:ParaIndex = (int)LI_G2.P211;TypeFlag = false;break;
						case 14:ParaIndex = (int)LI_G2.P213;TypeFlag = false;break;
						case 17:ParaIndex = (int)LI_G2.P215;TypeFlag = false;break;
						case 19:ParaIndex = (int)LI_G2.P217;TypeFlag = false;break;
						case 20:ParaIndex = (int)LI_G2.P218;TypeFlag = false;break;
						case 21:ParaIndex = (int)LI_G2.P219;TypeFlag = false;break;
						case 24:ParaIndex = (int)LI_G2.P222;TypeFlag = false;break;
						case 25:ParaIndex = (int)LI_G2.P223;TypeFlag = false;break;
						case 26:ParaIndex = (int)LI_G2.P224;TypeFlag = false;break;
						case 28:ParaIndex = (int)LI_G2.P226;TypeFlag = false;break;
						case 30:ParaIndex = (int)LI_G2.P228;TypeFlag = false;break;
						case 32:ParaIndex = (int)LI_G2.P230;TypeFlag = false;break;
						case 35:ParaIndex = (int)LI_G2.P233;TypeFlag = false;break;
						case 37:ParaIndex = (int)LI_G2.P235;TypeFlag = false;break;
						case 38:ParaIndex = (int)LI_G2.P236;TypeFlag = false;break;
						case 40:ParaIndex = (int)LI_G2.P238;TypeFlag = false;break;
						case 41:ParaIndex = (int)LI_G2.P239;TypeFlag = false;break;
						case 42:ParaIndex = (int)LI_G2.P240;TypeFlag = false;break;
												
					}
				break;
				// Group 3: rows 4, 5, 9 and 10 are list parameters, and the rest are range
				// parameters.
				case 3://RangeParameterIndex
					switch(RowNO)
					{
						case 1:ParaIndex = (int)RI_G3.P301;TypeFlag = true;break;
						case 2:ParaIndex = (int)RI_G3.P302;TypeFlag = true;break;
						case 3:ParaIndex = (int)RI_G3.P303;TypeFlag = true;break;
						case 6:ParaIndex = (int)RI_G3.P306;TypeFlag = true;break;
						case 7:ParaIndex = (int)RI_G3.P307;TypeFlag = true;break;
						case 8:ParaIndex = (int)RI_G3.P308;TypeFlag = true;break;
						
						case 4:ParaIndex = (int)LI_G3.P304;TypeFlag = false;break;
						case 5:ParaIndex = (int)LI_G3.P305;TypeFlag = false;break;
						case 9:ParaIndex = (int)LI_G3.P309;TypeFlag = false;break;
						case 10:ParaIndex = (int)LI_G3.P310;TypeFlag = false;break;
					}
				break;
				// Group 4: rows 1, 2 and 6 are list parameters, and the rest are range parameters.
				case 4://RangeParameterIndex
					switch(RowNO)
					{
						case 3:ParaIndex = (int)RI_G4.P403;TypeFlag = true;break;
						case 4:ParaIndex = (int)RI_G4.P404;TypeFlag = true;break;
						case 5:ParaIndex = (int)RI_G4.P405;TypeFlag = true;break;
						case 7:ParaIndex = (int)RI_G4.P407;TypeFlag = true;break;
						case 8:ParaIndex = (int)RI_G4.P408;TypeFlag = true;break;
						case 9:ParaIndex = (int)RI_G4.P409;TypeFlag = true;break;
						case 10:ParaIndex = (int)RI_G4.P410;TypeFlag = true;break;
						
						case 1:ParaIndex = (int)LI_G4.P401;TypeFlag = false;break;
						case 2:ParaIndex = (int)LI_G4.P402;TypeFlag = false;break;
						case 6:ParaIndex = (int)LI_G4.P406;TypeFlag = false;break;
					}
				break;
			}

			return TypeFlag;
		}
		
/*--------------------- private function section ----------------------------*/
		private void Initialize_LP_G1()
		{	
			// Fills each group-1 list parameter with its texts, read-only flag, group and
			// parameter numbers, and default index. WriteParaSet_ConvertInternalValue switches on
			// these ParaNO values, so they must stay unique within the group. The trip-log entries
			// use 13 and 131 to 134 rather than their display rows.
			ListParameters[0][(int)LI_G1.P105].ParameterList =
				new string[] {
					 "0: Ramp to stop (mains ride thro)",
					 "1: Coast to stop",
					 "2: Ramp to stop (Fast-Stop mode)"};	
			ListParameters[0][(int)LI_G1.P105].ReadOnly = false;
			ListParameters[0][(int)LI_G1.P105].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P105].ParaNO = 5;
			ListParameters[0][(int)LI_G1.P105].DefaultIndex = 0;
			
			ListParameters[0][(int)LI_G1.P106].ParameterList =
				new string[] {
					 "0: Disabled",
					 "1: Enabled"};	
			ListParameters[0][(int)LI_G1.P106].ReadOnly = false;
			ListParameters[0][(int)LI_G1.P106].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P106].ParaNO = 6;
			ListParameters[0][(int)LI_G1.P106].DefaultIndex = 0;
			
			ListParameters[0][(int)LI_G1.P112].ParameterList =
				new string[] {
					 "0: Terminal control",
					 "1: Keypad control (fwd only)",
					 "2: Keypad control (fwd/rev)",				 
					 "3: Enable User PID control",
					 "4: Enable Modbus control"};	
			ListParameters[0][(int)LI_G1.P112].ReadOnly = false;
			ListParameters[0][(int)LI_G1.P112].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P112].ParaNO = 12;
			ListParameters[0][(int)LI_G1.P112].DefaultIndex = 0;
						
			// P1130's internal value is the packed trip log. Its own list is a single read-only
			// label, and its CurrentIndex is never taken from the internal value.
			ListParameters[0][(int)LI_G1.P1130].ParameterList =
				new string[] {"Trip log"};	
			ListParameters[0][(int)LI_G1.P1130].ReadOnly = true;
			ListParameters[0][(int)LI_G1.P1130].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P1130].ParaNO = 13;
			ListParameters[0][(int)LI_G1.P1130].DefaultIndex = 0;	
			
			// P1131 to P1134 each show one 4-bit slice of the P1130 value, selected by index. Each
			// list has exactly 16 entries, so any slice value from 0 to 15 names an existing text.
			// Adding or removing an entry shifts every text after it. The four lists differ only
			// by their leading digit.
			ListParameters[0][(int)LI_G1.P1131].ParameterList =
				new string[] {"1",
							  "1 OI-b",
							  "1 O-I",
							  "1 E-trip",
							  "1 O-Uolt",
							  "1 U-Uolt",
							  "1 O-t",
							  "1 U-t",
							  "1 SPIN-F",
							  "1 P-deF",
							  "1 I.t-trP",
							  "1 Ph-lb",
							  "1 OL-br",
							  "1 PS-trP",
							  "1 SC-trP",
							  "1 P-LOSS"};	
			ListParameters[0][(int)LI_G1.P1131].ReadOnly = true;
			ListParameters[0][(int)LI_G1.P1131].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P1131].ParaNO = 131;
			ListParameters[0][(int)LI_G1.P1131].DefaultIndex = 0;	
			
			ListParameters[0][(int)LI_G1.P1132].ParameterList =
				new string[] {"2",
							  "2 OI-b",
							  "2 O-I",
							  "2 E-trip",
							  "2 O-Uolt",
							  "2 U-Uolt",
							  "2 O-t",
							  "2 U-t",
							  "2 SPIN-F",
							  "2 P-deF",
							  "2 I.t-trP",
							  "2 Ph-lb",
							  "2 OL-br",
							  "2 PS-trP",
							  "2 SC-trP",
							  "2 P-LOSS"};	
			ListParameters[0][(int)LI_G1.P1132].ReadOnly = true;
			ListParameters[0][(int)LI_G1.P1132].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P1132].ParaNO = 132;
			ListParameters[0][(int)LI_G1.P1132].DefaultIndex = 0;	
			
			ListParameters[0][(int)LI_G1.P1133].ParameterList =
				new string[] {"3",
							  "3 OI-b",
							  "3 O-I",
							  "3 E-trip",
							  "3 O-Uolt",
							  "3 U-Uolt",
							  "3 O-t",
							  "3 U-t",
							  "3 SPIN-F",
							  "3 P-deF",
							  "3 I.t-trP",
							  "3 Ph-lb",
							  "3 OL-br",
							  "3 PS-trP",
							  "3 SC-trP",
							  "3 P-LOSS"};	
			ListParameters[0][(int)LI_G1.P1133].ReadOnly = true;
			ListParameters[0][(int)LI_G1.P1133].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P1133].ParaNO = 133;
			ListParameters[0][(int)LI_G1.P1133].DefaultIndex = 0;	
			
			ListParameters[0][(int)LI_G1.P1134].ParameterList =
				new string[] {"4",
							  "4 OI-b",
							  "4 O-I",
							  "4 E-trip",
							  "4 O-Uolt",
							  "4 U-Uolt",
							  "4 O-t",
							  "4 U-t",
							  "4 SPIN-F",
							  "4 P-deF",
							  "4 I.t-trP",
							  "4 Ph-lb",
							  "4 OL-br",
							  "4 PS-trP",
							  "4 SC-trP",
							  "4 P-LOSS"};	
			ListParameters[0][(int)LI_G1.P1134].ReadOnly = true;
			ListParameters[0][(int)LI_G1.P1134].GroupNO = 1;
			ListParameters[0][(int)LI_G1.P1134].ParaNO = 134;
			ListParameters[0][(int)LI_G1.P1134].DefaultIndex = 0;	
		}
		
		private void Initialize_LP_G2()
		{
			// ModifyParaSet reads the index of this list: selections 4 and 6 set P212H's maximum
			// to 100, and selection 5 sets it to 200. Those entries must keep their positions.
			ListParameters[1][(int)LI_G2.P211].ParameterList =
				new string[] {"0: Drive Enabled",
							  "1: Drive healthy",
							  "2: Motor at target speed",
							  "3: Motor speed > 0",
							  "4: Motor speed > limit",
							  "5: Motor current > limit",
							  "6: PID feedback > limit",
							  "7: Motor Speed",
							  "8: Motor current",
							  "9: Motor power (kW/HP)"};
			ListParameters[1][(int)LI_G2.P211].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P211].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P211].ParaNO = 11;
			ListParameters[1][(int)LI_G2.P211].DefaultIndex = 7;
			
			// The same index rule applies here for P214H: selections 4 and 6 give a maximum of
			// 100, and 5 gives 200.
			ListParameters[1][(int)LI_G2.P213].ParameterList =
				new string[] {"0: Drive Enabled",
							  "1: Drive healthy",
							  "2: Motor at target speed",
							  "3: Motor speed > 0",
							  "4: Motor speed > limit",
							  "5: Motor current > limit",
							  "6: 2nd Analog Input > limit"};
			ListParameters[1][(int)LI_G2.P213].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P213].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P213].ParaNO = 13;
			ListParameters[1][(int)LI_G2.P213].DefaultIndex = 1;
			
			ListParameters[1][(int)LI_G2.P215].ParameterList =
				new string[] {"0: Normally Open (NO)",
							  "1: Normally Closed (NC)"};
			ListParameters[1][(int)LI_G2.P215].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P215].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P215].ParaNO = 15;
			ListParameters[1][(int)LI_G2.P215].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P217].ParameterList =
				new string[] {"Edge - r",
							  "Auto - 0",
							  "Auto - 1",
							  "Auto - 2",
							  "Auto - 3",
							  "Auto - 4",
							  "Auto - 5"};
			ListParameters[1][(int)LI_G2.P217].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P217].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P217].ParaNO = 17;
			ListParameters[1][(int)LI_G2.P217].DefaultIndex = 1;
			
			ListParameters[1][(int)LI_G2.P218].ParameterList =
				new string[] {"0: Disable",
							  "1: Enable"};
			ListParameters[1][(int)LI_G2.P218].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P218].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P218].ParaNO = 18;
			ListParameters[1][(int)LI_G2.P218].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P219].ParameterList =
				new string[] {"0: Minimum speed",
							  "1: previous speed",
							  "2: 0Hz (Auto-run)",
							  "3: Previous speed (Auto-run)"};
			ListParameters[1][(int)LI_G2.P219].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P219].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P219].ParaNO = 19;
			ListParameters[1][(int)LI_G2.P219].DefaultIndex = 1;
			
			ListParameters[1][(int)LI_G2.P222].ParameterList =
				new string[] {"0: 2nd analog input",
							  "1: Speed"};
			ListParameters[1][(int)LI_G2.P222].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P222].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P222].ParaNO = 22;
			ListParameters[1][(int)LI_G2.P222].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P223].ParameterList =
				new string[] {"0: Disable",
							  "1: Enable + low braking power",
							  "2: Enable + high braking power",
							  "3: Enable + no protection"};
			ListParameters[1][(int)LI_G2.P223].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P223].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P223].ParaNO = 23;
			ListParameters[1][(int)LI_G2.P223].DefaultIndex = 0;
			
			// P224 starts on the first 230 V size 1/2 list. Set_CorrectP224ParaList later swaps in
			// the list for the actual size, voltage and P109. A selection changes P109's maximum
			// in ModifyParaSet only if its text equals one of the literals tested there ("4 kHz"
			// to "32 kHz", "Auto", "Empty").
			ListParameters[1][(int)LI_G2.P224].ParameterList =
				P224List_S1_S2_230[0];
			ListParameters[1][(int)LI_G2.P224].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P224].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P224].ParaNO = 24;
			ListParameters[1][(int)LI_G2.P224].DefaultIndex = P224_DefaultIndex[0];
			
			ListParameters[1][(int)LI_G2.P226].ParameterList =
				new string[] {"9600bps",
							  "19200bps",
							  "38400bps",
							  "57600bps",
							  "115200bps"};
			ListParameters[1][(int)LI_G2.P226].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P226].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P226].ParaNO = 26;
			ListParameters[1][(int)LI_G2.P226].DefaultIndex = 4;
			
			ListParameters[1][(int)LI_G2.P228].ParameterList =
				new string[] {"0: Slave mode",
							  "1: Master mode"};
			ListParameters[1][(int)LI_G2.P228].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P228].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P228].ParaNO = 28;
			ListParameters[1][(int)LI_G2.P228].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P230].ParameterList =
				new string[] {"0...24V",
							  "0...10V",
							  "-10V...10V",
							  "-24V...24V"};
			ListParameters[1][(int)LI_G2.P230].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P230].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P230].ParaNO = 30;
			ListParameters[1][(int)LI_G2.P230].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P233].ParameterList =
				new string[] {"0/24V(digital input)",
							  "0...10V",
							  "4...20mA",
							  "0...20mA"};
			ListParameters[1][(int)LI_G2.P233].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P233].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P233].ParaNO = 33;
			ListParameters[1][(int)LI_G2.P233].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P235].ParameterList =
				new string[] {"0: Disable",
							  "1: Using P2-29 preset scaling value",
							  "2: (Slave speed x P2-29) + Bi-An input",
							  "3: (Slave speed x P2-29) x Bi-An input"};
			ListParameters[1][(int)LI_G2.P235].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P235].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P235].ParaNO = 35;
			ListParameters[1][(int)LI_G2.P235].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P236].ParameterList =
				new string[] {"0...10V",
							  "4...20mA",
							  "10...0V",
							  "20...4mA"};
			ListParameters[1][(int)LI_G2.P236].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P236].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P236].ParaNO = 36;
			ListParameters[1][(int)LI_G2.P236].DefaultIndex = 0;
			
			ListParameters[1][(int)LI_G2.P238].ParameterList =
				new string[] {"0: Unlocked",
							  "1: Locked"};
			ListParameters[1][(int)LI_G2.P238].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P238].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P238].ParaNO = 38;
			ListParameters[1][(int)LI_G2.P238].DefaultIndex = 0;
			
			// One read-only entry whose text is overwritten with an hours value, either from the
			// file or from the drive's internal value; the index stays 0.
			ListParameters[1][(int)LI_G2.P239].ParameterList =
				new string[] {"0 h 0 m"};
			ListParameters[1][(int)LI_G2.P239].ReadOnly = true;
			ListParameters[1][(int)LI_G2.P239].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P239].ParaNO = 39;
			ListParameters[1][(int)LI_G2.P239].DefaultIndex = 0;
			

			// The text list follows the power unit. Default index 1 lines up with the P108 limits
			// from RatingData[1] and the 230 V default of P107 set in Initialize_RP_G1.
			ListParameters[1][(int)LI_G2.P240].ParameterList =
				ParaSetInformation.PowerUnit == KW
					?PowerRatingList_kW 
					:PowerRatingList_HP;
			ListParameters[1][(int)LI_G2.P240].ReadOnly = false;
			ListParameters[1][(int)LI_G2.P240].GroupNO = 2;
			ListParameters[1][(int)LI_G2.P240].ParaNO = 40;
			ListParameters[1][(int)LI_G2.P240].DefaultIndex = 1;
		}
		
		private void Initialize_LP_G3()
		{
			// Group-3 list parameters are all editable and default to their first entry.
			ListParameters[2][(int)LI_G3.P304].ParameterList =
				new string[] {"0: Direct",
							  "1: Inverse"};
			ListParameters[2][(int)LI_G3.P304].ReadOnly = false;
			ListParameters[2][(int)LI_G3.P304].GroupNO = 3;
			ListParameters[2][(int)LI_G3.P304].ParaNO = 4;
			ListParameters[2][(int)LI_G3.P304].DefaultIndex = 0;
			
			ListParameters[2][(int)LI_G3.P305].ParameterList =
				new string[] {"0: Digital",
							  "1: Analog"};
			ListParameters[2][(int)LI_G3.P305].ReadOnly = false;
			ListParameters[2][(int)LI_G3.P305].GroupNO = 3;
			ListParameters[2][(int)LI_G3.P305].ParaNO = 5;
			ListParameters[2][(int)LI_G3.P305].DefaultIndex = 0;
			
			ListParameters[2][(int)LI_G3.P309].ParameterList =
				new string[] {"0: Digital output limits",
							  "1: Analog upper limit",
							  "2: Analog lower limit",
							  "3: PID output + Bipolar analog input"};
			ListParameters[2][(int)LI_G3.P309].ReadOnly = false;
			ListParameters[2][(int)LI_G3.P309].GroupNO = 3;
			ListParameters[2][(int)LI_G3.P309].ParaNO = 9;
			ListParameters[2][(int)LI_G3.P309].DefaultIndex = 0;
			
			ListParameters[2][(int)LI_G3.P310].ParameterList =
				new string[] {"0: 2nd Analog input",
							  "1: Bipolar analog input"};
			ListParameters[2][(int)LI_G3.P310].ReadOnly = false;
			ListParameters[2][(int)LI_G3.P310].GroupNO = 3;
			ListParameters[2][(int)LI_G3.P310].ParaNO = 10;
			ListParameters[2][(int)LI_G3.P310].DefaultIndex = 0;
		}
		
		private void Initialize_LP_G4()
		{
			// All three group-4 list parameters are read-only; P401 and P406 show a single "0"
			// entry.
			ListParameters[3][(int)LI_G4.P401].ParameterList =
				new string[] {"0"};
			ListParameters[3][(int)LI_G4.P401].ReadOnly = true;
			ListParameters[3][(int)LI_G4.P401].GroupNO = 4;
			ListParameters[3][(int)LI_G4.P401].ParaNO = 1;
			ListParameters[3][(int)LI_G4.P401].DefaultIndex = 0;

			ListParameters[3][(int)LI_G4.P402].ParameterList =
				new string[] {"0: Disable",
							  "1: Enable"};
			ListParameters[3][(int)LI_G4.P402].ReadOnly = true;
			ListParameters[3][(int)LI_G4.P402].GroupNO = 4;
			ListParameters[3][(int)LI_G4.P402].ParaNO = 2;
			ListParameters[3][(int)LI_G4.P402].DefaultIndex = 0;
			
			ListParameters[3][(int)LI_G4.P406].ParameterList =
				new string[] {"0"};
			ListParameters[3][(int)LI_G4.P406].ReadOnly = true;
			ListParameters[3][(int)LI_G4.P406].GroupNO = 4;
			ListParameters[3][(int)LI_G4.P406].ParaNO = 6;
			ListParameters[3][(int)LI_G4.P406].DefaultIndex = 0;
		}
		
		
		/// <summary>
		/// Fills the range parameters between two base calls: the one with true comes before the
		/// group fills and the one with false after them. The group fills must stay between the two
		/// calls.
		/// </summary>
		public override void Initialize_RangeParameter(bool start)
		{
			base.Initialize_RangeParameter(true);
			
			Initialize_RP_G1();
			Initialize_RP_G2();
			Initialize_RP_G3();
			Initialize_RP_G4();
			
			base.Initialize_RangeParameter(false);
		}
		
		private void Initialize_RP_G1()
		{			
			//P1-01	
			RangeParameters[0][(int)RI_G1.P101].DefaultValue =
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";
			// Limits and defaults are stored as text. For P101 the default and maximum follow the
			// power unit: 50.0 and 250.0 with KW, 60.0 and 300.0 otherwise.
			RangeParameters[0][(int)RI_G1.P101].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"250.0":"300.0";
			RangeParameters[0][(int)RI_G1.P101].MinValue = "0.0";
			RangeParameters[0][(int)RI_G1.P101].ParameterUnit = HZ;
			RangeParameters[0][(int)RI_G1.P101].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P101].ParaNO = 1;
			
			//P1-02
			RangeParameters[0][(int)RI_G1.P102].DefaultValue = "0.0";
			// P102 starts with P101's default as its maximum. ModifyParaSet then keeps P102's
			// maximum equal to P101's current value.
			RangeParameters[0][(int)RI_G1.P102].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";
			RangeParameters[0][(int)RI_G1.P102].MinValue = "0.0";
			RangeParameters[0][(int)RI_G1.P102].ParameterUnit = HZ;
			RangeParameters[0][(int)RI_G1.P102].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P102].ParaNO = 2;
			
			//P1-03
			RangeParameters[0][(int)RI_G1.P103].DefaultValue = "5.0";
			// P103 and P104 are stored internally at ten times their value, so the 3000 maximum
			// becomes 30000.
			RangeParameters[0][(int)RI_G1.P103].MaxValue = "3000";
			RangeParameters[0][(int)RI_G1.P103].MinValue = "0.0";
			RangeParameters[0][(int)RI_G1.P103].ParameterUnit = "s";
			RangeParameters[0][(int)RI_G1.P103].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P103].ParaNO = 3;
			
			//P1-04
			RangeParameters[0][(int)RI_G1.P104].DefaultValue = "5.0";
			RangeParameters[0][(int)RI_G1.P104].MaxValue = "3000";
			RangeParameters[0][(int)RI_G1.P104].MinValue = "0.0";
			RangeParameters[0][(int)RI_G1.P104].ParameterUnit = "s";
			RangeParameters[0][(int)RI_G1.P104].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P104].ParaNO = 4;
			
			//P1-07
			RangeParameters[0][(int)RI_G1.P107].DefaultValue = "230";
			// The 230 V default and 250 maximum match the default rating; a P240 change rewrites
			// them to 230/250, 575/600, or 400 or 460 with 500.
			RangeParameters[0][(int)RI_G1.P107].MaxValue = "250";
			RangeParameters[0][(int)RI_G1.P107].MinValue = "20";
			RangeParameters[0][(int)RI_G1.P107].ParameterUnit = "V";
			RangeParameters[0][(int)RI_G1.P107].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P107].ParaNO = 7;
			
			//P1-08
			RangeParameters[0][(int)RI_G1.P108].DefaultValue = "4.3";
			// Default and maximum 4.3 and minimum 0.8 equal RatingData[1], the entry for P240's
			// default index.
			RangeParameters[0][(int)RI_G1.P108].MaxValue = "4.3";
			RangeParameters[0][(int)RI_G1.P108].MinValue = "0.8";
			RangeParameters[0][(int)RI_G1.P108].ParameterUnit = "A";
			RangeParameters[0][(int)RI_G1.P108].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P108].ParaNO = 8;
			
			//P1-09
			RangeParameters[0][(int)RI_G1.P109].DefaultValue = 
				ParaSetInformation.PowerUnit == KW?"50":"60";
			// The 1000 maximum holds only until a P224 selection sets it to 250, 500, 1000, 1500
			// or 2000. P109 is parsed with Convert.ToInt32 throughout, so its text must stay a
			// whole number.
			RangeParameters[0][(int)RI_G1.P109].MaxValue = "1000";
			RangeParameters[0][(int)RI_G1.P109].MinValue = "25";
			RangeParameters[0][(int)RI_G1.P109].ParameterUnit = HZ;
			RangeParameters[0][(int)RI_G1.P109].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P109].ParaNO = 9;

			//P1-10
			RangeParameters[0][(int)RI_G1.P110].DefaultValue = "0";
			// The default 0 lies below the 375 minimum. Zero is the value the code treats as
			// "speeds shown in Hz", and any other value switches the speed parameters to rpm.
			// Editing P109 rewrites these limits to P109 × 60 (capped at 60000) and P109 × 6.
			RangeParameters[0][(int)RI_G1.P110].MaxValue = "3000";
			RangeParameters[0][(int)RI_G1.P110].MinValue = "375";
			RangeParameters[0][(int)RI_G1.P110].ParameterUnit = RPM;
			RangeParameters[0][(int)RI_G1.P110].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P110].ParaNO = 10;
			
			//P1-11
			RangeParameters[0][(int)RI_G1.P111].DefaultValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";		
			// P111's minimum is built from the maximum just assigned, so "50.0" gives "-50.0". The
			// maximum therefore has to be set first.
			RangeParameters[0][(int)RI_G1.P111].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[0][(int)RI_G1.P111].MinValue = "-" + 
				RangeParameters[0][(int)RI_G1.P111].MaxValue;
			RangeParameters[0][(int)RI_G1.P111].ParameterUnit = HZ;
			RangeParameters[0][(int)RI_G1.P111].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P111].ParaNO = 11;
			
			//P1-14
			RangeParameters[0][(int)RI_G1.P114].DefaultValue = "101";
			// P114 is the code the user enters; Judge_AccessCodeCorrect compares it with P237.
			RangeParameters[0][(int)RI_G1.P114].MaxValue = "30000";
			RangeParameters[0][(int)RI_G1.P114].MinValue = "0";
			RangeParameters[0][(int)RI_G1.P114].ParameterUnit = null;
			RangeParameters[0][(int)RI_G1.P114].GroupNO = 1;
			RangeParameters[0][(int)RI_G1.P114].ParaNO = 14;
		}
		
		private void Initialize_RP_G2()
		{			
			//P201		
			RangeParameters[1][(int)RI_G2.P201].DefaultValue = "0";
			RangeParameters[1][(int)RI_G2.P201].MaxValue = "22";			
			RangeParameters[1][(int)RI_G2.P201].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P201].ParameterUnit = null;
			RangeParameters[1][(int)RI_G2.P201].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P201].ParaNO = 1;
			
			//P2-02
			RangeParameters[1][(int)RI_G2.P202].DefaultValue = "0.0";
			// P202 to P208 get a mirrored minimum, "-" plus their maximum, built from the maximum
			// set just before. ModifyParaSet keeps that mirror when P101 changes.
			RangeParameters[1][(int)RI_G2.P202].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P202].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P202].MaxValue;
			RangeParameters[1][(int)RI_G2.P202].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P202].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P202].ParaNO = 2;
			
			//P2-03
			RangeParameters[1][(int)RI_G2.P203].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P203].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P203].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P203].MaxValue;
			RangeParameters[1][(int)RI_G2.P203].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P203].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P203].ParaNO = 3;
			
			//P2-04
			RangeParameters[1][(int)RI_G2.P204].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P204].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P204].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P204].MaxValue;
			RangeParameters[1][(int)RI_G2.P204].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P204].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P204].ParaNO = 4;
			
			//P2-05
			RangeParameters[1][(int)RI_G2.P205].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P205].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P205].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P205].MaxValue;
			RangeParameters[1][(int)RI_G2.P205].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P205].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P205].ParaNO = 5;
			
			//P2-06
			RangeParameters[1][(int)RI_G2.P206].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P206].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P206].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P206].MaxValue;
			RangeParameters[1][(int)RI_G2.P206].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P206].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P206].ParaNO = 6;
			
			//P2-07
			RangeParameters[1][(int)RI_G2.P207].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P207].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P207].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P207].MaxValue;
			RangeParameters[1][(int)RI_G2.P207].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P207].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P207].ParaNO = 7;
			
			//P2-08
			RangeParameters[1][(int)RI_G2.P208].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P208].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P208].MinValue = "-" + 
				RangeParameters[1][(int)RI_G2.P208].MaxValue;
			RangeParameters[1][(int)RI_G2.P208].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P208].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P208].ParaNO = 8;

			//P2-09
			RangeParameters[1][(int)RI_G2.P209].DefaultValue = "0.0";
			// P209 and P210 have no negative range. P102 later raises P209's minimum, and P101's
			// case leaves the minimum of both untouched.
			RangeParameters[1][(int)RI_G2.P209].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P209].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P209].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P209].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P209].ParaNO = 9;
			
			//P2-10
			RangeParameters[1][(int)RI_G2.P210].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P210].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";			
			RangeParameters[1][(int)RI_G2.P210].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P210].ParameterUnit = HZ;
			RangeParameters[1][(int)RI_G2.P210].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P210].ParaNO = 10;
			
			//P2-12
			RangeParameters[1][(int)RI_G2.P212H].DefaultValue = "100";
			// P212H starts at a maximum of 100, which P211's selection 5 raises to 200. Its
			// current value is the maximum for P212L.
			RangeParameters[1][(int)RI_G2.P212H].MaxValue = "100";
			RangeParameters[1][(int)RI_G2.P212H].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P212H].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P212H].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P212H].ParaNO = 12;
			
			//P2-14
			RangeParameters[1][(int)RI_G2.P214H].DefaultValue = "100";
			RangeParameters[1][(int)RI_G2.P214H].MaxValue = "100";
			RangeParameters[1][(int)RI_G2.P214H].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P214H].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P214H].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P214H].ParaNO = 14;
			
			//P2-16
			RangeParameters[1][(int)RI_G2.P216].DefaultValue = "0.2";
			RangeParameters[1][(int)RI_G2.P216].MaxValue = "60";
			RangeParameters[1][(int)RI_G2.P216].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P216].ParameterUnit = "s";
			RangeParameters[1][(int)RI_G2.P216].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P216].ParaNO = 16;
			
			//P2-20
			RangeParameters[1][(int)RI_G2.P220].DefaultValue = "0";
			RangeParameters[1][(int)RI_G2.P220].MaxValue = "60";
			RangeParameters[1][(int)RI_G2.P220].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P220].ParameterUnit = "s";
			RangeParameters[1][(int)RI_G2.P220].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P220].ParaNO = 20;
			
			//P2-21
			RangeParameters[1][(int)RI_G2.P221].DefaultValue = "0.000";
			RangeParameters[1][(int)RI_G2.P221].MaxValue = "30.000";
			RangeParameters[1][(int)RI_G2.P221].MinValue = "0.000";
			RangeParameters[1][(int)RI_G2.P221].ParameterUnit = null;
			RangeParameters[1][(int)RI_G2.P221].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P221].ParaNO = 21;
			
			//P2-25
			RangeParameters[1][(int)RI_G2.P225].DefaultValue = "30";
			RangeParameters[1][(int)RI_G2.P225].MaxValue = "3000";
			RangeParameters[1][(int)RI_G2.P225].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P225].ParameterUnit = "s";
			RangeParameters[1][(int)RI_G2.P225].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P225].ParaNO = 25;
			
			//P2-27
			RangeParameters[1][(int)RI_G2.P227].DefaultValue = "1";
			RangeParameters[1][(int)RI_G2.P227].MaxValue = "63";
			RangeParameters[1][(int)RI_G2.P227].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P227].ParameterUnit = null;
			RangeParameters[1][(int)RI_G2.P227].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P227].ParaNO = 27;
			
			//P2-29
			RangeParameters[1][(int)RI_G2.P229].DefaultValue = "100.0";
			RangeParameters[1][(int)RI_G2.P229].MaxValue = "500.0";
			RangeParameters[1][(int)RI_G2.P229].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P229].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P229].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P229].ParaNO = 29;
			
			//P2-31
			RangeParameters[1][(int)RI_G2.P231].DefaultValue = "100.0";
			RangeParameters[1][(int)RI_G2.P231].MaxValue = "500.0";
			RangeParameters[1][(int)RI_G2.P231].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P231].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P231].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P231].ParaNO = 31;
			
			//P2-32
			RangeParameters[1][(int)RI_G2.P232].DefaultValue = "0.0";
			RangeParameters[1][(int)RI_G2.P232].MaxValue = "500.0";
			RangeParameters[1][(int)RI_G2.P232].MinValue = "-500.0";
			RangeParameters[1][(int)RI_G2.P232].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P232].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P232].ParaNO = 32;
			
			//P2-34
			RangeParameters[1][(int)RI_G2.P234].DefaultValue = "100.0";
			RangeParameters[1][(int)RI_G2.P234].MaxValue = "500.0";
			RangeParameters[1][(int)RI_G2.P234].MinValue = "0.0";
			RangeParameters[1][(int)RI_G2.P234].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P234].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P234].ParaNO = 34;
			
			//P2-37
			RangeParameters[1][(int)RI_G2.P237].DefaultValue = "101";
			RangeParameters[1][(int)RI_G2.P237].MaxValue = "9999";
			RangeParameters[1][(int)RI_G2.P237].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P237].ParameterUnit = null;
			RangeParameters[1][(int)RI_G2.P237].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P237].ParaNO = 37;
			
			// The low halves carry the group-2 numbers 141 and 121. This lets
			// WriteParaSet_ConvertInternalValue skip them, because their display value is unpacked
			// from the high partner's internal value.
			RangeParameters[1][(int)RI_G2.P214L].DefaultValue = "100";
			RangeParameters[1][(int)RI_G2.P214L].MaxValue = "100";
			RangeParameters[1][(int)RI_G2.P214L].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P214L].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P214L].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P214L].ParaNO = 141;
			
			RangeParameters[1][(int)RI_G2.P212L].DefaultValue = "100";
			RangeParameters[1][(int)RI_G2.P212L].MaxValue = "100";
			RangeParameters[1][(int)RI_G2.P212L].MinValue = "0";
			RangeParameters[1][(int)RI_G2.P212L].ParameterUnit = "%";
			RangeParameters[1][(int)RI_G2.P212L].GroupNO = 2;
			RangeParameters[1][(int)RI_G2.P212L].ParaNO = 121;
			
		}
		
		private void Initialize_RP_G3()
		{			
			// Internal scaling in Convert_RangePara_DV_IV is ×10 for P301, P302 and P306 and ×100
			// for P303. P307 and P308 bound each other through ModifyParaSet.
			RangeParameters[2][(int)RI_G3.P301].DefaultValue = "2.0";
			RangeParameters[2][(int)RI_G3.P301].MaxValue = "30.0";
			RangeParameters[2][(int)RI_G3.P301].MinValue = "0.1";
			RangeParameters[2][(int)RI_G3.P301].ParameterUnit = null;
			RangeParameters[2][(int)RI_G3.P301].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P301].ParaNO = 1;
			
			RangeParameters[2][(int)RI_G3.P302].DefaultValue = "1.0";
			RangeParameters[2][(int)RI_G3.P302].MaxValue = "30.0";
			RangeParameters[2][(int)RI_G3.P302].MinValue = "0.0";
			RangeParameters[2][(int)RI_G3.P302].ParameterUnit = "s";
			RangeParameters[2][(int)RI_G3.P302].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P302].ParaNO = 2;
			
			RangeParameters[2][(int)RI_G3.P303].DefaultValue = "0.00";
			RangeParameters[2][(int)RI_G3.P303].MaxValue = "1.00";
			RangeParameters[2][(int)RI_G3.P303].MinValue = "0.00";
			RangeParameters[2][(int)RI_G3.P303].ParameterUnit = "s";
			RangeParameters[2][(int)RI_G3.P303].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P303].ParaNO = 3;
			
			RangeParameters[2][(int)RI_G3.P306].DefaultValue = "0.0";
			RangeParameters[2][(int)RI_G3.P306].MaxValue = "100.0";
			RangeParameters[2][(int)RI_G3.P306].MinValue = "0.0";
			RangeParameters[2][(int)RI_G3.P306].ParameterUnit = "%";
			RangeParameters[2][(int)RI_G3.P306].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P306].ParaNO = 6;
			
			RangeParameters[2][(int)RI_G3.P307].DefaultValue = "100";
			RangeParameters[2][(int)RI_G3.P307].MaxValue = "100";
			RangeParameters[2][(int)RI_G3.P307].MinValue = "0";
			RangeParameters[2][(int)RI_G3.P307].ParameterUnit = "%";
			RangeParameters[2][(int)RI_G3.P307].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P307].ParaNO = 7;
			
			RangeParameters[2][(int)RI_G3.P308].DefaultValue = "0";
			RangeParameters[2][(int)RI_G3.P308].MaxValue = "100";
			RangeParameters[2][(int)RI_G3.P308].MinValue = "0";
			RangeParameters[2][(int)RI_G3.P308].ParameterUnit = "%";
			RangeParameters[2][(int)RI_G3.P308].GroupNO = 3;
			RangeParameters[2][(int)RI_G3.P308].ParaNO = 8;
			
		}
		
		private void Initialize_RP_G4()
		{			
			// P403 to P408 have a fixed 0..0 range.
			RangeParameters[3][(int)RI_G4.P403].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P403].MaxValue = "0";			
			RangeParameters[3][(int)RI_G4.P403].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P403].ParameterUnit = null;
			RangeParameters[3][(int)RI_G4.P403].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P403].ParaNO = 3;
			
			RangeParameters[3][(int)RI_G4.P404].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P404].MaxValue = "0";			
			RangeParameters[3][(int)RI_G4.P404].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P404].ParameterUnit = null;
			RangeParameters[3][(int)RI_G4.P404].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P404].ParaNO = 4;
			
			RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P405].MaxValue = "0";			
			RangeParameters[3][(int)RI_G4.P405].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
			RangeParameters[3][(int)RI_G4.P405].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P405].ParaNO = 5;
			
			RangeParameters[3][(int)RI_G4.P407].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P407].MaxValue = "0";			
			RangeParameters[3][(int)RI_G4.P407].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P407].ParameterUnit = null;
			RangeParameters[3][(int)RI_G4.P407].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P407].ParaNO = 7;
			
			RangeParameters[3][(int)RI_G4.P408].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P408].MaxValue = "0";			
			RangeParameters[3][(int)RI_G4.P408].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P408].ParameterUnit = null;
			RangeParameters[3][(int)RI_G4.P408].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P408].ParaNO = 8;
			
			// P409's maximum follows P109 (50.0 or 60.0 here), and P410's maximum follows P107.
			RangeParameters[3][(int)RI_G4.P409].DefaultValue = "0.0";
			RangeParameters[3][(int)RI_G4.P409].MaxValue = 
				ParaSetInformation.PowerUnit == KW?"50.0":"60.0";		
			RangeParameters[3][(int)RI_G4.P409].MinValue = "0.0";
			RangeParameters[3][(int)RI_G4.P409].ParameterUnit = HZ;
			RangeParameters[3][(int)RI_G4.P409].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P409].ParaNO = 9;
			
			RangeParameters[3][(int)RI_G4.P410].DefaultValue = "0";
			RangeParameters[3][(int)RI_G4.P410].MaxValue = "230";			
			RangeParameters[3][(int)RI_G4.P410].MinValue = "0";
			RangeParameters[3][(int)RI_G4.P410].ParameterUnit = "V";
			RangeParameters[3][(int)RI_G4.P410].GroupNO = 4;
			RangeParameters[3][(int)RI_G4.P410].ParaNO = 10;
		}
				
		/// <summary>
		/// The same bracketing as Initialize_RangeParameter: the list groups are filled between the
		/// base call with true and the one with false.
		/// </summary>
		public override void Initialize_ListParameter(bool start)
		{
			base.Initialize_ListParameter(true);
			
			Initialize_LP_G1();			
			Initialize_LP_G2();			
			Initialize_LP_G3();			
			Initialize_LP_G4();
			
			base.Initialize_ListParameter(false);
		}
		
		/// <summary>
		/// Sets the fixed tables used before any parameter is built.
		/// </summary>
		private void Initialize_NecessaryVariables()
		{
			// DriveType is set before the text loading below, which is keyed by it.
			ParaSetInformation.DriveType = 4;
			
			//Read-Only Para .   
			Para_Reserved[0] = new int[] {-1};
			Para_Reserved[1] = new int[] {-1};
			Para_Reserved[2] = new int[] {-1};
			Para_Reserved[3] = new int[] {1,3,4,5,6,7,8};		
			Para_Reserved[4] = new int[] {-1};
			Para_Reserved[5] = new int[] {-1};
			Para_Reserved[6] = new int[] {-1};
			
			//Para Number .
			Number_RP = new int[] {
					(int)RI_G1.P114+1,
					(int)RI_G2.P212L+1,
					(int)RI_G3.P308+1,
					(int)RI_G4.P410+1};
		
			// Each count is the last enum member plus one: range counts 10, 24, 6 and 7, and list
			// counts 8, 18, 4 and 3. A member added after the current last one is outside these
			// counts until they are changed.
			Number_LP = new int[] {
					(int)LI_G1.P1134+1,
					(int)LI_G2.P240+1,
					(int)LI_G3.P310+1,					
					(int)LI_G4.P406+1};
					
			// The first four values are the range plus list counts per group (10+8=18, 24+18=42,
			// 6+4=10, 7+3=10). These are also the row spans Get_ParaIndex accepts.
			Number_AP = new int[] {18,42,10,10,12,12,31};
			
			// Short and long descriptions for the four groups are read from
			// DescriptionText_Default using DriveType, which must already be set.
			ImportLangText Description = new ImportLangText(DescriptionText_Default,ParaSetInformation.DriveType);//Load Lang.Text
			for(int i = 0; i < 4; i++)
			{
				LangShortDescription_Default[i] = Description.Get_ShortDescription(i);
				LangLongDescription_Default[i] = Description.Get_LongDescription(i);
			}			
		}
		
		/// <summary>
		/// Converts one range parameter's display text into the integer InternalValue_CurrentValue.
		/// Each parameter's fixed decimals become a scale: ×10 for one decimal, ×100 for two and
		/// ×1000 for three, with the cast cutting off anything further. Speed parameters are
		/// multiplied by PFactor when P110 is 0 and by ParaSetInformation.Pfactor otherwise.
		/// Parsing uses MainForm.us.NumberFormat, so the text must follow that format.
		/// </summary>
		public override void Convert_RangePara_DV_IV(
			int GroupIndex,
			int ParaIndex,
			int DSPVersion)
		{
			int PFactor;

			// PFactor is fetched once and used only for speeds while P110 is 0.
			Get_S_P_Factor(out PFactor);
						
			switch(GroupIndex)
			{
				case (int)PARA_GROUP.RI_G1:
					switch(ParaIndex)
					{
						case (int)RI_G1.P101:
						case (int)RI_G1.P102:
						case (int)RI_G1.P111:
							// P110 is read with Convert.ToInt32 to choose the factor, so it must
							// hold a whole number. For example, P101 "50.0" with P110 at 0 is
							// stored as (int)(50.0 × PFactor).
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)( System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G1][(int)RI_G1.P110].CurrentValue) == 0
									  ?double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * PFactor
									  :double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * ParaSetInformation.Pfactor);
						break;
						
						case (int)RI_G1.P103:
						case (int)RI_G1.P104:
						case (int)RI_G1.P108:
							// One-decimal values: P103 "5.0" seconds becomes 50, and "30.0"
							// becomes 300.
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 10);
						break;
						
						// The default branches use Convert.ToInt32, which accepts no decimal
						// point. Every parameter that reaches them is formatted without decimals
						// by Convert_Edit_String.
						default:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
						break;
					}				
				break;
				
				case (int)PARA_GROUP.RI_G2:
					switch(ParaIndex)
					{
						// The low halves get no internal value of their own; their text is folded
						// into the high partner's value below.
						case (int)RI_G2.P214L:
						case (int)RI_G2.P212L:
						break;
						
						case (int)RI_G2.P202:
						case (int)RI_G2.P203:
						case (int)RI_G2.P204:
						case (int)RI_G2.P205:
						case (int)RI_G2.P206:
						case (int)RI_G2.P207:
						case (int)RI_G2.P208:
						case (int)RI_G2.P209:
						case (int)RI_G2.P210:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G1][(int)RI_G1.P110].CurrentValue) == 0
									  ?double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * PFactor
									  :double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * ParaSetInformation.Pfactor);
						break;
						
						// One-decimal parameters are stored ×10, and negative values keep their
						// sign: P232 "-500.0" becomes -5000.
						case (int)RI_G2.P216:
						case (int)RI_G2.P225:
						case (int)RI_G2.P229:
						case (int)RI_G2.P231:
						case (int)RI_G2.P232:
						case (int)RI_G2.P234:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 10);
						break;
						
						case (int)RI_G2.P221:
							// Three decimals: "0.250" becomes 250, and the 30.000 maximum becomes
							// 30000.
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 1000);
						break;
											
						// The low half goes into the upper byte and the high half into the lower
						// byte. L/16×4096 + L%16×256 equals L×256. For example, P214L 50 and P214H
						// 100 give 12288 + 512 + 100 = 12900. This is unpacked again in
						// WriteParaSet_ConvertInternalValue, which holds as long as the high half
						// stays below 256.
						case (int)RI_G2.P214H:
							RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214L].CurrentValue) / 16 * 4096 +
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214L].CurrentValue) % 16 * 256 +
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].CurrentValue);
						break;
						
						case (int)RI_G2.P212H:
							RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212L].CurrentValue) / 16 * 4096 +
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212L].CurrentValue) % 16 * 256 +
								System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].CurrentValue);
						break;
											
						default:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
						break;
					}				
				break;
				
				case (int)PARA_GROUP.RI_G3:
					switch(ParaIndex)
					{
						case (int)RI_G3.P301:
						case (int)RI_G3.P302:
						case (int)RI_G3.P306:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 10);
						break;	
						
						// Two decimals: P303 "0.50" becomes 50.
						case (int)RI_G3.P303:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 100);
						break;	
						
						default:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
						break;
					}
				break;
				
				case (int)PARA_GROUP.RI_G4:
					switch(ParaIndex)
					{
						// Three decimals: P404 and P405 are stored ×1000.
						case (int)RI_G4.P404:
						case (int)RI_G4.P405:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 1000);
						break;
						
						case (int)RI_G4.P408:
						case (int)RI_G4.P409:
							// For DSP version 103, group 4 is shifted down one slot. P408's
							// internal value comes from P409's text ×10, and P409's comes from
							// P410's whole number. Modify_IV_VersionCompatible shifts the other
							// way when reading, so the two must change together.
							if(DSPVersion == DSP_VERSION_103)
							{
								switch(ParaIndex)
								{
									case (int)RI_G4.P408:
										RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_CurrentValue =
											(int)(double.Parse(RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].CurrentValue,MainForm.us.NumberFormat) * 10);
									break;
									
									case (int)RI_G4.P409:
										RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_CurrentValue =
											System.Convert.ToInt32(RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].CurrentValue);
									break;								
								}
							}
							else
							{	
								// For other versions, P408 and P409 are stored ×10 in their own
								// slots: "50.0" becomes 500.
								RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
									(int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue,MainForm.us.NumberFormat) * 10);
							}
						break;
						
						default:
							RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
								System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
						break;
					}
				break;
			}
		}
		
		
		/// <summary>
		/// Rewrites a range parameter's current, maximum and minimum texts with the number of
		/// decimals that parameter uses. Maximum and minimum are reformatted only for speed
		/// parameters shown in Hz and for P409. Elsewhere they are written back as read.
		/// ModifyParaSet calls this first, so later comparisons see the rewritten text.
		/// </summary>
		private void Convert_Edit_String(
			int GroupIndex,
			int ParaIndex)
		{
			string ReadPara = ReadRangePara_Current_DV(GroupIndex,ParaIndex);			
			string MaxValue = ReadRangePara_Max_DV(GroupIndex,ParaIndex);		
			string MinValue = ReadRangePara_Min_DV(GroupIndex,ParaIndex);
			string UnitValue = ReadRangePara_Unit(GroupIndex,ParaIndex);
						
			switch(GroupIndex)
			{
				case (int)PARA_GROUP.RI_G1:			
					switch(ParaIndex)
					{
						case (int)RI_G1.P101:
						case (int)RI_G1.P102:
						case (int)RI_G1.P111:
							// In Hz, values of 1000 or more in either direction drop the decimal
							// and others keep one: "1500.0" becomes "1500", and "50" becomes
							// "50.0".
							if(HZ == UnitValue)
							{
								if( float.Parse(ReadPara,MainForm.us.NumberFormat) >= 1000 ||  
									float.Parse(ReadPara,MainForm.us.NumberFormat) <= -1000)
								{
									ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
								}
								else
								{
									ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
								}
								
								if( float.Parse(MaxValue,MainForm.us.NumberFormat) >= 1000 ||  
									float.Parse(MaxValue,MainForm.us.NumberFormat) <= -1000)
								{
									MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(MaxValue,MainForm.us.NumberFormat));
								}
								else
								{
									MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(MaxValue,MainForm.us.NumberFormat));
								}
								
								if(float.Parse(MinValue,MainForm.us.NumberFormat) >= 1000 ||  
								   float.Parse(MinValue,MainForm.us.NumberFormat) <= -1000)
								{
									MinValue = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(MinValue,MainForm.us.NumberFormat));
								}
								else
								{
									MinValue = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(MinValue,MainForm.us.NumberFormat));
								}
							}
							else
							{	
								// In rpm only the current value is rewritten, as a whole number;
								// the limits are left as they are.
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
						break;
						
						case (int)RI_G1.P103:
						case (int)RI_G1.P104:
							// The value is first cut to one decimal, then kept at one decimal
							// below 10 and shown whole from 10 up: "5" becomes "5.0" and "12.0"
							// becomes "12". The test reads the already formatted text, so 9.96
							// becomes "10.0" and then "10".
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
	
							if( float.Parse(ReadPara,MainForm.us.NumberFormat) < 10 )
							{                                              
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
							else              
							{                           
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
						break;
						
						case (int)RI_G1.P108:						
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						default:							
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));							
						break;
						
					}					
				break;
				
				case (int)PARA_GROUP.RI_G2:
					switch(ParaIndex)
					{
						case (int)RI_G2.P202:
						case (int)RI_G2.P203:
						case (int)RI_G2.P204:
						case (int)RI_G2.P205:
						case (int)RI_G2.P206:
						case (int)RI_G2.P207:
						case (int)RI_G2.P208:
						case (int)RI_G2.P209:
						case (int)RI_G2.P210:
							if(HZ == UnitValue)
							{
								if(float.Parse(ReadPara,MainForm.us.NumberFormat) >= 1000 ||  
								   float.Parse(ReadPara,MainForm.us.NumberFormat) <= -1000)
								{
									ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
								}
								else
								{
									ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
								}
								
								if(float.Parse(MaxValue,MainForm.us.NumberFormat) >= 1000 ||  
								   float.Parse(MaxValue,MainForm.us.NumberFormat) <= -1000)
								{
									MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(MaxValue,MainForm.us.NumberFormat));
								}
								else
								{
									MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(MaxValue,MainForm.us.NumberFormat));
								}
								
								if(float.Parse(MinValue,MainForm.us.NumberFormat) >= 1000 ||  
								   float.Parse(MinValue,MainForm.us.NumberFormat) <= -1000)
								{
									MinValue = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(MinValue,MainForm.us.NumberFormat));
								}
								else
								{
									MinValue = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(MinValue,MainForm.us.NumberFormat));
								}
							}
							else
							{	
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
						break;
						
						// P216 and P225 follow the same rule as P103 and P104: one decimal below
						// 10, and whole numbers from 10 up.
						case (int)RI_G2.P216:
						case (int)RI_G2.P225:						
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
	
							if( float.Parse(ReadPara,MainForm.us.NumberFormat) < 10 )
							{                                              
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
							else              
							{                           
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
						break;
						
						case (int)RI_G2.P229:
						case (int)RI_G2.P231:
						case (int)RI_G2.P232:
						case (int)RI_G2.P234:						
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						case (int)RI_G2.P221:						
							// Three decimals, matching the ×1000 internal scale of P221.
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F3}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						default:							
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));							
						break;
						
					}					
				break;				
				
				case (int)PARA_GROUP.RI_G3:
					switch(ParaIndex)
					{
						case (int)RI_G3.P301:
						case (int)RI_G3.P302:
						case (int)RI_G3.P306:
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						case (int)RI_G3.P303:
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F2}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						default:							
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));							
						break;
						
					}
					
				break;
				
				case (int)PARA_GROUP.RI_G4:
					switch(ParaIndex)
					{
						case (int)RI_G4.P404:
						case (int)RI_G4.P405:
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F3}",float.Parse(ReadPara,MainForm.us.NumberFormat));
						break;
						
						case (int)RI_G4.P408:
							// P408 loses its decimal from 100 up. P409 loses it from 1000 up, and
							// P409's maximum follows the same rule.
							if( float.Parse(ReadPara,MainForm.us.NumberFormat) >= 100 )
							{                                              
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
							else              
							{                           
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
						break;
						
						case (int)RI_G4.P409:
							if( float.Parse(ReadPara,MainForm.us.NumberFormat) >= 1000 )
							{                                              
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
							else              
							{                           
								ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(ReadPara,MainForm.us.NumberFormat));
							}
							if( float.Parse(MaxValue,MainForm.us.NumberFormat) >= 1000 )
							{                                              
								MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(MaxValue,MainForm.us.NumberFormat));
							}
							else              
							{                           
								MaxValue = string.Format(MainForm.us.NumberFormat,"{0:F1}",float.Parse(MaxValue,MainForm.us.NumberFormat));
							}
						break;
						
						default:							
							ReadPara = string.Format(MainForm.us.NumberFormat,"{0:F0}",float.Parse(ReadPara,MainForm.us.NumberFormat));							
						break;
					}
				break;
			}
			
			// All three texts are written back even when only the current value changed.
			WriteRangePara_Current_DV(GroupIndex,ParaIndex,ReadPara);
			WriteRangePara_Max_DV(GroupIndex,ParaIndex,MaxValue);
			WriteRangePara_Min_DV(GroupIndex,ParaIndex,MinValue);
		}
		
		
		/// <summary>
		/// Returns P109's display text, as rewritten by Convert_Edit_String.
		/// </summary>
		public override string Get_P109Value()
		{
			return ReadRangePara_Current_DV(
				(int)PARA_GROUP.RI_G1,
				(int)RI_G1.P109);
		}
		
		
		/// <summary>
		/// Propagates one edit to the parameters that depend on it. For a range parameter, the text
		/// is normalised first; then that parameter's case rewrites its dependents' limits and
		/// pulls their values into the new limits. For a list parameter, the new selection decides
		/// what to rewrite. Some cases recurse: a P240 change runs P109, P224 and P107. P109 runs
		/// P110, P101, P102 and P409; P224 can run P101; P107 runs P410. Parameters without a case
		/// are only normalised.
		/// </summary>
		public override void ModifyParaSet(
			int GroupIndex,
			int ParaIndex,
			bool RangeParaType)
		{
			string ReadPara = "";
			if(RangeParaType)//Range Parameter
			{		
				// Normalising first means ReadPara and every comparison below use the formatted
				// text.
				Convert_Edit_String(GroupIndex,ParaIndex);

				ReadPara = ReadRangePara_Current_DV(GroupIndex,ParaIndex);

				switch(GroupIndex)
				{
					case (int)PARA_GROUP.RI_G1:
						switch(ParaIndex)
						{
							//-----------------------------1
							case (int)RI_G1.P101://MaxSpeed						
								// P101 is the ceiling for P102, P111 and P202 to P210. Each gets
								// P101 as its maximum, and any value above it is pulled down. For
								// example, setting P101 to 40.0 while P203 is 45.0 leaves P203 at
								// "40.0".
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,ReadPara);
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ReadPara);	
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111),MainForm.us.NumberFormat) > float.Parse(ReadPara,MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ReadPara);
								}								
								for(int i = 1; i <= 9; i++)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ReadPara);	
									if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i),MainForm.us.NumberFormat) > float.Parse(ReadPara,MainForm.us.NumberFormat))
									{
										WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ReadPara);
									}
								}
								
								// The signed speeds then get the mirrored minimum, "-" plus the
								// new maximum, and are raised if below it. Only P111 and P202 to
								// P208 (i up to 7) are mirrored; P209 and P210 keep the minimum
								// P102 gives them.
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,"-" + ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111));
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111),MainForm.us.NumberFormat) <float.Parse(ReadRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111),MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ReadRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111));
								}
								for(int i = 1; i <= 7; i++)
								{
									WriteRangePara_Min_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,"-" + ReadRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i));
									if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i),MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i),MainForm.us.NumberFormat))
									{
										WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ReadRangePara_Min_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i));
									}
								}
							break;
							
							//-----------------------------
							case (int)RI_G1.P102://MinSpeed
								// P102 is the floor for P101 and P209. P209 is raised to it only
								// when P209 is below it and not zero, so a P209 of 0.0 stays 0.0.
								// Setting P102 to 10.0 with P209 at 5.0 makes P209 "10.0".
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ReadPara);
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P209,ReadPara);
								
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P209),MainForm.us.NumberFormat) < float.Parse(ReadPara,MainForm.us.NumberFormat)
									&& float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P209),MainForm.us.NumberFormat) != 0)
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P209,ReadPara);
								}
							break;
							
							//-----------------------------
							case (int)RI_G1.P107://MotorVoltage
								// P107's value becomes P410's maximum, and P410's case then runs,
								// zeroing P410 when P409 is 0.
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P410,ReadPara);	
								ModifyParaSet((int)PARA_GROUP.RI_G4,(int)RI_G4.P410,true);
							break;
							
							//-----------------------------
							case (int)RI_G1.P109: //MotorFreq
								// A motor-frequency change first sets P110 to 0 and runs its case.
								// That converts any rpm speeds back to Hz before the new frequency
								// is written into P101. P110's limits then become P109 × 60,
								// capped at 60000, and P109 × 6. For P109 = 50, that gives 3000
								// and 300.
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P110,"0");
								ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P110,true);
								
								if(System.Convert.ToInt32(ReadPara) * 60 < 60000)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P110,
										System.Convert.ToString(System.Convert.ToInt32(ReadPara) * 60));
								}
								else
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P110,"60000");
								}
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P110,
									System.Convert.ToString(System.Convert.ToInt32(ReadPara) * 60 /10 ));
								
								// P101 is set to P109. Its maximum is five times P109 when that is
								// below P109's own maximum, and P109's maximum otherwise. P109 50
								// with maximum 1000 gives 250. P109 250 gives 1000, since 1250 is
								// not below 1000.
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ReadPara);
								if(System.Convert.ToInt32(ReadPara) * 5 < System.Convert.ToInt32(
												ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)))
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,
										System.Convert.ToString(System.Convert.ToInt32(ReadPara) * 5));
								}
								else
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,(
														ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)));
								}
								// Running P101's case now pushes the new ceiling to P102, P111 and
								// P202 to P210.
								ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,true);
								
								// P102 returns to 0, and its case sets P101's and P209's minimum
								// to 0.
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,"0");
								ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,true);
								
								// P111 follows P109, and the P224 list is rebuilt for the new
								// frequency with the current index kept.
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ReadPara);								
								Convert_Edit_String((int)PARA_GROUP.RI_G1,(int)RI_G1.P111);								
								Set_CorrectP224ParaList(System.Convert.ToInt32(ReadPara),false,(int)LI_G2.P224);
								
								// P409 is capped at P109 and formatted. Its case then recomputes
								// P410 in proportion.
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P409,ReadPara);
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P409),MainForm.us.NumberFormat) > float.Parse(ReadPara,MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P409,ReadPara);
								}
								Convert_Edit_String((int)PARA_GROUP.RI_G4,(int)RI_G4.P409);							
								ModifyParaSet((int)PARA_GROUP.RI_G4,(int)RI_G4.P409,true);
							break;
							
							//-----------------------------
							case (int)RI_G1.P110://MotorSpeed
								// A zero P110 means speeds in Hz. If P101 is still in rpm, P101,
								// P102, P111 and P202 to P210 are converted back using
								// ParaSetInformation.Pfactor, relabelled HZ and formatted. If P101
								// is already in Hz, nothing is done. P101's unit stands for the
								// whole group of speeds.
								if(System.Convert.ToInt32(ReadPara) == 0)
								{
									if(RPM == ReadRangePara_Unit((int)PARA_GROUP.RI_G1,(int)RI_G1.P101))
									{
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ParaSetInformation.Pfactor);
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,ParaSetInformation.Pfactor);
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ParaSetInformation.Pfactor);
										
										for(int i = 1; i <= 9; i++)
										{
											Convert_rpm_Hz((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ParaSetInformation.Pfactor);
										}
										
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,HZ);
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,HZ);
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,HZ);
										for(int i = 1; i <= 9; i++)
										{
											WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,HZ);
										}
										
										Convert_Edit_String((int)PARA_GROUP.RI_G1,(int)RI_G1.P101);
										Convert_Edit_String((int)PARA_GROUP.RI_G1,(int)RI_G1.P102);
										Convert_Edit_String((int)PARA_GROUP.RI_G1,(int)RI_G1.P111);
										for(int i = 1; i <= 9; i++)
										{
											Convert_Edit_String((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i);
										}
									}
								}
								else
								{
									// OldPFactor is captured before Get_S_P_Factor runs. From Hz,
									// the speeds are converted to rpm with
									// ParaSetInformation.Pfactor and relabelled RPM. If they were
									// already rpm, each is converted to Hz with OldPFactor and
									// back with ParaSetInformation.Pfactor as read after the call,
									// so a changed factor rescales the rpm values.
									int OldPFactor = ParaSetInformation.Pfactor;
									int PFactor;
									
									Get_S_P_Factor(out PFactor);
															
									if(HZ == ReadRangePara_Unit((int)PARA_GROUP.RI_G1,(int)RI_G1.P101))
									{
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ParaSetInformation.Pfactor);
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,ParaSetInformation.Pfactor);
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ParaSetInformation.Pfactor);
										for(int i = 1; i <= 9; i++)
										{
											Convert_Hz_rpm((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ParaSetInformation.Pfactor);
										}
										
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,RPM);
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,RPM);
										WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,RPM);
										for(int i = 1; i <= 9; i++)
										{
											WriteRangePara_ParameterUnit((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,RPM);
										}
									}
									else
									{
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,OldPFactor);
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ParaSetInformation.Pfactor);
										
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,OldPFactor);
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P102,ParaSetInformation.Pfactor);
										
										Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,OldPFactor);
										Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P111,ParaSetInformation.Pfactor);
										for(int i = 1; i <= 9; i++)
										{
											Convert_rpm_Hz((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,OldPFactor);
											Convert_Hz_rpm((int)PARA_GROUP.RI_G2,(int)RI_G2.P201 + i,ParaSetInformation.Pfactor);
										}
									}
								}
							break;
							
							//-----------------------------
							case (int)RI_G1.P114://AccessCode
							break;							
						}
					break;
					//-----------------------------
					
					case (int)PARA_GROUP.RI_G2:
						switch(ParaIndex)
						{
							//-----------------------------2
							case (int)RI_G2.P212H:
								// P212H caps P212L: its value becomes P212L's maximum, and a
								// larger P212L is pulled down. P212H 80 with P212L 90 leaves P212L
								// at "80".
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212L,ReadPara);
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212L),MainForm.us.NumberFormat) > 
									float.Parse(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212L),MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212L,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212L));
								}
							break;

							//-----------------------------
							case (int)RI_G2.P214H:
								// The same cap is kept between P214H and P214L.
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214L,ReadPara);
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214L),MainForm.us.NumberFormat) > 
									float.Parse(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214L),MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214L,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214L));
								}
							break;
						}
					break;
					
					//-----------------------------
					
					case (int)PARA_GROUP.RI_G3:
						switch(ParaIndex)	
						{	
							//-----------------------------	G3
							case (int)RI_G3.P307:
								// P307 and P308 bound each other. P307's value is P308's maximum
								// and P308's value is P307's minimum, so after either edit P308 ≤
								// P307 holds. Both are compared as whole numbers.
								WriteRangePara_Max_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P308,ReadPara);
								if(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P308)) 
									> System.Convert.ToInt32(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P308)))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P308,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P308));
								}
							break;
							
							//-----------------------------
							case (int)RI_G3.P308:
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P307,ReadPara);
								if(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P307)) 
									< System.Convert.ToInt32(ReadRangePara_Min_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P307)))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P307,ReadRangePara_Min_DV((int)PARA_GROUP.RI_G3,(int)RI_G3.P307));
								}
							break;
						}
					break;
					
					//-----------------------------
					
					case (int)PARA_GROUP.RI_G4:
						switch(ParaIndex)	
						{	
							//-----------------------------	G4
							case (int)RI_G4.P409:
								// P410 is set in proportion: P409 divided by P409's maximum, times
								// P410's maximum, with the fraction cut off. P409 25.0 of 50.0
								// with P410 maximum 230 gives "115".
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P410,
								System.Convert.ToString((int)(
									double.Parse(ReadPara, MainForm.us.NumberFormat)
									/ double.Parse(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P409), MainForm.us.NumberFormat)
									* System.Convert.ToInt32(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P410))
								)));
							break;
							
							//-----------------------------
							case (int)RI_G4.P410:
								// P410 is forced to 0 whenever P409 is 0, whatever was entered.
								if(0 == double.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P409), MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G4,(int)RI_G4.P410,"0");
								}
							break;
						}
					break;
				}
			}
			else//List Parameter
			{	
				// For list parameters, the selection text is read first. Only P224, P211, P213 and
				// P240 in group 2 have follow-up work.
				ReadPara = ReadListPara_CurrentSelection(GroupIndex,ParaIndex);
				switch(GroupIndex)
				{
					case (int)PARA_GROUP.LI_G1:
					break;
					
					//-----------------------------
					case (int)PARA_GROUP.LI_G2:
						switch(ParaIndex)
						{							
							//-----------------------------
							case (int)LI_G2.P224:
								// The selected kHz text sets P109's maximum: 4 kHz gives 250, 8
								// gives 500, 16 gives 1000, 24 gives 1500 and 32 gives 2000. These
								// are the same bounds Set_CorrectP224ParaList uses to pick lists.
								// Any other text leaves the maximum as it was.
								if("4 kHz"==ReadPara)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"250");
								}
								if("8 kHz"==ReadPara)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"500");
								}
								if("16 kHz"==ReadPara)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"1000");
								}
								if("24 kHz"==ReadPara)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"1500");
								}
								if("32 kHz"==ReadPara)
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"2000");
								}
								// For "Auto", the list is scanned backwards from the
								// second-to-last entry. The first entry that is not "Empty"
								// decides, and only "32 kHz", "24 kHz" or "16 kHz" change P109's
								// maximum. If the two entries before the last are "16 kHz" and
								// "Empty", the maximum becomes 1000. The last entry is never
								// examined.
								if("Auto"==ReadPara)
								{
									string[] SwitchFreqList = ReadListPara_ParameterList((int)PARA_GROUP.LI_G2,(int)LI_G2.P224);
									
									for(int i = SwitchFreqList.Length - 2 ; i >= 0 ; i--)
									{
										if("Empty" != SwitchFreqList[i])
										{
											switch(SwitchFreqList[i])
											{
												case "32 kHz":WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"2000");break;
												case "24 kHz":WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"1500");break;
												case "16 kHz":WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,"1000");break;
											}
											break;
										}
									}
								}
								// P101's maximum is recomputed as five times P109, or P109's
								// maximum when that is not larger. The calculation is done in Hz,
								// so an rpm P101 is converted to Hz first and back afterwards,
								// with ParaSetInformation.Pfactor both ways.
								if(HZ != ReadRangePara_Unit((int)PARA_GROUP.RI_G1,(int)RI_G1.P101))
								{
									Convert_rpm_Hz((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ParaSetInformation.Pfactor);
									
									if(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109))
										* 5 < System.Convert.ToInt32(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)))
									{
										WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,
											System.Convert.ToString(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)) 
											* 5));
									}
									else
									{
										WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109));
									}
									Convert_Hz_rpm((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ParaSetInformation.Pfactor);
								}
								else
								{
									if(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109))
										* 5 < System.Convert.ToInt32(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)))
									{
										WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,
											System.Convert.ToString(System.Convert.ToInt32(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)) 
											* 5));
									}
									else
									{
										WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109));
									}
								}
								// If P101 now exceeds its maximum, it is pulled down and its case
								// runs so P102, P111 and P202 to P210 follow. P101's text is then
								// formatted in either case.
								if(float.Parse(ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101),MainForm.us.NumberFormat) >
									float.Parse(ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101),MainForm.us.NumberFormat))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,ReadRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P101));
									ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P101,true);
								}
								Convert_Edit_String((int)PARA_GROUP.RI_G1,(int)RI_G1.P101);
							break;
							
							//-----------------------------
							case (int)LI_G2.P211:
							{
								// Selections 4 and 6 set P212H's maximum to 100, and selection 5
								// sets it to 200; other selections keep the current maximum. P212H
								// is then set to 100, and its case caps P212L at 100.
								int index = ReadListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P211);
								
								switch(index)
								{
									case 4:
									case 6:WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212H,"100");break;
									case 5:WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212H,"200");break;
								}
								
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P212H,"100");
								ModifyParaSet((int)PARA_GROUP.RI_G2,(int)RI_G2.P212H,true);
							}
							break;
							
							//-----------------------------
							case (int)LI_G2.P213:
							{
								// The same rule runs for P213, with P214H and P214L.
								int index = ReadListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P213);
								
								switch(index)
								{
									case 4:
									case 6:WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214H,"100");break;
									case 5:WriteRangePara_Max_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214H,"200");break;
								}
								
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P214H,"100");
								ModifyParaSet((int)PARA_GROUP.RI_G2,(int)RI_G2.P214H,true);
							}
							break;	

							//-----------------------------
							case (int)LI_G2.P240: //P2-40. Drive Rating							
								// Size and Voltage are recomputed first because
								// Set_CorrectP224ParaList branches on them. P109 then returns to
								// its default, and its case resets P110, P101, P102, P111 and
								// P409. The P224 list is rebuilt with ResetDefault true, so its
								// selection returns to the new default. P224's case then sets
								// P109's and P101's maxima to match.
								ParaSetInformation.Size = Get_SizeNO();
								ParaSetInformation.Voltage = Get_Voltage();
							
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,
														ReadRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109));
								ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P109,true);
								Set_CorrectP224ParaList(System.Convert.ToInt32(
									ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)),
									true,
									(int)LI_G2.P224);
								ModifyParaSet((int)PARA_GROUP.LI_G2,(int)LI_G2.P224,false);
								
								//P1.07
								string PowerRatingText = Get_PowerRatingText();
								// P107 follows the voltage in the rating text by substring. "230"
								// gives 230 with maximum 250, "600" gives 575 with maximum 600,
								// and anything else gives 400 with KW or 460 otherwise, with
								// maximum 500. The "230" test is checked first. P107's case then
								// hands its value to P410 as maximum.
								if(-1 != PowerRatingText.IndexOf("230"))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"230");
									WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"230");
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"250");
								}
								else if(-1 != PowerRatingText.IndexOf("600"))
								{
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"575");
									WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"575");
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"600");
								}
								else
								{
									string VoltageText = ParaSetInformation.PowerUnit == KW?"400":"460";
									
									WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,VoltageText);
									WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,VoltageText);
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,"500");
								}
								ModifyParaSet((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,true);
								
								//P1.08
								int RatingIndex = ReadListPara_CurrentIndex((int)PARA_GROUP.LI_G2,(int)LI_G2.P240);
								if("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[RatingIndex])
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,"6.1");
								}
								else
								{
									WriteRangePara_Max_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,RatingData[RatingIndex][0]);
								}
								WriteRangePara_Min_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,RatingData[RatingIndex][1]);
								WriteRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,RatingData[RatingIndex][0]);
								WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,RatingData[RatingIndex][0]);
							break;	
						}
					break;
					
					//-----------------------------
					case (int)PARA_GROUP.LI_G3:
					break;
					
					//-----------------------------
					case (int)PARA_GROUP.LI_G4:
					break;
				}
			}
		}
		
		/// <summary>
		/// The code entered in P114 passes when it equals the code stored in P237 or the base
		/// class's CommonAccCode. Both texts are parsed with Convert.ToInt32. With P237 at its
		/// default 101, entering 101 in P114 passes.
		/// </summary>
		public override bool Judge_AccessCodeCorrect()
		{
			int InputAccessCode = System.Convert.ToInt32(
				ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P114));
			
			int CorrectAccessCode = System.Convert.ToInt32(
				ReadRangePara_Current_DV((int)PARA_GROUP.RI_G2,(int)RI_G2.P237));
			
			if( (InputAccessCode == CorrectAccessCode) ||(InputAccessCode == CommonAccCode))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Returns P110's display text; 0 there means speeds are shown in Hz.
		/// </summary>
		public override  string Get_P110Value()
		{
			return  ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P110);
		}
		
		/// <summary>
		/// Realigns internal values read with DSP version 103 into the current layout. It writes
		/// fixed internal values into three group-1 list parameters, with P106 set to its default
		/// index. In group 4, P410 takes P409's internal data, P409 takes P408's, and P408 is
		/// zeroed. The copies run top-down so each source is read before it is overwritten; the
		/// other order would lose P409's data. This is the inverse of the version-103 branch in
		/// Convert_RangePara_DV_IV.
		/// </summary>
		private void Modify_IV_VersionCompatible()
		{
			WriteListPara_Current_IV((int)PARA_GROUP.LI_G1,(int)LI_G1.P105,1);			
			WriteListPara_Current_IV((int)PARA_GROUP.LI_G1,(int)LI_G1.P106,ListParameters[(int)PARA_GROUP.LI_G1][(int)LI_G1.P106].DefaultIndex);			
			WriteListPara_Current_IV((int)PARA_GROUP.LI_G1,(int)LI_G1.P112,2);			
			WriteListPara_Current_IV((int)PARA_GROUP.LI_G1,(int)LI_G1.P112,3);
			
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].InternalValue_CurrentValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_CurrentValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].InternalValue_MaxValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_MaxValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].InternalValue_MinValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_MinValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].Boundary = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].Boundary;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P410].Decimal = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].Decimal;
			
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_CurrentValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_CurrentValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_MaxValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_MaxValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].InternalValue_MinValue = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_MinValue;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].Boundary = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].Boundary;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P409].Decimal = 
				RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].Decimal;
			
			
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_CurrentValue = 0;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_MaxValue = 0;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].InternalValue_MinValue = 0;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].Boundary = 0;
			RangeParameters[(int)PARA_GROUP.RI_G4][(int)RI_G4.P408].Decimal = 0;
		}
		
		/// <summary>
		/// Turns internal values, as received for the given DSP version, into display values. P240
		/// is decoded first because its unit, voltage and size steer the list and default choices
		/// that follow. Every range and list parameter of groups 0 to 3 is then converted, with
		/// each dispatched on its GroupNO and ParaNO rather than its array position.
		/// </summary>
		public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
		{
			Para_Drive.PowerRating pr = default(Para_Drive.PowerRating);
			
			// SerialCommunication.Get_PowerRating reads P240's Decimal, Boundary, internal value
			// and DisplaySymbol and fills pr by reference; its PowerUnit, Voltage and Size replace
			// the ones in ParaSetInformation.
			SerialCommunication.Get_PowerRating(
			    ListParameters[(int)PARA_GROUP.LI_G2][(int)LI_G2.P240].Decimal,
			    ListParameters[(int)PARA_GROUP.LI_G2][(int)LI_G2.P240].Boundary,
			    ListParameters[(int)PARA_GROUP.LI_G2][(int)LI_G2.P240].InternalValue_CurrentValue,
			    ListParameters[(int)PARA_GROUP.LI_G2][(int)LI_G2.P240].DisplaySymbol, ref pr, DSPVersion);
			
			ParaSetInformation.PowerUnit = pr.PowerUnit;
			ParaSetInformation.Voltage = pr.Voltage;
			ParaSetInformation.Size = pr.Size;
						
			// Version-103 data is realigned before any conversion reads it.
			if(DSPVersion == DSP_VERSION_103)
			{
				Modify_IV_VersionCompatible();
			}
			
			// P109's default follows the decoded unit. P109 and P110 are converted before the
			// loop, because P101, P102 and P111 come earlier in group 1, and P110 is what selects
			// the speed factor in the forward conversion.
			RangeParameters[0][(int)RI_G1.P109].DefaultValue = ParaSetInformation.PowerUnit == KW?"50":"60";
			Convert_Range_IV_DV_Normal((int)PARA_GROUP.RI_G1,(int)RI_G1.P109);
			Convert_Range_IV_DV_Normal((int)PARA_GROUP.RI_G1,(int)RI_G1.P110);
			
			int PFactor;
			
			// One PFactor is fetched for all speed parameters converted in the loop.
			Get_S_P_Factor(out PFactor);
			
			for(int i = 0; i < 4; i++)//0-3 group
			{
				for(int j = 0; j < this.RangeParameters[i].Length; j++)//Speed Para
				{
					int m = i;
					int n = j;
					switch(RangeParameters[i][j].GroupNO)//
					{
						case 1://group1
							switch(RangeParameters[i][j].ParaNO)
							{
								// ParaNO 1, 2 and 11 (P101, P102, P111) are speeds and use the
								// speed conversion.
								case 1:
								case 2:
								case 11:
									Convert_Range_IV_DV_SpeedValue( (int)m,(int)n,PFactor);
								break;
								
								default:
									Convert_Range_IV_DV_Normal((int)m,(int)n);
								break;
							}
						break;
						
						case 2://group2
							switch(RangeParameters[i][j].ParaNO)
							{
								// ParaNO 121 and 141 are the low halves. The cases for 12 and 14
								// fill them, so nothing is done here.
								case 121:
								case 141:
								break;
								
								case 14:
								{
									// The packed value splits back into its halves: UpperPart
									// equals StoredValue / 256 and LowerPart equals StoredValue %
									// 256. For example, 12900 gives 50 for P214L and 100 for
									// P214H. P214L's maximum becomes P214H's current value, the
									// same bound ModifyParaSet keeps.
									int StoredValue = RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].InternalValue_CurrentValue;
									int UpperPart = StoredValue / 4096 * 16 + StoredValue % 4096 / 256;
									int LowerPart = StoredValue % 4096 % 256;
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].CurrentValue = LowerPart.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214L].CurrentValue = UpperPart.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].MaxValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].MinValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].MinValue;
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214L].MaxValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P214H].CurrentValue;
								}
								break;

								case 12:
								{
									int StoredValue = RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].InternalValue_CurrentValue;
									int UpperPart = StoredValue / 4096 * 16 + StoredValue % 4096 / 256;
									int LowerPart = StoredValue % 4096 % 256;
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].CurrentValue = LowerPart.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212L].CurrentValue = UpperPart.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].MaxValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].MinValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].MinValue;
									
									RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212L].MaxValue =
										RangeParameters[(int)PARA_GROUP.RI_G2][(int)RI_G2.P212H].CurrentValue;
								}
								break;
								
								// ParaNO 2 to 10 are P202 to P210, converted as speeds.
								case 2:
								case 3:
								case 4:
								case 5:
								case 6:
								case 7:
								case 8:
								case 9:
								case 10:
									Convert_Range_IV_DV_SpeedValue((int) m,(int) n,PFactor);
								break;
								
								default:
									Convert_Range_IV_DV_Normal((int) m,(int) n);
								break;
							}
						break;

						case 3://group3
							switch(RangeParameters[i][j].ParaNO)
							{
								default:
									Convert_Range_IV_DV_Normal( (int)m,(int)n);
								break;
							}
						break;

						case 4://group4
							switch(RangeParameters[i][j].ParaNO)
							{
								default:
									Convert_Range_IV_DV_Normal((int) m,(int) n);
								break;
							}
						break;
					}					
				}
					
				// The list parameters of the same group are converted after its range parameters.
				for(int j = 0; j < ListParameters[i].Length; j++)//for Speed Para
				{
					switch(ListParameters[i][j].GroupNO)//
					{
						case 1://group1
							switch(ListParameters[i][j].ParaNO)
							{
								// P1130 keeps its CurrentIndex; its value is only read to fill the
								// four entries below.
								case 13:
								break;
								
								///for P1-31 P1-32 P1-33 P1-34
								case 134://P1-34
									// P1134 to P1131 each take one 4-bit slice of P1130's internal
									// value, from the top down. For example, 4611 gives P1134 = 1,
									// P1133 = 2, P1132 = 0 and P1131 = 3. Each slice is at most
									// 15, within the 16 entries of each list.
									ListParameters[i][j].CurrentIndex = ListParameters[0][3].InternalValue_CurrentValue / 4096;
								break;
								
								case 133:
									ListParameters[i][j].CurrentIndex = ListParameters[0][3].InternalValue_CurrentValue % 4096 / 256;
								break;
								
								case 132:
									ListParameters[i][j].CurrentIndex = ListParameters[0][3].InternalValue_CurrentValue % 4096 % 256 / 16 ;
								break;
								
								case 131:
									ListParameters[i][j].CurrentIndex = ListParameters[0][3].InternalValue_CurrentValue % 4096 % 256 % 16;
								break;
								
								default:
									ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
								break;
							}						
						break;

						case 2://group2
							switch(ListParameters[i][j].ParaNO)
							{
								// The index is restored before the list is rebuilt. The rebuild
								// passes ResetDefault false, so the index read from the drive
								// survives. The P109 it uses was converted before the loop.
								case 24:///for P2-24
								{
									ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
									Set_CorrectP224ParaList(System.Convert.ToInt32(
											ReadRangePara_Current_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P109)),
											false,
											(int)LI_G2.P224);
									
								}
								break;
								
								//P2-39
								case 39:
									// With the hour symbol, the value is shown as a plain count
									// followed by "hours". Otherwise the high byte is hours and
									// the low byte minutes, read nibble by nibble. For example,
									// 2590 gives str = {0, 10, 1, 14}, so the text is "10 h 30 m".
									if(Para_Drive.DISPLAYSYMBOL_HOUR == ListParameters[i][j].DisplaySymbol)
									{
										ListParameters[i][j].ParameterList[0] = 
											ListParameters[i][j].InternalValue_CurrentValue.ToString()+"hours";
									}
									else
									{
										int[] str = new int[4];
										
										str[0] = ListParameters[i][j].InternalValue_CurrentValue / 4096;
										str[1] = ListParameters[i][j].InternalValue_CurrentValue % 4096 / 256;
										str[2] = ListParameters[i][j].InternalValue_CurrentValue % 4096 % 256 / 16;// minutes
										str[3] = ListParameters[i][j].InternalValue_CurrentValue % 4096 % 256 % 16;
										ListParameters[i][j].ParameterList[0] = 
											System.Convert.ToString(str[0] * 16 + str[1])+" h "+ 
											System.Convert.ToString(str[2] * 16 + str[3])+" m";
									}
								break;
								
								//P2-40
								case 40:
									// The texts follow the decoded unit. A text is then assembled
									// from pr and searched for. Size 2, PowerValue "1.5",
									// PowerUnit "kW" and Voltage "400V" give "Size 2 1.5kW 400V 3
									// phase output", index 6. That sets P108's default to "4.1"
									// and P107's to "400". With no match, the index and defaults
									// stay as they were.
									ListParameters[(int)PARA_GROUP.LI_G2][(int)LI_G2.P240].ParameterList = 
										ParaSetInformation.PowerUnit == KW
											?PowerRatingList_kW 
											:PowerRatingList_HP;
																		
									string [] RatingParts = new string[8]{
									"Size ",pr.Size.ToString(),
									" ",pr.PowerValue,
									pr.PowerUnit," ",
									pr.Voltage," 3 phase output"};
									
									string PowerRating = string.Concat(RatingParts);
									
									for(int ii = 0; ii < ListParameters[1][(int)LI_G2.P240].ParameterList.Length; ii++)
									{	
										if(PowerRating == ListParameters[1][(int)LI_G2.P240].ParameterList[ii])
										{
											ListParameters[1][(int)LI_G2.P240].CurrentIndex = ii;
											WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P108,RatingData[ii][0]);
											WriteRangePara_Default_DV((int)PARA_GROUP.RI_G1,(int)RI_G1.P107,pr.Voltage.Replace("V",""));
											break;
										}
									}
								break;
								
								default:
									// The other list parameters store their selection index
									// directly as the internal value.
									ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
								break;
								
							}
						break;

						case 3://group3
							switch(ListParameters[i][j].ParaNO)
							{
								
								default:
									ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
								break;
							}
						break;

						case 4://group4
							switch(ListParameters[i][j].ParaNO)
							{
								default:
									ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
								break;
							}
						break;
					}
				}
			}
		}		
		//--------------------- private function section ----------------------------
	}
}
