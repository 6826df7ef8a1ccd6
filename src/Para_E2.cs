using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using GZipLib;

namespace OptiStore
{
	/// <summary>
	/// Class to handle all access to Optidrive E2 V3.0 firmware parameters.
	/// </summary>
    public class Para_E2 : Para_Drive
	{
        /// <summary>
        /// Built-in English description text that Initialize_NecessaryVariables hands to
        /// ImportLangText. After a header line come entries, each a marker line followed by its
        /// text lines, all ended by CR LF. ZnZ markers label the 20 P00 monitor values and :n:
        /// markers the parameters, and each of these has a short and a long line. The :1300: to
        /// :1318: markers carry one line each, the 19 trip texts counted by NUM_ERRORS. Parameters
        /// 6, 11, 32 and 33 also have an :nS: entry. The doubled backslashes leave a literal
        /// backslash-n inside the long texts, not a line break. Read_LanguageDescriptionFile
        /// accepts only replacement text that starts with the same ParameterDescription3.0 prefix.
        /// </summary>
        public const string DescriptionText_Default =
        "ParameterDescription3.0_E2 English\x000D\x000AZ1Z\x000D\x000A"+
        "1st Analog input value\x000D\x000A" +
        "Displays real-time value of Analog input 1, where 100% = max input voltage\x000D\x000A" +
        "Z2Z\x000D\x000A" +
        "2nd Analog input value\x000D\x000A" +
        "Displays real-time value of Analog input 2, where 100% = max input voltage\x000D\x000A" +
        "Z3Z\x000D\x000A" +
        "Speed reference input\x000D\x000A"+
        "Displays the instantaneous speed reference.  If P-10 = 0, this value is displayed in Hz, otherwise in RPM.\x000D\x000A" +
        "Z4Z\x000D\x000A" +
        "Digital input status\x000D\x000A" +
        "Status of the digital inputs to the drive.\\nDigital input 1 = terminal 2.\\nDigital input 2 = terminal 3.\\nDigital input 3 = terminal 4.\\nDigital input 4 = terminal 6 (Analog input 1)  \x000D\x000A" +
        "Z5Z\x000D\x000A" +
        "Reserved\x000D\x000A" +
        "Reserved\x000D\x000A" +
        "Z6Z\x000D\x000A" +
        "Reserved\x000D\x000A" +
        "Reserved\x000D\x000A" +
        "Z7Z\x000D\x000A" +
        "Applied motor voltage\x000D\x000A" +
        "Value of RMS voltage applied to motor\x000D\x000A" +
        "Z8Z\x000D\x000A" +
        "DC bus voltage\x000D\x000A" +
        "Internal DC bus voltage, displayed in DC volts\x000D\x000A" +
        "Z9Z\x000D\x000A" +
        "Heatsink temperature\x000D\x000A" +
        "Temperature of heatsink in °C\x000D\x000A" +
        "Z10Z\x000D\x000A" +
        "Hours Run\x000D\x000A" +
        "Displays the accumulated number of hours, minutes and seconds for which the drive has been enbled (running) since manufacture.\\nNot affected by resetting factory default parameters.\x000D\x000A" +
        "Z11Z\x000D\x000A" +
        "Run time since last trip (1)\x000D\x000A" +
        "Displayed value indicates time elapsed since last trip or power-down. The value is held when the drive is disabled and continues when the drive restarts. The value will be reset when any trip is cleared. \x000D\x000A" +
        "Z12Z\x000D\x000A" +
        "Run time since last trip (2)\x000D\x000A" +
        "Displayed value indicates time elapsed since last trip. The value is not reset by a power-down or a normal undervoltage trip. The value is held when the drive is disabled and continues when the drive restarts.  The value will be reset when any trip other than an undervoltage trip is cleared. \x000D\x000A" +
        "Z13Z\x000D\x000A" +
        "Run time since last disable\x000D\x000A" +
        "Displayed value indicates time elapsed since drive last enabled. Reset by any trip, power down or drive disable. The value will be held on any trip or drive disable and reset when the drive restarts or any trip is cleared.\x000D\x000A" +
        "Z14Z\x000D\x000A" +
        "Actual effective switching frequency\x000D\x000A" +
        "Indicates the effective switching frequency at which the drive is operating. This may be less than the value set in P-17 as the drive will automatically reduce the switching frequency to reduce losses to prevent and over-temperature trip.\x000D\x000A" +
        "Z15Z\x000D\x000A" +
        "DC bus voltage log\x000D\x000A" +
        "8 most recent logged values of the DC bus voltage prior to a trip\x000D\x000A" +
        "Z16Z\x000D\x000A" +
        "Heatsink temperature log\x000D\x000A" +
        "8 most recent logged values of the heatsink temperature prior to a trip \x000D\x000A" +
        "Z17Z\x000D\x000A" +
        "Motor Current log\x000D\x000A" +
        "8 most recent logged values of the motor current prior to a trip \x000D\x000A" +
        "Z18Z\x000D\x000A" +
        "Software revision code\x000D\x000A" +
        " \x000D\x000A" +
        "Z19Z\x000D\x000A" +
        "Drive serial number\x000D\x000A" +
        "Unique drive serial number, as printed on the drive rating label\x000D\x000A" +
        "Z20Z\x000D\x000A" +
        "Drive Identifier\x000D\x000A" +
        "Drive type and drive rating\x000D\x000A" +
        ":1:\x000D\x000A" +
        "Maximum speed limit\x000D\x000A" +
        "Sets the upper limit for the speed of the motor. This can be set to any value between the minimum speed limit (P-02) and 5x the motor rated frequency (as set in P-09).\\nWhen P-10 = 0, the maximum speed limit will be displayed in Hz. When P-10 > 0, the maximum speed limit will be displayed in rpm.\x000D\x000A" +
        ":2:\x000D\x000A" +
        "Minimum speed limit\x000D\x000A" +
        "Sets the lower limit for the speed of the motor. This can be set to any value between 0 and the maximum speed limit.\\nWhen P-10 = 0, the minimum speed limit will be displayed in Hz. When P-10 > 0, the minimum speed limit will be displayed in rpm.\x000D\x000A" +
        ":3:\x000D\x000A" +
        "Acceleration ramp time\x000D\x000A" +
        "Acceleration ramp time from 0 to base speed (P-09) in seconds.\x000D\x000A" +
        ":4:\x000D\x000A" +
        "Deceleration ramp time\x000D\x000A" +
        "Deceleration ramp time from base speed (P-09) to standstill in seconds.  When set to zero, fastest possible ramp time without trip is activated.\x000D\x000A" +
        ":5:\x000D\x000A" +
        "Stop mode select\x000D\x000A" +
        "If the supply is lost and P-05=0 then the drive will try to continue running by reducing the speed of the load using the load as a generator.\\nIf P-05 = 2, the drive will ramp to stop using the P-24 decel ramp when mains supply lost.  Also activates constant power braking mode for normal braking.\x000D\x000A" +
        ":6:\x000D\x000A" +
        "Energy optimiser\x000D\x000A" +
        "When enabled automatically reduces applied motor voltage on light load. Minimum value is 50% of nominal.\x000D\x000A" +
        ":6S:\x000D\x000A" +
        "Reserved\x000D\x000A" +
        "----\x000D\x000A" +
        ":7:\x000D\x000A" +
        "Motor rated voltage\x000D\x000A" +
        "Rated (nameplate) voltage of the motor (Volts). Value limited to 250V for low voltage drives.  Setting to zero disables voltage compensation.\x000D\x000A" +
        ":8:\x000D\x000A" +
        "Motor rated current\x000D\x000A" +
        "Rated (nameplate) current of the motor (Amps).\x000D\x000A" +
        ":9:\x000D\x000A" +
        "Motor rated frequency\x000D\x000A" +
        "Rated (nameplate) frequency of the motor.\x000D\x000A" +
        ":10:\x000D\x000A" +
        "Motor rated speed\x000D\x000A" +
        "The motor rated (nameplate) speed is set using this parameter.  When this parameter is set to zero, the speed of the motor will be shown in Hz. When P-10 > 0, the speed related parameters (P-01, P-02, P-20..P-23, P-27 and P-29) will be displayed in rpm. Setting P-10 > 0 also activates the slip compensation, where the shaft speed of the motor is maintained under varying load conditions by compensating for the load-dependent slip of the motor.\\nIf P-10 is set to the motor synchronous speed (eg 3000rpm for a 2-pole 50Hz motor), the speed can be displayed in rpm without activating the slip compensation.\x000D\x000A" +
        ":11:\x000D\x000A" +
        "Voltage Boost\x000D\x000A" +
        "Applies an adjustable boost to the Optidrive voltage output at low speed to assist with starting sticky loads. For continuous applications at low speed use a forced ventilated motor.\x000D\x000A" +
        ":11S:\x000D\x000A" +
        "Boost Start Voltage\x000D\x000A" +
        "Percentage of rated motor voltage applied at the start of the boost period, applied at fixed frequency (base frequency).  The applied voltage increases from this level to rated voltage over the boost period.\x000D\x000A" +
        ":12:\x000D\x000A" +
        "Drive Control Mode\x000D\x000A" +
        "0 : Terminal control\\n1 : Uni-directional keypad control.  START button does not reverse direction.\\n2 : Bi-directional keypad control. Keypad START button toggles between forward and reverse.\\n3 : Control via Modbus RTU (RS485) comms interface using the internal accel / decel ramps.\\n4 : Control via Modbus RTU (RS485) comms interface with accel / decel ramps updated via Modbus\\n5 : User PI control with external feedback signal\\n6 : User PI control with external feedback signal and summation with analog input 1\x000D\x000A" +
        ":13:\x000D\x000A" +
        "Trip log\x000D\x000A" +
        "Record of the most recent 4 trips logged by the drive.  The time stamp indicates the run time (value of P00-10) at which the trip occurred. \x000D\x000A" +
        ":1300:\x000D\x000A" +
        "No fault\x000D\x000A" +
        ":1301:\x000D\x000A" +
        "Brake resistor short circuit\x000D\x000A" +
        ":1302:\x000D\x000A" +
        "Brake resistor thermal overloaded\x000D\x000A" +
        ":1303:\x000D\x000A" +
        "Over-current trip\x000D\x000A" +
        ":1304:\x000D\x000A" +
        "Motor thermal overload (lxt trip)\x000D\x000A" +
        ":1305:\x000D\x000A" +
        "Power module fault\x000D\x000A" +
        ":1306:\x000D\x000A" +
        "Over voltage trip\x000D\x000A" +
        ":1307:\x000D\x000A" +
        "Under voltage trip\x000D\x000A" +
        ":1308:\x000D\x000A" +
        "Over-temperature trip\x000D\x000A" +
        ":1309:\x000D\x000A" +
        "Under temperature trip\x000D\x000A" +
        ":1310:\x000D\x000A" +
        "Default parameters loaded\x000D\x000A" +
        ":1311:\x000D\x000A" +
        "External trip\x000D\x000A" +
        ":1312:\x000D\x000A" +
        "Serial communications fail \x000D\x000A" +
        ":1313:\x000D\x000A" +
        "Supply phase imbalance\x000D\x000A" +
        ":1314:\x000D\x000A" +
        "Supply voltage phase loss\x000D\x000A" +
        ":1315:\x000D\x000A" +
        "Spin Start fail\x000D\x000A" +
        ":1316:\x000D\x000A" +
        "Thermistor fault\x000D\x000A" +
        ":1317:\x000D\x000A" +
        "Data error\x000D\x000A" +
        ":1318:\x000D\x000A" +
        "Current reference input < 3mA\x000D\x000A" +
        ":14:\x000D\x000A" +
        "Extended menu access\x000D\x000A" +
        "The extended menu access code is entered into this parameter. Access to the extended parameter set (P-15 to P-47) is only permitted when the value of P-14 equals the value of P-37.\x000D\x000A" +
        ":15:\x000D\x000A" +
        "Digital input function select\x000D\x000A" +
        "Defines the function of the digital inputs depending on the control mode setting in P-12.\x000D\x000A" +
        ":16:\x000D\x000A" +
        "Analog input format\x000D\x000A" +
        "Configures the voltage or current format of the analog input signal.\\n"+
        " b 0..10V can be used for bipolar input signals. A 50% offset can be applied to P-39 and 200% scaling in P-35 gives ± P-01\\n" +
        " \"t\" indicates the drive will trip if signal removed when drive is enabled.\\n" +
        " \"r\" indicates the drive will ramp to Preset Speed 1 if signal is removed when drive is enabled\x000D\x000A" +
        ":17:\x000D\x000A" +
        "Effective switching frequency\x000D\x000A" +
        "Effective power stage switching frequency.\\nReduced acoustic noise and improved output current waveform result with higher switching frequency at the expense of increased power losses (heating) within the drive.\x000D\x000A" +
        ":18:\x000D\x000A" +
        "User relay output select\x000D\x000A" +
        "User relay control settings.\\n "+
        " 0: Relay closed when drived enabled\\n "+
        " 1: Relay closed when drive healthy (no trip)\\n "+
        " 2: Relay closed when target speed reached\\n "+
        " 3: Relay closed when drive tripped\\n "+
        " 4: Relay closed when Motor speed >= limit set in P-19\\n "+
        " 5: Relay closed when Motor current >= limit set in P-19\\n "+
        " 6: Relay closed when Motor speed < limit set in P-19\\n "+
        " 7: Relay closed when Motor current < limit set in P-19.\x000D\x000A" +
        ":19:\x000D\x000A" +
        "User relay output limit\x000D\x000A" +
        "Sets the limit used for P-18 = 4 ... 7\x000D\x000A" +
        ":20:\x000D\x000A" +
        "Preset speed 1\x000D\x000A" +
        "Sets jog / preset speed 1\x000D\x000A" +
        ":21:\x000D\x000A" +
        "Preset speed 2\x000D\x000A" +
        "Sets jog / preset speed 2\x000D\x000A" +
        ":22:\x000D\x000A" +
        "Preset speed 3\x000D\x000A" +
        "Sets jog / preset speed 3\x000D\x000A" +
        ":23:\x000D\x000A" +
        "Preset speed 4\x000D\x000A" +
        "Sets jog / preset speed 4\x000D\x000A" +
        ":24:\x000D\x000A" +
        "2nd decel ramp time\x000D\x000A" +
        "2nd Deceleration ramp time from base speed (P-09) to standstill in seconds.\\n"+
        "If set to zero drive will coast to STOP.\\nSelected using fast stop function via digital input setting or on mains loss as set by P-05\x000D\x000A" +
        ":25:\x000D\x000A" +
        "Analog output function select\x000D\x000A" +
        "Digital Output Mode\\n0 to 7 selects a digital output voltage signal (0V or 24V output)\\n " +
        " 0: Output 24V when drived enabled\\n " +
        " 1: Output 24V when drive healthy (no trip)\\n " +
        " 2: Output 24V when target speed reached\\n " +
        " 3: Output 24V when drive tripped\\n " +
        " 4: Output 24V when Motor speed >= limit set in P-19\\n " +
        " 5: Output 24V  when Motor current >= limit set in P-19\\n " +
        " 6: Output 24V when Motor speed < limit set in P-19\\n " +
        " 7: Output 24V when Motor current < limit set in P-19.\\n"+
        "Analog Output Mode\\n8 : Motor Speed signal range  0..10V = 0..100% of P-01\\n9 : Motor Current signal range 0..10V = 0..200% of P-08\\n\\nMaximum output current from Analog output = 20mA\x000D\x000A" +
        ":26:\x000D\x000A" +
        "Skip frequency hysteresis band\x000D\x000A" +
        "Set P-09 before adjusting this parameter. Speed reference held at upper or lower skip frequency limit until input signal reaches the opposite skip frequency limit. Speed ramps through the skip frequency band at a rate set by P-03 and P-04.\x000D\x000A" +
        ":27:\x000D\x000A" +
        "Skip frequency\x000D\x000A" +
        "Set P-09 before adjusting this parameter. Sets the skip frequency centre point\x000D\x000A" +
        ":28:\x000D\x000A" +
        "V/f characteristic adjustment voltage\x000D\x000A" +
        "Adjusts the applied motor voltage to this value at the frequency set in P-29.\x000D\x000A" +
        ":29:\x000D\x000A" +
        "V/f characteristic adjustment frequency\x000D\x000A" +
        "Sets the frequency at which the adjustment voltage set in P-28 is applied.\x000D\x000A" +
        ":30:\x000D\x000A" +
        "Terminal mode restart function\x000D\x000A" +
        "Edge-r : if drive is powered up with digital Input 1 closed (enabled), drive will not run. The switch must be opened & closed after power up or after clearing a trip for the drive to run.\\n" +
        "Auto-0 : drive will run whenever digital input 1 is closed (if not tripped).\\n" +
        "Auto-1..5 : drive will make 1..5 attempts to automatically restart after a trip (25s between attempts). If fault has cleared drive will restart. To reset the counter the drive must be powered down, reset on the keypad or by re-enabling the drive.\x000D\x000A" +
        ":31:\x000D\x000A" +
        "Keypad mode restart function\x000D\x000A" +
        "When set to 2 or 3, the drive enables when the drive hardware enable signal is " +
        "present.  The speed can then be varied on the keypad. \\n" +
        "0 : Minimum speed\\n" +
        "1 : Previous speed\\n" +
        "2 : Minimum speed (Auto-run)\\n" +
        "3 : Previous speed (Auto-run)\x000D\x000A" +
        ":32:\x000D\x000A" +
        "DC injection on stop\x000D\x000A" +
        "This determines the time for which DC injection voltage is applied to the motor " +
        "when ramping to STOP.\\n" +
        "DC injection braking is activated by setting P-32 to a value > 0. DC injection braking is applied " +
        "when the output frequency has ramped to zero and helps to electrically brake high inertia " +
        "motors / loads. Uses the value in P-11 to set the DC injextion level\\n" +
        "If P-05 = 1 (coast to stop), DC injection braking is not applied when the hardware " +
        " enable signal is removed.\x000D\x000A" +
        ":32S:\x000D\x000A" +
        "Boost Frequency\x000D\x000A" +
        "Determines the frequency applied to the motor when the drive is enabled. " +
        "  This frequency is applied for the Boost duration, as set in P-33.\x000D\x000A" +
        ":33:\x000D\x000A" +
        "Spin Start / DC inj braking on enable\x000D\x000A" +
        "For Size #1 drives, enables DC injection braking on enable. The duration and levels are " +
        "set by P-32 and P-11 respectively.\\n" +
        "For Size #2 and #3 drives, enables Spin Start, where drive starts from detected motor speed.  " +
        "Short start delay is possible if rotor stationary.  Recommended for high inertia load applications.\x000D\x000A" +
        ":33S:\x000D\x000A" +
        "Boost duration\x000D\x000A" +
        "Time for which the startup boost frequency is applied on drive enable.  During this period, " +
        "the output frequency is fixed at the level set in P-32.\x000D\x000A" +
        ":34:\x000D\x000A" +
        "Brake chopper enable\x000D\x000A" +
        "Enables / Disables brake chopper on drive Sizes #2 and #3. Software protection can be selected " +
        "for Elrivia standard brake resistors (200W)\\n" +
        "0:Disable\\n" +
        "1: Enabled with software protection\\n" +
        "2: Enabled without software protection.\\n\\n" +
        "This parameter can only be set to a value > 0 for drives Sizes #2 and #3.   Size #1 " +
        "does not have a brake chopper in the drive.\x000D\x000A" +
        ":35:\x000D\x000A" +
        "Analog input scaling\x000D\x000A" +
        "Analog input scaling, resolution 0.1%.  \x000D\x000A" +
        ":36:\x000D\x000A" +
        "Serial communications setup\x000D\x000A" +
        "Adr : Unique drive address for communication network.\\n"+
        "When set to OP-buS, MODBUS is disabled. Communication with PDA, PC and Optiport E2 possible when set to OP-buS. "+
        "Setting a baudrate enables MODBUS at that baudrate and disables OP-buS.\\n"+
        "The time before a trip in the event of a communication loss can be set in milliseconds.  "+
        "Setting \"0\" disables the communications trip."+
        " \"t\" indicates the drive will trip if time exceeded."+
        " \"r\" indicates the drive will ramp to stop if time exceeded.\x000D\x000A"+
        ":37:\x000D\x000A" +
        "Access code definition\x000D\x000A" +
        "The value of the access code set in P-14 to gain access to the extended menu is defined in P-37. Access to the extended menu is permitted only when P-14 = P-37.\x000D\x000A" +
        ":38:\x000D\x000A" +
        "Parameter access lock\x000D\x000A" +
        "Controls user access to parameters. When P-38 = 0, all parameters can be changed and these changes will be stored automatically. When P-38 = 1, parameters are locked and cannot be changed.\x000D\x000A" +
        ":39:\x000D\x000A" +
        "Analog input offset\x000D\x000A" +
        "Introduces an offset to the analog input level with a resolution 0.1%.  \x000D\x000A" +
        ":40:\x000D\x000A" +
        "Display speed scaling factor\x000D\x000A" +
        "Custom scaling factor applied to drive speed. The speed in Hz is scaled by this factor. Displayed as a real-time variable on the drive display, indicated by a \"c\" on the left-hand side of the display.\x000D\x000A" +
        ":41:\x000D\x000A" +
        "User PI proportional gain\x000D\x000A" +
        "Higher value used for high inertia. Too high a value causes instability.\x000D\x000A" +
        ":42:\x000D\x000A" +
        "User PI integral time constant\x000D\x000A" +
        "Higher values give a slower, more damped response.\x000D\x000A" +
        ":43:\x000D\x000A" +
        "User PI operating mode\x000D\x000A" +
        "If an increasing feedback signal should increase the speed of the motor, set to 'Inverse' mode.\\n " +
        " 0 : Direct mode\\n " +
        " 1 : Inverse mode\x000D\x000A" +
        ":44:\x000D\x000A" +
        "User PI reference select\x000D\x000A" +
        "Sets the source for the PI control reference signal.\\n" +
        " 0 : Digital\\n" +
        " 1 : Analog input 1\x000D\x000A" +
        ":45:\x000D\x000A" +
        "User PI digital reference\x000D\x000A" +
        "Sets the preset reference used when P44 = 0.\x000D\x000A" +
        ":46:\x000D\x000A" +
        "User PI feedback select\x000D\x000A" +
        "This parameter selects the feedback signal source.\\n " +
        " 0: 2nd Analog input\\n " +
        " 1: 1st Analog input\\n " +
        " 2: Motor load current\x000D\x000A" +
        ":47:\x000D\x000A" +
        "2nd analog input format\x000D\x000A" +
        "Selects the format of the 2nd analog input.\\n" +
        "\"t\" indicates the drive will trip if signal removed when drive is enabled.\\n" +
        "\"r\" indicates the drive will ramp to Preset Speed 1 if signal is removed when drive is enabled.\x000D\x000A";
        /// <summary>
        /// Slots in ListParameters group 0. P105, P106 and P112 hold P-05, P-06 and P-12, and P1130
        /// is the P-13 trip-log heading. P1131..P1134 (values 4..7) are the four logged trips,
        /// which ReadDataFromDrive writes directly as ListParameters[0][4] to [0][7].
        /// </summary>
        public enum LI_G1 {P105 = 0, P106 = 1, P112 , P1130, P1131, P1132, P1133, P1134}
        /// <summary>
        /// Slots in ListParameters group 1: P202 holds P-16, P203 P-17 and P216 P-30. P222B and
        /// P222C hold the P-36 baud-rate and comms-trip fields, which E2ToGen2 reaches through the
        /// numbers 361 and 362.
        /// </summary>
        public enum LI_G2 {P202 = 0, P203, P216, P222B, P222C, P226}
        /// <summary>
        /// The only list slot of group 2; it holds P-47, the second analog input format.
        /// </summary>
        public enum LI_G3 {P307 = 0}
        public enum LI_G4 {P401 = 0, P402, P406}

        /// <summary>
        /// Slots in RangeParameters group 0 in E2 order: P-01..P-04, P-07..P-11 and P-14. The gaps
        /// are the list parameters P-05, P-06, P-12 and P-13. The ten entries match Number_RP[0].
        /// </summary>
        public enum RI_G1 {P101 = 0, P102, P103, P104, P107, P108, P109, P110, P111, P114}
        /// <summary>
        /// Slots in RangeParameters group 1: P201 is P-15 and P204..P215 are P-18..P-29. P217..P226
        /// are P-31..P-40, so P222 is P-36 and P226 is P-40. P-16, P-17 and P-30 are list
        /// parameters and have no slot here. The 23 entries match Number_RP[1].
        /// </summary>
        public enum RI_G2 {P201 = 0, P204, P205, P206, P207, P208, P209, P210, P211, P212,
                               P213, P214, P215, P217, P218, P219, P220, P221, P222, 
                               P223, P224, P225, P226}
        /// <summary>
        /// Slots in RangeParameters group 2: P301..P306 are P-41..P-46, and P308 is the slot that
        /// E2 number 48 maps to.
        /// </summary>
        public enum RI_G3 {P301 = 0, P302, P303, P304, P305, P306, P308}
        public enum RI_G4 {P403 = 0, P404, P405, P407, P408, P409, P410}

        /// <summary>
        /// ParaNO numbering for group 1 list parameters. The values count up from P201 = 1, so P202
        /// = 2, P203 = 3, P216 = 16, P222 = 22, P222B = 23 and P222C = 24. These are the numbers
        /// the list view tests to recognise P-36 and its two sub-rows. P212L and P214L have fixed
        /// values outside that run.
        /// </summary>
        public enum PN_G2 {P201 = 1, P202, P203, P204, P205, P206, P207, P208, P209, P210, P211, P212H, 
                                 P213, P214H, P215, P216, P217, P218, P219, P220, P221, P222,
                                 P222B, P222C, P223, P224, P225, P226, P227 , P228 , P229 , P230 ,
                                 P231 , P232 , P233 , P234 , P235 , P236 , P237 , P238 , P239 , P240, 
                                 P212L = 121, P214L = 141}
               
        public const int COMPATIBLE_DRIVE_TYPE = 0;
        /// <summary>
        /// Shown by both transfer methods when the handshake data type is anything other than 0 or
        /// 1.
        /// </summary>
        public const string INCOMPATIBLE_DRIVE_MSG = "Incompatible drive : must be Optidrive";
        /// <summary>
        /// Parameter loops run over E2 numbers 1..47. WriteDataToDrive takes one extra pass at
        /// index 47 to send the data-set close message.
        /// </summary>
        public const int NUM_PARAMS = 47;       //47 user parameters
        /// <summary>
        /// Also used as a row index: P00Data[NUM_ERRORS] is P00Data[19], P00-20, which holds the
        /// drive identifier.
        /// </summary>
        public const int NUM_ERRORS = 19;       //Number of trip thresholds (0..18)
        /// <summary>
        /// Factor between Hz and stored speed units: 50 Hz is stored as 3000 and shown again as
        /// 50.0 after division by 6 and one decimal place.
        /// </summary>
        public const int HZ_TO_RPM = 60;
        /// <summary>
        /// Used throughout as the parameter number 10, so GetParameterInt(VAL_TO_SEC) reads P-10. A
        /// non-zero value selects rpm handling for the speed parameters and zero selects Hz.
        /// </summary>
        private const int VAL_TO_SEC = 10;
        const int DEFAULT_1P_DRIVE_INDEX = 7;
        const int DEFAULT_3P_DRIVE_INDEX = 1; // [1,0]
        /// <summary>
        /// Capacity of m_sddaDriveData, and also the retry limit in WriteDataToDrive, where 50
        /// consecutive communication failures end the transfer.
        /// </summary>
        const int MAX_DIFF_DRIVE_DATA = 50;
        const int PARAM_ERROR = -7383738;
        /// <summary>
        /// P00Data, UnitsP00 and the four P00 description arrays all have this length, and index i
        /// holds P00-(i+1).
        /// </summary>
        public const int NUM_P00_PARAMS = 20; // The number of P00 parameters
        /// <summary>
        /// Next free slot in m_sddaDriveData. AddDriveToList advances it and Initialize_Drives sets
        /// it back to 0.
        /// </summary>
        int m_iDriveDataIndex = 0;

        /// <summary>
        /// Drive identifiers offered for three-phase selection, in the layout
        /// GetDriveDescriptionText decodes: size in bits 12-15, voltage in bits 8-11, HP flag 0x10,
        /// power in bits 0-3. GetDriveList and GetDriveCodeFromDescriptionText derive the HP
        /// variants from these codes at run time.
        /// </summary>
        int[] DriveCodes3P = {0x1010, 0x1011, 0x1242, 0x1202, 0x1243, 0x1203,
                                          0x1244, 0x1204, 0x1305, 0x1306, 0x2010, 0x2242, 0x2202,
                                          0x2243, 0x2203, 0x2305, 0x2306, 0x2307, 0x3200, 0x3244, 
                                          0x3301, 0x3302, 0x3303};
        /// <summary>
        /// Identifier list used instead of DriveCodes3P while the single-phase flag is set.
        /// </summary>
        int[] DriveCodes1P = { 0x1040, 0x1241, 0x1242, 0x2040, 0x2241};
        /// <summary>
        /// Changed only through SetSinglePhaseDrive. The initialisers read it to choose
        /// single-phase limits and defaults, and GetDriveDescriptionText reads it for the phase
        /// count and the size 1/2 power tables.
        /// </summary>
        bool singlePhase;
        /// <summary>
        /// Each entry is in seconds, built as 3600 × the min field + the max field of a P-13 reply.
        /// InitCurrentParams replaces the array with four zeros.
        /// </summary>
        private int[] P13Timestamps;    // For P13 - store the timestamps of the last 4 trips

        /// <summary>
        /// The constructors set 102 or 103 here. ReadDataFromDrive overwrites it with the I/O
        /// revision read from the drive, which is shown divided by 100.
        /// </summary>
        public int FirmwareVersion = 0;

        /// <summary>
        /// One record of m_sddaDriveData, filled field by field in AddDriveToList.
        /// </summary>
        struct driveData
        {
            public string powerKW;
            public string powerHP;
            public int inputPhases;
            public int outputPhases;
            public string currentRating;
            public int size;
            public int driveCode;
            public int voltage;
            public int hvac;
        }

        /// <summary>
        /// Fixed array of MAX_DIFF_DRIVE_DATA records; only the first m_iDriveDataIndex entries are
        /// filled.
        /// </summary>
        driveData[] m_sddaDriveData = new driveData[MAX_DIFF_DRIVE_DATA];

		/// <summary>
		/// P-17 option texts. Initialize_Drives makes this field refer to the same ArrayList object
		/// as m_csaP17Array[0], so the two do not hold separate copies.
		/// </summary>
		ArrayList m_csaP17 = new ArrayList();
        /// <summary>
        /// P-16 option texts, rebuilt by Initialize_Drives and copied into the list parameter by
        /// Initialize_LP_G2.
        /// </summary>
        ArrayList m_csaP16 = new ArrayList();
        /// <summary>
        /// P-30 restart-mode option texts, rebuilt by Initialize_Drives and copied by
        /// Initialize_LP_G2.
        /// </summary>
        ArrayList m_csaP30 = new ArrayList();
        /// <summary>
        /// The four power-text lists are split by kW/HP and by output phase count. AddDriveToList
        /// appends to them and Initialize_Drives clears them.
        /// </summary>
        ArrayList m_csaP40kW1P = new ArrayList();
        ArrayList m_csaP40kW3P = new ArrayList();
        ArrayList m_csaP40HP1P = new ArrayList();
        ArrayList m_csaP40HP3P = new ArrayList();
		/// <summary>
		/// Initialize_Drives fills only entry 0. SetParameterCurrent turns the selected P-17 index
		/// into a kHz value through this entry, so its order decides which frequency each index
		/// stands for there.
		/// </summary>
		ArrayList[] m_csaP17Array = {new ArrayList(), new ArrayList(), new ArrayList()};

		/// <summary>
		/// Current-language P00 texts. Read_LanguageDescriptionFile replaces them and
		/// Load_LanguageDescription_Default copies them back from the _Default arrays.
		/// </summary>
		private string[] LangShortDescription_P00    = new string[NUM_P00_PARAMS];
		private string[] LangLongDescription_P00     = new string[NUM_P00_PARAMS];
		/// <summary>
		/// Default P00 texts, filled once in Initialize_NecessaryVariables from
		/// DescriptionText_Default and later used only as the restore source.
		/// </summary>
		private string[] LangShortDescription_P00_Default = new string[NUM_P00_PARAMS];
		private string[] LangLongDescription_P00_Default  = new string[NUM_P00_PARAMS];
		/// <summary>
		/// Unit suffix for each P00 entry, 0-based. Entries that Initialize_P00 does not set stay
		/// null, and concatenating a null string adds nothing to the displayed value.
		/// </summary>
		public string[] UnitsP00 = new string[NUM_P00_PARAMS];
		/// <summary>
		/// Jagged array of P00 monitor values: row i is P00-(i+1), and Initialize_P00 gives each
		/// row 0, 1, 4 or 8 entries. Row 19, entry 0, is the drive identifier that most
		/// drive-dependent limits read.
		/// </summary>
		public int[][] P00Data = new int[NUM_P00_PARAMS][];

        /// <summary>
		/// 
        /// This is the main constructor for the E2 param class.
        /// 
		/// </summary>
        public Para_E2(string language, string powerUnit, int Phase) : base(language, powerUnit)
        {

            //Initialize all arrays and variables and set to zero
	        Initialize_P00(powerUnit, Phase);
            // Initialize_P00 has just chosen the default identifier for the phase count. The call
            // below builds the group counts, the language texts and the option lists, and
            // Initialize_Drives inside it reads that identifier to decide whether 32kHz is
            // offered.
            Initialize_NecessaryVariables();

            // The single-phase flag has to be set before the initialisers below, because P-01,
            // P-02, P-05, P-11, P-32 and P-33 take other limits and defaults on single-phase
            // drives.
            if (1 == Phase)
            {
                SetSinglePhaseDrive(true);
                // The version is set here without contacting the drive. ReadDataFromDrive later
                // replaces it with the revision reported by the drive.
                FirmwareVersion = 102;
            }
            else
            {
                FirmwareVersion = 103;
            }

            /* Initialize the list and range parameters to the minimum values in case
             * the subsequent parameters are not able to be read from the drive */
            base.Initialize_ListParameter(true);
            base.Initialize_RangeParameter(true);
            // The E2 initialisers run after the base ones, so their limits, option lists and
            // defaults are the ones that stay. Each of them also ends by calling the base version
            // with start = false.
            Initialize_ListParameter(true);
            Initialize_RangeParameter(true);

            // Copies every default into the current value and clears the trip timestamps, so a new
            // set starts equal to the defaults.
            InitCurrentParams();

            //Language file code for E2 parameters
            Initialize_LangDescription();
        }

        /// <summary>
        /// Builds the set from saved file data. The base constructor takes the file contents, the
        /// drive-independent setup runs as in the other constructor, and Read_ParaSet_File then
        /// overwrites limits, defaults, current values, P00 data and trip timestamps from
        /// MetaDataFromFile.
        /// </summary>
        public Para_E2(string dataFromFile, string fileFolder, string fileName, bool singlePhase)
            : base(dataFromFile, fileFolder, fileName, 0xDC)
        {
            // Passes the powerUnit field as the base constructor left it. The phase count only
            // chooses the default identifier, which Read_ParaSet_File later replaces with the one
            // stored in the file.
            Initialize_P00(powerUnit, singlePhase ? 1 : 3);
            Initialize_NecessaryVariables();
            /* Initialize the list and range parameters to the minimum values in case
             * the subsequent parameters are not able to be read from the drive */
            base.Initialize_ListParameter(true);
            base.Initialize_RangeParameter(true);
            // Runs after Initialize_NecessaryVariables, which rebuilds Para_Reserved, and before
            // the initialisers that branch on the phase count.
            SetSinglePhaseDrive(singlePhase);

            Initialize_ListParameter(true);
            Initialize_RangeParameter(true);
            // Must run before Read_ParaSet_File, because it creates the P13Timestamps array whose
            // length the reader loops over.
            InitCurrentParams();
            //Language file code for E2 parameters
            Initialize_LangDescription();
            //Read all parameters from file into local array
            Read_ParaSet_File();

            // This is the firmware version - before or after version 1.03
            if (singlePhase) 
            {
                FirmwareVersion = 102;      // Size #1 drive
            }
            else 
            {
                FirmwareVersion = 103;      // Sizes #2 verion 2 to #3 drives
            }

            // Overwrites the version that Read_ParaSet_File took from P00-18, so a set loaded
            // through this constructor always reports 102 or 103.
            ParaFileVersion = FirmwareVersion; // Set the file version of the parameter set   
        }

        ////////
        /// @brief 
        ///     Loads the correct set of parameters for the current power rating
        /// @param PowerUnit HP or kW  
        ////
        public void ResetPara_E2(string PowerUnit, int DriveCode)
        {
            // Rebuilds the set for another drive identifier. The P00 rows are re-created and
            // zeroed, so monitor values read earlier are lost. Bit 0x20 of DriveCode chooses the
            // phase argument, but that argument only picks the default identifier that the next
            // line replaces. Initialize_P00 receives the powerUnit field here, not the PowerUnit
            // argument.
            Initialize_P00(powerUnit, (0x20 & DriveCode) != 0 ? 1 : 3);
            // Stored before Initialize_Drives and the initialisers, because they read the size and
            // voltage from this identifier.
            P00Data[NUM_ERRORS][0] = DriveCode;
            Initialize_Drives();

            base.Initialize_ListParameter(true);
            base.Initialize_RangeParameter(true);
            Initialize_ListParameter(true);
            Initialize_RangeParameter(true);            
            // Current values go back to the new defaults and the trip timestamps are cleared.
            InitCurrentParams();
        }

        ////////
        /// @brief 
        ///     Writes a file containing the contents of all parameters and P00s
        ////
        public override string Write_ParaSet_File()
        {
            //File string containing all parameters
            string strFile = base.Write_ParaSet_File();
            
            // Appends every P00 value after the base text, row by row in P00Data order, each
            // followed by '#'. The zero-length rows P00-05 and P00-06 add nothing.
            // Read_ParaSet_File reads the values back in exactly this order, so the writer and
            // reader must change together.
            for (int i = 0; i < NUM_P00_PARAMS; i++)
            {
                    for (int j = 0; j < P00Data[i].GetLength(0); j++)
                    {
                        strFile += P00Data[i][j] + "#";
                    }                
            }
            //Save the trip timestamps
            for (int i = 0; i < P13Timestamps.Length; i++)
            {
                // The four trip timestamps come last. The reader still accepts files that end
                // before them.
                strFile += P13Timestamps[i] + "#";
            }
            
            return strFile;
        }

        ////////
        /// @brief 
        ///     Reads a file containing the contents of all parameters and P00s
        ////
        protected override void Read_ParaSet_File()
        {
            //Number of parameters initially read from the file
            int count = 6; 
            // count starts at 6, skipping the first six entries of MetaDataFromFile. It then
            // advances one entry per field read, so the field order below must match the order in
            // which the file was written.
            int i, j;
            /* Read the range parameters from the file */
            for (i = 0; i < this.RangeParameters.GetLength(0); i++)
            {
                for (j = 0; j < this.RangeParameters[i].GetLength(0); j++)
                {
                    // Five text fields per range parameter, in the order default, max, min,
                    // current, unit.
                    RangeParameters[i][j].DefaultValue = this.MetaDataFromFile[count++];
                    RangeParameters[i][j].MaxValue = this.MetaDataFromFile[count++];
                    RangeParameters[i][j].MinValue = this.MetaDataFromFile[count++];
                    RangeParameters[i][j].CurrentValue = this.MetaDataFromFile[count++];
                    RangeParameters[i][j].ParameterUnit = this.MetaDataFromFile[count++];
                    
                    // Slot [0][6] is P-09, and each of its four values loses its final character.
                    // For min and current at least one character is kept, so "500" becomes "50"
                    // while a one-character "5" stays "5".
                    if ((0 == i) && (6 == j))
                    {
                        RangeParameters[i][j].DefaultValue = RangeParameters[i][j].DefaultValue.Substring(0, (RangeParameters[i][j].DefaultValue.Length - 1));
                        RangeParameters[i][j].MaxValue = RangeParameters[i][j].MaxValue.Substring(0, (RangeParameters[i][j].MaxValue.Length - 1));
                        RangeParameters[i][j].MinValue = RangeParameters[i][j].MinValue.Substring(0, Math.Max((RangeParameters[i][j].MinValue.Length - 1), 1));
                        RangeParameters[i][j].CurrentValue = RangeParameters[i][j].CurrentValue.Substring(0, Math.Max((RangeParameters[i][j].CurrentValue.Length - 1), 1));
                    }
                }
            }

            for (i = 0; i < this.ListParameters.GetLength(0); i++)
            {
                for (j = 0; j < this.ListParameters[i].GetLength(0); j++)
                {
                    // Two fields per list parameter, default index then current index.
                    // Convert.ToInt32 throws FormatException on a field that is not a number.
                    ListParameters[i][j].DefaultIndex = Convert.ToInt32(this.MetaDataFromFile[count++]);
                    ListParameters[i][j].CurrentIndex = Convert.ToInt32(this.MetaDataFromFile[count++]);
                }
            }
            
            /* Read the P00 values from the file */
            for (i = 0; i < NUM_P00_PARAMS; i++)
            {
                // When the highest index of the file data is 0x111 (273), P00-14 is set to 0 and
                // no field is consumed, so the later fields keep their positions. In every other
                // file P00-14 is read like the other rows.
                if (13 == i && 0x111 == MetaDataFromFile.GetUpperBound(0)) //Workaround for change with V1.05 where P13 changed to a list parameter
                {
                    P00Data[i][0] = 0;
                }
                else
                {
                    for (j = 0; j < P00Data[i].GetLength(0); j++)
                    {
                        P00Data[i][j] = Convert.ToInt32(this.MetaDataFromFile[count++]);
                    }
                }
            }
            // Store the P13 Timestamps in the file
		    for (i = 0; i < P13Timestamps.Length; i++)
            {
                // A timestamp is read only while count is below the highest index. Files without
                // timestamps keep the zeros that InitCurrentParams put in place.
                if (count < MetaDataFromFile.GetUpperBound(0))  // Compatibility with old files
                {
                    P13Timestamps[i] = Convert.ToInt32(this.MetaDataFromFile[count++]);
                }
            }

            // The option lists are rebuilt for the identifier just loaded into P00Data[19][0].
            // Initialize_LP_G2 then chooses the P-17 default again, because that default depends
            // on drive size and voltage.
            Initialize_Drives();
            Initialize_LP_G2();  //re Initialize_LP_G2() for drive dependent defaults
            // The first P00-18 word becomes ParaFileVersion. The file constructor overwrites it
            // right after this method returns.
            ParaFileVersion = P00Data[17][0]; // Set the file version of the parameter set   
        }

        /// <summary>
        /// Empty override, so calls made through the base class have no effect on this parameter
        /// set.
        /// </summary>
        protected override void Set_CorrectP224ParaList(int p109Value, bool ResetDefault, int P224Index) {}
        //////
        /// @brief 
        ///     Returns a string describing the drive code
        //////
        public override string Get_PowerRatingText()
        {
            // Describes the identifier stored in P00-20, P00Data[NUM_ERRORS][0].
            return GetDriveDescriptionText(P00Data[NUM_ERRORS][0]);
        }

        ////////
        /// @brief 
        ///     Returns string descirbing power rating in kW
        ////
        public override string Get_PowerRatingText_kW()
        {
            // Returns null; this class provides no separate kW rating text.
            return null;
        }

        //////
        /// @brief 
        ///     Returns the drive code, given a descriptive string in the format:
        ///     Size #n xxxV x.xHP/x.xkW y phase output
        //////
        public int GetDriveCodeFromDescriptionText(string Description)
        {
            // Searches the code list for the current phase setting and returns the first code
            // whose generated description equals the given text exactly, character for character.
            int[] existingCodes;
            if (IsSinglePhaseDrive())
            {
                existingCodes = DriveCodes1P;
            }
            else
            {
                existingCodes = DriveCodes3P;
            }
            foreach (int code in existingCodes)
            {
                int potentialDrive;
                if (HP == powerUnit)
                {
                    // In HP mode each code gets the HP flag 0x10, and voltage nibble 3 (400V)
                    // becomes 4 (460V). For example 0x2305 becomes 0x2315 and then 0x2415, which
                    // is described as "Size 2 460V 2.0HP 3 phase output".
                    potentialDrive = code | 0x10;
                    if ((potentialDrive & 0x0F00) == 0x0300)
                    {
                         potentialDrive = (potentialDrive & 0xF0FF) + 0x400;
                    }
                    if (Description == GetDriveDescriptionText(potentialDrive))
                    {
                        return potentialDrive;
                    }
                }
                else
                {
                    // In kW mode codes that already carry 0x10 (0x1010, 0x1011 and 0x2010 in the
                    // three-phase list) are skipped.
                    if ((code & 0x010) == 0) //KW drives allow 0's and 1's
                    {
                        if (Description == GetDriveDescriptionText(code))
                        {
                            return code;
                        }
                    }
                }

            }
            // When nothing matches, a message box is shown and 0 is returned, which is not one of
            // the listed codes.
            MessageBox.Show("Unknown drive code in GetDriveCodeFromDescriptionText()");
            return 0;
        }

        //////
        /// @brief 
        ///     Returns a string describing the drive code
        //////
        public string GetDriveDescriptionText(int DriveIdent)
        {
            // Decodes the identifier nibble by nibble. For example 0x1203 gives size 1, voltage
            // nibble 2 (230V), HP bit 0 and power 3, which a three-phase set describes as "Size 1
            // 230V 0.75kW 3 phase output".
            int driveSize = (DriveIdent & 0xF000) >> 12;
            int driveVoltage = (DriveIdent & 0x0F00) >> 8;
            int HPorKW = (DriveIdent & 0x0010) >> 4;
            int power = (DriveIdent & 0x000F);
            // If the size or power is unknown, this placeholder text stays in the result after the
            // message box is closed.
            string sHP = "FIX ME";
            string sKW = "FIX ME";
            string returnVar = "Size " + driveSize + " "; // the first part of the string 

            // Voltage nibbles 0 and 1 both read as 110V. Any other unknown nibble shows a message
            // and adds no voltage text.
            switch (driveVoltage) //sets the voltage
            {
                case 0:
                case 1:
                    returnVar += "110V ";
                    break;
                case 2:
                    returnVar += "230V ";
                    break;
                case 3:
                    returnVar += "400V ";
                    break;
                case 4:
                    returnVar += "460V ";
                    break;
                case 5:
                    returnVar += "525V ";
                    break;
                case 6:
                    returnVar += "575V ";
                    break;
                default:
                    MessageBox.Show("Invalid voltage parameter " + driveVoltage + " in GetPowerRatingText()");
                    break;
            }
            
            // For sizes 1 and 2 the power table is chosen by the current single-phase flag, not by
            // a bit of the identifier. Size 3 uses one table for both phase counts.
            switch (driveSize) //sets the power and phase in and out.
            {
                case 1:
                    if (IsSinglePhaseDrive())
                    {
                        switch (power)
                        {
                            case 0:
                            case 1:
                                sHP = "0.5";
                                sKW = "0.37";
                                break;

                            case 2:
                                sHP = "1.0";
                                sKW = "0.75";
                                break;
                            default: 
                                MessageBox.Show("Invalid power rating " + power + " for 1 phase Size " + driveSize + " in GetPowerRatingText()");
                                break;
                        }
                    }
                    else
                    {
                        switch (power)
                        {
                            case 0:
                            case 2:
                                sHP = "0.5";
                                sKW = "0.37";
                                break;

                            case 1:
                            case 3:
                            case 5:
                                sHP = "1.0";
                                sKW = "0.75";
                                break;

                            case 4:
                            case 6:
                                sHP = "2.0";
                                sKW = "1.5";
                                break;
                            default: 
                                MessageBox.Show("Invalid power rating " + power + " for 3 phase Size " + driveSize + " in GetPowerRatingText()");
                                break;
                        }
                    }
                    break;

                case 2:
                    if (IsSinglePhaseDrive())
                    {
                        switch (power)
                        {
                            case 0:
                                sHP = "1.0";
                                sKW = "0.75";
                                break;

                            case 1:
                                sHP = "1.5";
                                sKW = "1.1";
                                break;
                            default: 
                                MessageBox.Show("Invalid power rating " + power + " for 1 phase Size " + driveSize + " in GetPowerRatingText()");
                                break;
                        }
                    }
                    else
                    {
                        switch (power)
                        {
                            case 0:
                                sHP = "1.5";
                                sKW = "1.1";
                                break;

                            case 1:
                            case 4:
                                sHP = "1.0";
                                sKW = "0.75";
                                break;

                            case 2:
                            case 5:
                                sHP = "2.0";
                                sKW = "1.5";
                                break;

                            case 3:
                            case 6:
                                sHP = "3.0";
                                sKW = "2.2";
                                break;

                            case 7:
                                sHP = "5.0";
                                sKW = "4.0";
                                break;
                            default: 
                                MessageBox.Show("Invalid power rating " + power + " for 3 phase Size " + driveSize + " in GetPowerRatingText()");
                                break;
                        }
                    }

                    break;

                case 3:
                        switch (power)
                        {
                            case 0:
                                sHP = "5.0";
                                sKW = "4.0";
                                break;

                            case 1:
                                sHP = "7.5";
                                sKW = "5.5";
                                break;

                            case 2:
                                sHP = "10.0";
                                sKW = "7.5";
                                break;

                            case 3:
                                sHP = "15.0";
                                sKW = "11.0";
                                break;
                                
                            case 4: //Special drive 1P 5HP/4kw in 3P casing
                                sHP = "1ph 5.0";
                                sKW = "1ph 4.0";
                                break;
                            
                            default: 
                                MessageBox.Show("Invalid power rating " + power + " for Size " + driveSize + " in GetPowerRatingText()");
                                break;
                        }
                    break;

                default: 
                    MessageBox.Show("Unknown drive size " + driveSize + " in GetPowerRatingText()");
                    break;
            }

            // Bit 0x10 of the identifier chooses the HP or kW figure.
            if (HPorKW > 0)
            {
                returnVar = returnVar + sHP + "HP ";
            }
            else
            {
                returnVar = returnVar + sKW + "kW ";
            }

            // The phase count text comes from the single-phase flag, so the same identifier can be
            // described as 1 or 3 phase.
            returnVar = returnVar + (IsSinglePhaseDrive() ? "1" : "3"); //determines phases

            returnVar = returnVar + " phase output"; //adds ending

            return returnVar;
        }

		////////
		/// @brief 
		///     Returns the actual index number of the current j parameter in group i
        ///     For the GUI representation of the parameters
		///     This routine used by Para_Drive::ShowParameterDescription()
		////
        public bool Get_DescriptionIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
		{
			// A row number past the end of a group rolls into the next group: with Number_AP =
			// {18, 28, 7}, group 1 row 20 becomes group 2 row 2. GroupNO is passed by reference,
			// so the caller sees the adjusted group.
			while(RowNO > Para_Drive.Number_AP[GroupNO-1]) 
			{
				RowNO -= Para_Drive.Number_AP[GroupNO-1];
				GroupNO++;
			}

            ParaIndex = RowNO;

            // Group 1 row 18 is P-14 and uses description index 14, while row 14, the first
            // trip-log row, uses 15.
            if (GroupNO == 1 && ParaIndex == 18)
            {
                ParaIndex = 14;
            }
            else if (GroupNO == 1 && ParaIndex == 14)
            {
                ParaIndex = 15;
            }

			// In group 2 rows 23 and 24 are the P-36 sub-rows. Row 23 becomes 22, row 24 becomes
			// 22, and row 25 (P-37) becomes 23.
			if (GroupNO == 2)
			{
				if (ParaIndex > 23)                         // Skip both Modbus entries that have no description of their own
				{
					ParaIndex = ParaIndex - 2;
				}
				else if (ParaIndex > 22)
				{
					ParaIndex = ParaIndex - 1;
				}            
			}
            // True while the adjusted group is 1 or 2.
            return (GroupNO < 3);
		}

        //////
		/// @brief 
		///     Get all parameter numbers/index (group/row) into the gen 2 para description file index (GroupNO/ParaIndex)
		/// @arg GroupNO            IN
		///                         OUT group number for GUI
        /// @arg RowNO              IN row number for GUI
		/// @arg ParaIndex          OUT Array index of the parameter within the group
		//////
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // Maps a 1-based GUI group and row to an array slot. The return value is true for a
            // RangeParameters slot and false for a ListParameters slot. Because of the rollover
            // below, a caller can pass a running row number across groups.
            bool range = true;

			while (RowNO > Para_Drive.Number_AP[GroupNO-1])
			{
				RowNO -= Para_Drive.Number_AP[GroupNO-1];
				GroupNO++;
			}
            // A row that is not listed shows a message and returns true with ParaIndex unchanged.
            // A group above 3 also returns true with ParaIndex left as passed.
            switch (GroupNO)
			{
                case 1:
                    switch (RowNO) //row number
                    {
						case 1: //P-01
							ParaIndex = (int)RI_G1.P101;
							range = true;
							break;
						case 2: //P-02
							ParaIndex = (int)RI_G1.P102;
							range = true;
							break;
						case 3: //P-03
							ParaIndex = (int)RI_G1.P103;
							range = true;
							break;
						case 4: //P-04
							ParaIndex = (int)RI_G1.P104;
							range = true;
							break;
						case 7: //P-07
							ParaIndex = (int)RI_G1.P107;
							range = true;
							break;
						case 8: //P-08
							ParaIndex = (int)RI_G1.P108;
							range = true;
							break;
						case 9: //P-09
							ParaIndex = (int)RI_G1.P109;
							range = true;
							break;
						case 10: //P-10
							ParaIndex = (int)RI_G1.P110;
							range = true;
							break;
						case 11: //P-11
							ParaIndex = (int)RI_G1.P111;
							range = true;
							break;
                        // P-14 comes at row 18, after the four trip-log rows 14..17.
                        case 18: //P-14
                            ParaIndex = (int)RI_G1.P114;
                            range = true;
                            break;


                        case 5: //P-05
							ParaIndex = (int)LI_G1.P105;
							range = false;
							break;
						case 6: //P-06
							ParaIndex = (int)LI_G1.P106;
							range = false;
							break;
						case 12: //P-12
							ParaIndex = (int)LI_G1.P112;
							range = false;
							break;
						case 13: //P-13
							ParaIndex = (int)LI_G1.P1130;
							range = false;
							break;
						// Rows 14..17 are the four logged trips, list slots 4..7 of group 0.
						case 14: //P-13 trip 1
							ParaIndex = (int)LI_G1.P1131;
							range = false;
							break;
						case 15: //P-13 trip 2
							ParaIndex = (int)LI_G1.P1132;
							range = false;
							break;
						case 16: //P-13 trip 3
							ParaIndex = (int)LI_G1.P1133;
							range = false;
							break;
						case 17: //P-13 trip 4
							ParaIndex = (int)LI_G1.P1134;
							range = false;
							break;
						default:
							MessageBox.Show("Invalid G1 Parameter");
							break;
                    }
                    break;

                case 2:
                    switch (RowNO)
                    {
						case 1: //PD201
							ParaIndex = (int)RI_G2.P201;
							range = true;
							break;
						case 4: //PD204
							ParaIndex = (int)RI_G2.P204;
							range = true;
							break;
						case 5: //PD205
							ParaIndex = (int)RI_G2.P205;
							range = true;
							break;
						case 6: //PD206
							ParaIndex = (int)RI_G2.P206;
							range = true;
							break;
						case 7: //PD207
							ParaIndex = (int)RI_G2.P207;
							range = true;
							break;
						case 8: //PD208
							ParaIndex = (int)RI_G2.P208;
							range = true;
							break;
						case 9: //PD209
							ParaIndex = (int)RI_G2.P209;
							range = true;
							break;
						case 10: //PD210
							ParaIndex = (int)RI_G2.P210;
							range = true;
							break;
						case 11: //PD211
							ParaIndex = (int)RI_G2.P211;
							range = true;
							break;
						case 12: //PD212H
							ParaIndex = (int)RI_G2.P212;
							range = true;
							break;
						case 13: //PD213
							ParaIndex = (int)RI_G2.P213;
							range = true;
							break;
						case 14: //PD214H
							ParaIndex = (int)RI_G2.P214;
							range = true;
							break;
						case 15: //PD215
							ParaIndex = (int)RI_G2.P215;
							range = true;
							break;
						case 17: //PD217
							ParaIndex = (int)RI_G2.P217;
							range = true;
							break;
						case 18: //PD218
							ParaIndex = (int)RI_G2.P218;
							range = true;
							break;						
						case 19: //PD219
							ParaIndex = (int)RI_G2.P219;
							range = true;
							break;
						case 20: //PD220
							ParaIndex = (int)RI_G2.P220;
							range = true;
							break;
						case 21: //PD221
							ParaIndex = (int)RI_G2.P221;
							range = true;
							break;
						case 22: //PD222
							ParaIndex = (int)RI_G2.P222;
							range = true;
							break;
						case 25: //PD223
							ParaIndex = (int)RI_G2.P223;
							range = true;
							break;
						case 26: //PD224
							ParaIndex = (int)RI_G2.P224;
							range = true;
							break;
						case 27: //PD225
							ParaIndex = (int)RI_G2.P225;
							range = true;
							break;
						case 28: //PD226
							ParaIndex = (int)RI_G2.P226;
							range = true;
							break;
						

                        case 2: //PD202  
							ParaIndex = (int)LI_G2.P202;
							range = false;
							break;
						case 3: //PD203
							ParaIndex = (int)LI_G2.P203;
							range = false;
							break;
						case 16: //PD216
							ParaIndex = (int)LI_G2.P216;
							range = false;
							break;
						// Rows 23 and 24 are the P-36 sub-fields listed right after P-36 (row 22),
						// so P-37..P-40 sit at rows 25..28.
						case 23: //PD222B
							ParaIndex = (int)LI_G2.P222B;
							range = false;
							break;
						case 24: //PD222C
							ParaIndex = (int)LI_G2.P222C;
							range = false;
							break;

                        default:
                            MessageBox.Show("Invalid G2 Parameter");
                            break;
                    }
                    break;

                case 3:
                    switch (RowNO) //GUI
                    {
                        case 1: //(P301)
                            ParaIndex = (int)RI_G3.P301;
                            range = true;
                            break;
                        case 2: //(P302)
                            ParaIndex = (int)RI_G3.P302;
                            range = true;
                            break;
                        case 3: //(P303)
                            ParaIndex = (int)RI_G3.P303;
                            range = true;
                            break;
                        case 4: //(P304)
                            ParaIndex = (int)RI_G3.P304;
                            range = true;
                            break;
                        case 5: //(P305)
                            ParaIndex = (int)RI_G3.P305;
                            range = true;
                            break;
                        case 6: //(P306)
                            ParaIndex = (int)RI_G3.P306;
                            range = true;
                            break;
                        // Group 3 row 7 is P-47, the only list parameter of the group.
                        case 7: //P307
                            ParaIndex = (int)LI_G3.P307;
                            range = false;
							break;
                        default: 
                            MessageBox.Show("Invalid Group Parameter");
                            break;
                    }
                    break;
            }

            return range;
			
        }

        //////
        /// @brief 
        ///     Returns the correct E2 parameter number given the parameterlist GUI group and row.
        ///     This method used when getting data from the GUI
        /// @arg GroupNO
        /// @arg RowNO
        //////
        public bool Get_E2ParaIndexFromGUI(int GroupNO, int RowNO, ref int ParaIndex)
        {
            // Translates a GUI group and row into the E2 number used by E2ToGen2 and the Set/Get
            // methods, and returns whether it is a range parameter. An unlisted row leaves
            // ParaIndex untouched and returns true.
            bool range = true;

            switch (GroupNO)
            {
                case 1:
                    switch (RowNO) //row number
                    {
                        case 1: //P-01
                            ParaIndex = 1;
                            range = true;
                            break;
                        case 2: //P-02
                            ParaIndex = 2;
                            range = true;
                            break;
                        case 3: //P-03
                            ParaIndex = 3;
                            range = true;
                            break;
                        case 4: //P-04
                            ParaIndex = 4;
                            range = true;
                            break;
                        case 7: //P-07
                            ParaIndex = 7;
                            range = true;
                            break;
                        case 8: //P-08
                            ParaIndex = 8;
                            range = true;
                            break;
                        case 9: //P-09
                            ParaIndex = 9;
                            range = true;
                            break;
                        case 10: //P-10
                            ParaIndex = 10;
                            range = true;
                            break;
                        case 11: //P-11
                            ParaIndex = 11;
                            range = true;
                            break;
                        // P-14 follows the four trip-log rows.
                        case 18: //P-14
                            ParaIndex = 14;
                            range = true;
                            break;


                        case 5: //P-05
                            ParaIndex = 5;
                            range = false;
                            break;
                        case 6: //P-06
                            ParaIndex = 6;
                            range = false;
                            break;
                        case 12: //P-12
                            ParaIndex = 12;
                            range = false;
                            break;
                        case 13: //P-13
                            ParaIndex = 13;
                            range = false;
                            break;
                        // All four trip-log rows translate back to P-13.
                        case 14: //P-13 trip log entries
                            ParaIndex = 13;
                            range = false;
                            break;
                        case 15:
                            ParaIndex = 13;
                            range = false;
                            break;
                        case 16:
                            ParaIndex = 13;
                            range = false;
                            break;
                        case 17:
                            ParaIndex = 13;
                            range = false;
                            break;

                    }
                    break;

                case 2:
                    switch (RowNO)
                    {
                        case 1: //P-15
                            ParaIndex = 15;
                            range = true;
                            break;
                        case 4: //P-18
                            ParaIndex = 18;
                            range = true;
                            break;
                        case 5: //P-19
                            ParaIndex = 19;
                            range = true;
                            break;
                        case 6: //P-20
                            ParaIndex = 20;
                            range = true;
                            break;
                        case 7: //P-21
                            ParaIndex = 21;
                            range = true;
                            break;
                        case 8: //P-22
                            ParaIndex = 22;
                            range = true;
                            break;
                        case 9: //P-23
                            ParaIndex = 23;
                            range = true;
                            break;
                        case 10: //P-24
                            ParaIndex = 24;
                            range = true;
                            break;
                        case 11: //P-25
                            ParaIndex = 25;
                            range = true;
                            break;
                        case 12: //P-26
                            ParaIndex = 26;
                            range = true;
                            break;
                        case 13: //P-27
                            ParaIndex = 27;
                            range = true;
                            break;
                        case 14: //P-28
                            ParaIndex = 28;
                            range = true;
                            break;
                        case 15: //P-29
                            ParaIndex = 29;
                            range = true;
                            break;
                        case 17: //P-31
                            ParaIndex = 31;
                            range = true;
                            break;
                        case 18: //P-32
                            ParaIndex = 32;
                            range = true;
                            break;
                        case 19: //P-33
                            ParaIndex = 33;
                            range = true;
                            break;
                        case 20: //P-34
                            ParaIndex = 34;
                            range = true;
                            break;
                        case 21: //P-35
                            ParaIndex = 35;
                            range = true;
                            break;
                        case 22: //P-36
                            ParaIndex = 36;
                            range = true;
                            break;
                        // The P-36 sub-fields have no E2 number of their own. 361 and 362 are the
                        // numbers E2ToGen2 maps to the P222B and P222C list slots.
                        case 23: //P-36 Modbus baudrate
                            ParaIndex = 361;
                            range = true;
                            break;
                        case 24: //P-36 comms trip
                            ParaIndex = 362;
                            range = true;
                            break;
                        case 25: //P-37
                            ParaIndex = 37;
                            range = true;
                            break;
                        case 26: //P-38
                            ParaIndex = 38;
                            range = true;
                            break;
                        case 27: //P-39
                            ParaIndex = 39;
                            range = true;
                            break;

                        case 2: //P-16
                            ParaIndex = 16;
                            range = false;
                            break;
                        case 3: //P-17
                            ParaIndex = 17;
                            range = false;
                            break;
                        case 16: //P-30
                            ParaIndex = 30;
                            range = false;
                            break;
                        // Rows 28 and 42 both give P-40.
                        case 28:
                        case 42:
                            ParaIndex = 40;
                            range = false;
                            break;


                    }
                    break;

                case 3:
                    switch (RowNO) //GUI
                    {
                        case 1: //P-41
                            ParaIndex = 41;
                            range = true;
                            break;
                        case 2: //P-42
                            ParaIndex = 42;
                            range = true;
                            break;
                        case 3: //P-43
                            ParaIndex = 43;
                            range = false;
                            break;
                        case 4: //P-44
                            ParaIndex = 44;
                            range = false;
                            break;
                        case 5: //P-45
                            ParaIndex = 45;
                            range = true;
                            break;
                        case 6: //P-46
                            ParaIndex = 46;
                            range = false;
                            break;
                        case 7: //P-47
                            ParaIndex = 47;
                            range = false;
                            break;
                        // Row 8 gives 48, which E2ToGen2 maps to RangeParameters[2][6].
                        case 8:
                            ParaIndex = 48;
                            range = true;
                            break;
                    }
                    break;
            }
            return range;
        }


        //////
        /// @brief
        ///     Returns the correct E2 parameter number given the range parameter group and index.
        ///     This method used when getting data from the DataSet
        //////
        public void Get_E2ParaIndexFromDS(bool range, int GroupNO, int RowNO, ref int ParaIndex)
        {
            // Only range positions are translated; with range false ParaIndex keeps the value
            // passed in. The 0-based row follows the RI_G* order, so group 1 row 13 is P-31,
            // because P-30 is a list parameter and has no range slot.
            if (range)
            {
                switch (GroupNO)
                {
                    case 0:
                        switch (RowNO) //GUI
                        {
                            case 0: 
                                ParaIndex = 1;
                                return;
                            case 1:
                                ParaIndex = 2;
                                return;
                            case 2: 
                                ParaIndex = 3;
                                return;
                            case 3:
                                ParaIndex = 4;
                                return;
                            case 4: 
                                ParaIndex = 7;
                                return;
                            case 5:
                                ParaIndex = 8;
                                return;
                            case 6: 
                                ParaIndex = 9;
                                return;
                            case 7:
                                ParaIndex = 10;
                                return;
                            case 8: 
                                ParaIndex = 11;
                                return;
                            // Row 9 is P-14, the last range slot of group 0.
                            case 9:
                                ParaIndex = 14;
                                return;

                            // An unknown row shows a message and leaves ParaIndex unchanged. The
                            // ReadRangePara_*_DV callers preset it to -1 and throw in that case.
                            default: 
                                MessageBox.Show("Unknown Param in GetE2ParaIndexFromDS Group0");
                                return;
                        }
                    case 1:
                        switch (RowNO) //GUI
                        {
                            case 0: //P-15
                                ParaIndex = 15;
                                return;
                            case 1: //P-18
                                ParaIndex = 18;
                                return;
                            case 2:
                                ParaIndex = 19;
                                return;
                            case 3: 
                                ParaIndex = 20;
                                return;
                            case 4:
                                ParaIndex = 21;
                                return;
                            case 5:
                                ParaIndex = 22;
                                return;
                            case 6:
                                ParaIndex = 23;
                                return;
                            case 7:
                                ParaIndex = 24;
                                return;
                            case 8:
                                ParaIndex = 25;
                                return;
                            case 9:
                                ParaIndex = 26;
                                return;
                            case 10:
                                ParaIndex = 27;
                                return;
                            case 11:
                                ParaIndex = 28;
                                return;
                            case 12:
                                ParaIndex = 29;
                                return;
                            case 13:
                                ParaIndex = 31;
                                return;
                            case 14:
                                ParaIndex = 32;
                                return;
                            case 15:
                                ParaIndex = 33;
                                return;
                            case 16:
                                ParaIndex = 34;
                                return;
                            case 17:
                                ParaIndex = 35;
                                return;
                            // Row 18 is P-36. Its two sub-fields are list slots and have no row in
                            // this mapping.
                            case 18:
                                ParaIndex = 36;
                                return;
                            case 19:
                                ParaIndex = 37;
                                return;
                            case 20:
                                ParaIndex = 38;
                                return;
                            case 21:
                                ParaIndex = 39;
                                return;
                            case 22:
                                ParaIndex = 40;
                                return;
                            
                            default: 
                                MessageBox.Show("Unknown Param in GetE2ParaIndexFromDS Group1");
                                return;
                        }
                    case 2:
                        switch (RowNO)//GUI (P-41)
                        {
                            case 0: 
                                ParaIndex = 41;
                                return;
                            case 1: 
                                ParaIndex = 42;
                                return;
                            case 2: 
                                ParaIndex = 43;
                                return;
                            case 3: 
                                ParaIndex = 44;
                                return;
                            case 4: 
                                ParaIndex = 45;
                                return;
                            case 5: 
                                ParaIndex = 46;
                                return;
                            // Row 6 maps to 48, the extra range slot of group 2.
                            case 6: 
                                ParaIndex = 48;
                                return;

                            default://GUI
                               MessageBox.Show("Unknown Param in GetE2ParaIndexFromDS Group2");
                               return;
                        }
                }
            }
        }

        public override void SetSinglePhaseDrive(bool single)
        {
            // Besides setting the flag, this sets the first reserved entry of group 0 to 6 for
            // single-phase drives and to -1 otherwise. Initialize_NecessaryVariables applies the
            // same rule when it rebuilds Para_Reserved.
            singlePhase = single;
            if (single) //P05-07
            {
                this.Para_Reserved[0][0] = 0x6;
            }
            else
            {
                this.Para_Reserved[0][0] = -1;
            }
        }

        public override bool IsSinglePhaseDrive()
        {
            return singlePhase;
        }

		//     Returns TRUE if P-10>0
		//     Returns FALSE if P-01 is in HZ
        public bool IsRPM()
        {
			// VAL_TO_SEC is the parameter number 10, so this tests P-10's stored value.
			return (0 != GetParameterInt(VAL_TO_SEC));
		}


        private void InitCurrentParams()
        {
            int GroupIndex = 0, ParaIndex = 0;
            bool range = true;
            // A fresh four-entry array, so trip times read earlier are discarded.
            P13Timestamps = new int[4] { 0, 0, 0, 0 };

            for (int i=0; i<NUM_PARAMS; i++)            
            {
                // For each E2 number 1..47, the mapped RangeParameters slot gets its default
                // copied to its current value. List parameters other than P-13 are also made
                // editable. The trip-log slots 4..7 are not reached by these numbers and keep
                // their ReadOnly setting.
                E2ToGen2(i+1, out range, out GroupIndex, out ParaIndex);
                this.RangeParameters[GroupIndex][ParaIndex].CurrentValue = 
                    RangeParameters[GroupIndex][ParaIndex].DefaultValue;
                if(i+1 != 13 && !range)
                {
                    ListParameters[GroupIndex][ParaIndex].ReadOnly = false;
                }
            }           
        }

        private void E2ToGen2(int param, out bool range, out int group, out int index)
        {
            // Central mapping from an E2 number to the group (a PD_G1 value), the slot and the
            // kind, and every Set/Get method here calls it first. Besides 1..47 it accepts 48, 361
            // and 362. Any other number shows a message and returns group RN_G4, slot 0 and range
            // true.
            switch (param)
            {   
                    case 1:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P101;
						range = true;
                        break;
                    case 2:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P102;
						range = true;
                        break;
                     case 3:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P103;
						range = true;
                        break;
                     case 4:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P104;
						range = true;
                        break;
                     case 5:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)LI_G1.P105;
						range = false;
                        break;
                     case 6:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)LI_G1.P106;
						range = false;
                        break;
                     case 7:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P107;
						range = true;
                        break;
                     case 8:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P108;
						range = true;
                        break;
                    case 9:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P109;
						range = true;
                        break;
                    case 10:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P110;
						range = true;
                        break;
                    case 11:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P111;
						range = true;
                        break;
                    case 12:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)LI_G1.P112;
						range = false;
                        break;
                    case 13:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)LI_G1.P1130;
						range = false;
                        break;
                    // P-14 is a range parameter in group 0 even though it follows the list
                    // parameter P-13.
                    case 14:
						group = (int)Para_Drive.PD_G1.RN_G1;
						index = (int)RI_G1.P114;
						range = true;
                        break;
                    case 15:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P201;
						range = true;
                        break;
                    case 16:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)LI_G2.P202;
						range = false;
                        break;
                    case 17:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)LI_G2.P203;
						range = false;
                        break;
                    case 18:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P204;
						range = true;
                        break;
                    case 19:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P205;
						range = true;
                        break;
                    case 20:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P206;
						range = true;
                        break;
                    case 21:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P207;
						range = true;
                        break;
                    case 22:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P208;
						range = true;
                        break;
                    case 23:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P209;
						range = true;
                        break;
                    case 24:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P210;
						range = true;
                        break;
                    case 25:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P211;
						range = true;
                        break;
                    case 26:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P212;
						range = true;
                        break;
                    case 27:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P213;
						range = true;
                        break;
                    case 28:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P214;
						range = true;
                        break;
                    case 29:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P215;
						range = true;
                        break;
                    case 30:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)LI_G2.P216;
						range = false;
                        break;
                    case 31:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P217;
						range = true;
                        break;
                    case 32:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P218;
						range = true;
                        break;
                    case 33:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P219;
						range = true;
                        break;
                    case 34:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P220;
						range = true;
                        break;
                    case 35:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P221;
						range = true;
                        break;
                    case 36:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P222;
						range = true;
                        break;
                    case 361: //P222B (PD216L) duplicate string exits in Access and Excel documents
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)LI_G2.P222B;
						range = false;
                        break;
                    case 362:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)LI_G2.P222C;
						range = false;
                        break;
                    case 37:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P223;
						range = true;
                        break;
                    case 38:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P224;
						range = true;
                        break;
                    case 39:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P225;
						range = true;
                        break;
                    case 40:
						group = (int)Para_Drive.PD_G1.RN_G2;
						index = (int)RI_G2.P226;
						range = true;
                        break;
                    case 41:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P301;
						range = true;
                        break;
                    case 42:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P302;
						range = true;
                        break;
                    case 43:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P303;
						range = true;
                        break;
                    case 44:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P304;
						range = true;
                        break;
                    case 45:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P305;
						range = true;
                        break;
                    case 46:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P306;
						range = true;
                        break;
                    case 47:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)LI_G3.P307;
						range = false;
                        break;
                    case 48:
						group = (int)Para_Drive.PD_G1.RN_G3;
						index = (int)RI_G3.P308;
						range = true;
                        break;
                default:
                    MessageBox.Show("Invalid Parameter in E2ToGen2()");
                    group = (int)Para_Drive.PD_G1.RN_G4;
                    index = 0;
                    range = true;
                    break;
            }
        }

        ////////
        /// @brief  Converts an E2 display index into the gen2 range parameters index
        /// This function no longer copes with list parameters
	    ////
        public int Gen2ToE2(int group, int para)
        {
            // group arrives 1-based. After the decrement, group 2 adds 14 and group 3 adds 40, so
            // group 2 para 1 gives 15 (P-15) and group 3 para 1 gives 41 (P-41). Group 1 returns
            // para unchanged.
            --group;
            if (1 == group)
            {
                return (para + 14);
            }
            else if (2 == group)
            {
                return (para + 40);
            }
            return para;
        }

		////////
		/// @brief 
		///		Returns the units given the index in array
		////
		public string GetUnitsP00(int iParam)
		{
		    // iParam is 1-based: GetUnitsP00(3) returns UnitsP00[2], the P00-03 unit.
		    return UnitsP00[iParam-1]; //uses Param = [0...(NUM_PARAMS-1)]
		}

		////////
		/// @brief 
		///		Returns the units correctly formatted given the index in array
		////
		public string GetUnits(int iParam)
		{
			int Group = 0;
			// Numbers above 14 are rebased by 15 into group 1 before the switch and before the
			// RangeParameters lookup at index iParam-1.
			if(iParam > 14)
			{
				Group = 1;
				iParam -= 15;
			}
			switch(iParam)
            {
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // The speed parameters report RPM when P-10 is non-zero and HZ otherwise.
				    if(GetParameterInt(VAL_TO_SEC) != 0)
					    return RPM;
				    return HZ;

			    default:
                    return RangeParameters[Group][iParam-1].ParameterUnit;
            }
		}
		////////
		/// @brief 
		///		Returns the control board current parameter value in a float format
		///
		////
		public string GetParameterStringCurrent(int iParam, bool addUnits, bool bHighPrecision)
		{
			// Accepts 1..47 and the sub-field numbers 361 and 362. Anything else throws through
			// ASSERT before any lookup is made.
			ASSERT(iParam > 0 && iParam <= NUM_PARAMS || iParam == 361 || iParam == 362);
            string sValue = "";
			bool formatted = false;				// Whether to use special formatting
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex); //iParam as gen2 iParam
			// The stored value is integer text in stored units. A null CurrentValue converts to 0.
			int iValue = Convert.ToInt32(RangeParameters[GroupNO][ParaIndex].CurrentValue);

			switch(iParam)
			{
			    // In Hz mode speeds are stored as Hz×60, and dividing by 6 leaves tenths of a Hz
			    // for the one-decimal format: 3000 → 500 → "50.0". In rpm mode the stored value is
			    // divided by Pfactor and shown without decimals.
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // Either rad/s or Hz - convert to [force] to Hz
				    if(GetParameterInt(VAL_TO_SEC) == 0)
				    {
                        sValue = FormatValueStringWithDecimal(iValue / 6, RangeParameters[GroupNO][ParaIndex].Decimal, //dp
                            RangeParameters[GroupNO][ParaIndex].Boundary); //boundary
				    }
				    else
				    {
					    sValue = FormatValueStringWithDecimal(iValue / (int)ParaSetInformation.Pfactor, 0, 0);
				    }
				    formatted = true;
				    break;

			    case 3:     case 4:     case 24:
				    // Ramp times (P-03, P-04, P-24) go through FormatRampParamValue, which keeps
				    // fewer decimals as the value grows.
				    sValue = FormatRampParamValue(iValue, RangeParameters[GroupNO][ParaIndex].Decimal);
				    formatted = true;
				    break;

			    // P-29 is stored as 6 × tenths of a Hz, so dividing by 6 gives the tenths back:
			    // 3000 → 500 → "50.0".
			    case 29:
				    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                        RangeParameters[GroupNO][ParaIndex].Boundary);
				    formatted = true;
				    break;

			    // P-25 and P-28 are left unformatted here and take the generic range formatting
			    // below.
			    case 25: //Fall through
                case 28:
				    break;
		    }

		    // Use the normal descriptive formatting - this cannot use modified interface values
		    // Since ComBox does not hold them...
		    if(!formatted)
		    {
			    // Generic case: the stored integer is shown with its Decimal places and Boundary
			    // rule. A list parameter reaching this point makes ASSERT throw.
			    if(bRange) //use the internal value with boundary and decimal
			    {
                    sValue = FormatValueStringWithDecimal(iValue, RangeParameters[GroupNO][ParaIndex].Decimal, 
                        RangeParameters[GroupNO][ParaIndex].Boundary);
                }
			    else //use the selection of list
			    {
                    ASSERT(false); //Means writing incorrect data!!!
                }
            }

			return sValue;
		}
		
		/// <summary>
		/// Same conversion as GetParameterStringCurrent, applied to DefaultValue; only 1..47 pass
		/// the check. The range initialisers use it to copy the P-01, P-07 and P-09 defaults into
		/// other parameters' limits as display text, so those defaults must already be set.
		/// </summary>
		public string GetParameterStringDefault(int iParam, bool addUnits)
		{
		    ASSERT(iParam > 0 && iParam <= NUM_PARAMS);
            string sValue = "";
			bool formatted = false;				// Whether to use special formatting
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			// A default that is still null converts to 0.
			int iValue = Convert.ToInt32(RangeParameters[GroupNO][ParaIndex].DefaultValue);

			switch (iParam)
            {
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // Either rad/s or Hz - convert to [force] to Hz
				    if(GetParameterInt(VAL_TO_SEC) == 0)
				    {
					    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                            RangeParameters[GroupNO][ParaIndex].Boundary);
				    }
				    else
				    {
					    sValue = FormatValueStringWithDecimal(iValue/(int)ParaSetInformation.Pfactor, 0, 0);
				    }
				    formatted = true;
				    break;

			    case 3:     case 4:     case 24:
				    sValue = FormatRampParamValue(iValue, RangeParameters[GroupNO][ParaIndex].Decimal);
				    formatted = true;
				    break;

			    case 29:
				    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                        RangeParameters[GroupNO][ParaIndex].Boundary);
				    formatted = true;
				    break;

			    case 25: //Fall through
                case 28:
				    break;
		    }

		    // Use the normal descriptive formatting - this cannot use modified interface values
		    // Since ComBox does not hold them...
		    if(!formatted)
		    {
			    if(bRange) //use the internal value with boundary and decimal
			    {
                    sValue = FormatValueStringWithDecimal(iValue, RangeParameters[GroupNO][ParaIndex].Decimal, 
                        RangeParameters[GroupNO][ParaIndex].Boundary);
                }
			    else //use the selection of list
			    {
                    ASSERT(false); //Means writing incorrect data!!!
                }
            }
			return sValue;
        }


		/// <summary>
		/// Same conversion applied to MaxValue; only 1..47 are accepted.
		/// </summary>
		public string GetParameterStringMax(int iParam, bool addUnits)
		{
			ASSERT(iParam>0 && iParam<=NUM_PARAMS);

            string sValue = "";
			bool formatted = false;				// Whether to use special formatting
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			int iValue = Convert.ToInt32(RangeParameters[GroupNO][ParaIndex].MaxValue);

			switch (iParam)
            {
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27: 
				    // Either rad/s or Hz - convert to [force] to Hz
				    if(GetParameterInt(VAL_TO_SEC) == 0)
				    {
					    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                            RangeParameters[GroupNO][ParaIndex].Boundary);
				    }
				    else
				    {
					    sValue = FormatValueStringWithDecimal(iValue/(int)ParaSetInformation.Pfactor, 0, 0);
				    }
				    formatted = true;
				    break;

			    case 3:     case 4:     case 24:
				    sValue = FormatRampParamValue(iValue, RangeParameters[GroupNO][ParaIndex].Decimal);
				    formatted = true;
				    break;

			    case 29:
				    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                        RangeParameters[GroupNO][ParaIndex].Boundary);
				    formatted = true;
				    break;

			    case 25: //Fall through
                case 28:
				    break;
		    }

		    // Use the normal descriptive formatting - this cannot use modified interface values
		    // Since ComBox does not hold them...
		    if(!formatted)
		    {
			    if(bRange) //use the internal value with boundary and decimal
			    {
                    sValue = FormatValueStringWithDecimal(iValue, RangeParameters[GroupNO][ParaIndex].Decimal, 
                        RangeParameters[GroupNO][ParaIndex].Boundary);
                }
			    else //use the selection of list
			    {
                    ASSERT(false); //Means writing incorrect data!!!
                }
            }
			return sValue;
		}

		/// <summary>
		/// Same conversion applied to MinValue. Negative minima come out signed: -3000 for P-20 at
		/// 50 Hz becomes -500 and then "-50.0".
		/// </summary>
		public string GetParameterStringMin(int iParam, bool addUnits)
		{
			ASSERT(iParam>0 && iParam<=NUM_PARAMS);

            string sValue = "";
			bool formatted = false;				// Whether to use special formatting
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			int iValue = Convert.ToInt32(RangeParameters[GroupNO][ParaIndex].MinValue);

			switch (iParam)
			{
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // Either rad/s or Hz - convert to [force] to Hz
				    if(GetParameterInt(VAL_TO_SEC) == 0)
				    {
					    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                            RangeParameters[GroupNO][ParaIndex].Boundary);
				    }
				    else
				    {
					    sValue = FormatValueStringWithDecimal(iValue/(int)ParaSetInformation.Pfactor, 0, 0);
				    }
				    formatted = true;
				    break;

			    case 3:     case 4:     case 24:
				    sValue = FormatRampParamValue(iValue, RangeParameters[GroupNO][ParaIndex].Decimal);
				    formatted = true;
				    break;

			    case 29:
				    sValue = FormatValueStringWithDecimal(iValue/6, RangeParameters[GroupNO][ParaIndex].Decimal,
                        RangeParameters[GroupNO][ParaIndex].Boundary);
				    formatted = true;
				    break;

			    case 25: //Fall through
                case 28:
				    break;
		    }

		    // Use the normal descriptive formatting - this cannot use modified interface values
		    // Since ComBox does not hold them...
		    if(!formatted)
		    {
			    if(bRange) //use the internal value with boundary and decimal
			    {
                    sValue = FormatValueStringWithDecimal(iValue, RangeParameters[GroupNO][ParaIndex].Decimal, 
                        RangeParameters[GroupNO][ParaIndex].Boundary);
                }
			    else //use the selection of list
			    {
                    ASSERT(false); //Means writing incorrect data!!!
                }

            }
			return sValue;
        }

		public override String ReadRangePara_Unit(int IndexGroup, int IndexPara)
		{
            int ParaIndex = 0;
            bool bRange = true;
            // The DataSet position is turned into an E2 number first, so the speed parameters can
            // report RPM or HZ from P-10. Other parameters return the unit stored on the slot
            // itself.
            Get_E2ParaIndexFromDS(bRange, IndexGroup, IndexPara, ref ParaIndex); 
			switch(ParaIndex)
            {
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    if(GetParameterInt(VAL_TO_SEC) != 0)
					    return RPM;
				    return HZ;
			    default:
                    return RangeParameters[IndexGroup][IndexPara].ParameterUnit;
            }
		}

		public override void WriteRangePara_Current_DV(int IndexGroup, int IndexPara, String Value)
		{
			int ParaIndex = 0;
			// The DataSet position is turned into an E2 number, and the value is set from display
			// text with propagation on, so linked limits follow the change.
			Get_E2ParaIndexFromDS(true, IndexGroup, IndexPara, ref ParaIndex);
            SetParameterCurrent(ParaIndex, Value, true, false); //DataSet therefore range, with changes, no transmit
        }


		////////
		/// @brief 
		///		Sets the parameter value from a string
		///		bFromDrive = TRUE when the value is the raw value read from the drive
		////
		private void SetParameterCurrent(int iParam, string sValue, bool bPropagateChanges, bool bTransmit)
		{
		    // Entry point for typed values. bFromDrive is false, so display units are converted
		    // into stored units.
		    SetParameterCurrent(iParam, sValue, bPropagateChanges, bTransmit, false);
        }
		private void SetParameterCurrent(int iParam, string sValue, bool bPropagateChanges, bool bTransmit, bool bFromDrive)
		{
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			// The mapping runs before the range check, so an unknown number first shows E2ToGen2's
			// message. Numbers outside 1..47, other than 361 and 362, then throw.
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			if(iParam <= 0 || iParam > NUM_PARAMS)
            {
                if(iParam != 361 && iParam != 362)
                {
                    throw(new Exception("SetParameterCurrent failed"));
                }
            }

			double value = 0;
			if(bRange)
			{
                // Range values are parsed with the application's number format and scaled by
                // 10^Decimal: "2.5" with Decimal 2 becomes 250.
                value = Convert.ToDouble(sValue, MainForm.us.NumberFormat);
                value *= (Math.Pow(10, RangeParameters[GroupNO][ParaIndex].Decimal));
            }
			switch(iParam)
			{
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // Values from the drive are stored as received. Otherwise rpm text (P-10
				    // non-zero) is multiplied by Pfactor, and Hz text by 60: "50" becomes 3000 and
				    // "50.5" becomes 3030.
				    if(bFromDrive)
                    {
                        RangeParameters[GroupNO][ParaIndex].CurrentValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();            
				    }
				    else if(GetParameterInt(VAL_TO_SEC) != 0)
				    {
					    RangeParameters[GroupNO][ParaIndex].CurrentValue = //1000 to 50000 in P-01.. etc
						    ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat) * (int)ParaSetInformation.Pfactor).ToString();
				    }
				    else
				    {
					    RangeParameters[GroupNO][ParaIndex].CurrentValue = //what is pressed [Hz] * 60 into 1000 to 50000 int in P-01.. etc
						    ((int)(Convert.ToDouble(sValue, MainForm.us.NumberFormat) * HZ_TO_RPM)).ToString();
				    }
				    break;

			    // P-29 stores 6 × the decimal-scaled value: "50" with Decimal 1 becomes 500 and
			    // then 3000, the same Hz×60 scale as the speed parameters.
			    case 29:
				    if(bFromDrive)
                    {
                        RangeParameters[GroupNO][ParaIndex].CurrentValue = 
                            ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
                    }
                    else
                    {
                        RangeParameters[GroupNO][ParaIndex].CurrentValue = 
				            ((6*(int)value)).ToString();
                    }
				    break;

			    default:
                    // Other range parameters store the drive value as received or the
                    // decimal-scaled text. List parameters take the number, truncated to int, as
                    // the selected index.
                    if(bRange)
                    {
                        if(bFromDrive) //directly the drive value
                        {
                            RangeParameters[GroupNO][ParaIndex].CurrentValue = 
                                ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
                            break;
                        }
                        else //directly the edit box value, multiplied to correct decimal place
                        {
                            RangeParameters[GroupNO][ParaIndex].CurrentValue = ((int)value).ToString();
                            break;
                        }
                    }
                    else
                    {
                        ListParameters[GroupNO][ParaIndex].CurrentIndex = (int)Convert.ToDouble(sValue, MainForm.us.NumberFormat);
                        break;
                    }
		    } //switch

            // A change to P-09 or P-10 recomputes Pfactor before the linked limits below are set,
            // so those limits use the new factor.
            if(VAL_TO_SEC == iParam || 9 == iParam)
            {
                CalculatePFactor();
            }


			// Propagation updates the limits and values of linked parameters. Nested calls that
			// pass bPropagateChanges false set only the value itself.
			if(bPropagateChanges)
			{
				switch(iParam)
                {
                    case 8:
                        break;

                    // A new P-01 becomes P-02's maximum (the stored value is copied directly). The
                    // same speed, with and without a minus sign, bounds the presets P-20..P-23,
                    // and it also caps P-26 and P-27.
                    case 1:
						RangeParameters[0][1].MaxValue = RangeParameters[0][0].CurrentValue;
                        SetParameterMax(20,  sValue, true, bFromDrive);
                        SetParameterMax(21,  sValue, true, bFromDrive);
                        SetParameterMax(22, sValue, true, bFromDrive);
                        SetParameterMax(23,  sValue, true, bFromDrive);
                        SetParameterMin(20, "-"+ sValue, true, bFromDrive);
                        SetParameterMin(21, "-"+ sValue, true, bFromDrive);
                        SetParameterMin(22, "-"+ sValue, true, bFromDrive);
                        SetParameterMin(23, "-"+ sValue, true, bFromDrive);
                        SetParameterMax(26,  sValue, true, bFromDrive);
                        SetParameterMax(27,  sValue, true, bFromDrive);

						// P-29's maximum is given in Hz, so a drive value or rpm text is first
						// divided by 60: a stored 3000 from the drive gives 50.
						if(bFromDrive || GetParameterInt(VAL_TO_SEC) != 0)
                        {
							SetParameterMax(29, (Convert.ToDouble(sValue, MainForm.us.NumberFormat)/HZ_TO_RPM).ToString(), true);
						}
						else
						{
							SetParameterMax(29,  sValue, true);
						}
                        break;

                    case 2:
					    // P-02's new stored value becomes P-01's minimum.
					    RangeParameters[0][0].MinValue = RangeParameters[0][1].CurrentValue;
                        break;

					// A new P-09 resets the speed-related set. P-01 is first set as a drive value
					// of P-09×60 (50 Hz → 3000) with propagation on, and through the P-01 branch
					// that also sets P-29's maximum to P-09 in Hz.
					case 9://Motor rated Hz
					    //P01 changed to speed of the motor at Motor rated frequency (P-09)
					    //Max speed limit (P-01) changed to 5x Motor rated frequency (P-09)
					    //Minimum speed limit (P-02) unchanged
					    SetParameterCurrent(1, (Convert.ToDouble(sValue, MainForm.us.NumberFormat) * 60).ToString(), true, false, true); //P09*60 is the drive limit, not the full 0-5*P-09*60

                        // P-01's maximum is 5 × P-09 in stored units, capped at 30000: 50 Hz gives
                        // 15000, while 120 Hz would give 36000 and is capped.
                        double value1 = Convert.ToDouble(sValue, MainForm.us.NumberFormat) * HZ_TO_RPM * 5; //Max value on drive is 30kRPM
                        if(value1 > 30000)
                        {
                            value1 = 30000;
                        }
						RangeParameters[0][0].MaxValue = value1.ToString(); //Max internal value on drive interface is the 30kRPM...
                        // P-02, the four presets, the skip-frequency pair and the V/f pair are set
                        // to 0 without propagation.
                        SetParameterCurrent(2, "0", false, false); //P2 = 0 by default
						//Reset the preset speeds
						SetParameterCurrent(20, "0", false, false);
						SetParameterCurrent(21, "0", false, false);
						SetParameterCurrent(22, "0", false, false);
						SetParameterCurrent(23, "0", false, false);
						//Reset the skip frequency and V/f adjustment parameters
						SetParameterCurrent(26, "0", false, false);
						SetParameterCurrent(27, "0", false, false);
						SetParameterCurrent(28, "0", false, false);
						SetParameterCurrent(29, "0", false, false);

                        double val9 = Convert.ToDouble(sValue, MainForm.us.NumberFormat);
						// P-10 goes back to 0, which means Hz display, and its maximum becomes
						// P-09×60, e.g. 3000 for 50 Hz.
						SetParameterCurrent(VAL_TO_SEC, "0", false, false); //P-10 = 0, display in Hz
						SetParameterMax(VAL_TO_SEC, ((val9*HZ_TO_RPM)).ToString(), false);

                        // On single-phase drives P-32 is a frequency, and it is capped at P-09.
                        if(IsSinglePhaseDrive())
						{
                            SetParameterMax(32, sValue, false);
                        }
                        break;

                    // A new P-07 clears the V/f adjustment pair. When P-07 is "0", the P-28
                    // maximum falls back to the rated voltage for the drive's voltage nibble;
                    // otherwise it equals P-07.
                    case 7: //Motor rated voltage
					    SetParameterCurrent(28, "0", false, false);
					    SetParameterCurrent(29, "0", false, false); //P29 to zero

					    if("0" == sValue)
					    {
						    string voltageCat = "0";
						    // Dividing the masked identifier by 0x0F0 gives the same 0..6 result
						    // as an 8-bit shift for these nibbles, e.g. 0x0300 / 0x0F0 = 768 / 240
						    // = 3.
						    switch(((P00Data[NUM_ERRORS][0] & 0x0F00) / 0x0F0))
						    {
						    case 0: case 1:
							    voltageCat = "110";
							    break;

						    case 2:
							    voltageCat = "230";
							    break;

						    case 3:
							    voltageCat = "400";
							    break;
						    case 4:
							    voltageCat = "460";
							    break;
						    
    						case 5:
							    voltageCat = "525";
							    break;
						    case 6:
							    voltageCat = "575";
							    break;
                            default:
                                MessageBox.Show("Invalid Default Voltage in SetParameterCurrent");
                                break;
						    }
						    SetParameterMax(28, voltageCat, false);
					    }
					    else
					    {
						    SetParameterMax(28, sValue, false);
					    }
					    break;

                    case 17: //Switching Freq, P17
					    // The selected P-17 option text is turned into a P-09 limit of
					    // kHz×1000/16, capped at 500: 4kHz gives 250, and 8kHz or more gives 500.
					    string sTemp = (string)m_csaP17Array[0][ListParameters[GroupNO][ParaIndex].CurrentIndex];
					    sTemp = sTemp.Replace("kHz", "");
					    float max = ((float)Convert.ToDouble(sTemp, MainForm.us.NumberFormat)*1000.0f)/16.0f;
					    max = Math.Min(max, 500);
					    SetParameterMax(9, max.ToString(), false);
					    break;
				}
			}
        }

        /// <summary>
        /// Throws a plain Exception when the condition is false. It is an ordinary method, so it
        /// also runs in release builds.
        /// </summary>
        private void ASSERT(bool state)
        {
            if (!state)
            {
                throw (new Exception("ASSERT Error"));
            }
        }
		
        /// <summary>
        /// iParam is the 0-based P00 row (P00-20 is row 19) and iSubParam the entry. An index
        /// outside the row throws IndexOutOfRangeException.
        /// </summary>
        public int GetParameterIntP00(int iParam, int iSubParam)
        {
            return P00Data[iParam][iSubParam];
        }

		////////
		/// @brief 
		///		Returns parameter value as integer
		////
		public int GetParameterInt(int iParam)
		{
			// Takes an E2 number. Range parameters return the stored integer in stored units (e.g.
			// 3000 for P-01 at 50 Hz) through Convert.ToInt16, so text outside -32768..32767
			// throws OverflowException, and null reads as 0. List parameters return the selected
			// index.
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
            if(bRange) //returns the current parameter, with all boundaries/decimal places
            {
                return Convert.ToInt16(RangeParameters[GroupNO][ParaIndex].CurrentValue);
            }
            else //returns the current selected index
            {
                return ListParameters[GroupNO][ParaIndex].CurrentIndex;
            }
		}

		////////
		/// @brief 
		///		Sets the Decimal Place of a parameter
		////
		private void SetParameterDecimal(int iParam, int iDP)
		{
			// Only range parameters carry a decimal count; for a list parameter the call changes
			// nothing after the check. Decimal must be set before the Max/Min/Def calls, because
			// they scale by 10^Decimal.
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
            if(iParam <= 0)
            {
                throw(new Exception("Set parameter decimal failed"));
            }
            if(bRange)
            {
                RangeParameters[GroupNO][ParaIndex].Decimal = iDP;
            }
        }
		
		////////
		/// @brief 
		///		Sets the Boundary of a parameter
		////
		private void SetParameterBoundary(int iParam, int iBound)
		{
			// Boundary is the digit count at which FormatValueStringWithDecimal drops the last
			// digit. Only range parameters take it.
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			if(iParam <= 0)
            {
                throw(new Exception("Set parameter boundary failed"));
            }
			if(bRange)
			{
				RangeParameters[GroupNO][ParaIndex].Boundary = iBound;
			}
		}
		
		////////
		/// @brief 
		///		Sets the Safe Default Value of a parameter
		////
		private void SetParameterDef(int iParam, string sValue)
		{
			// Stores a default in the same units as the typed path of SetParameterCurrent: Hz
			// speeds ×60, P-29 as 6 × tenths, other range values ×10^Decimal. List parameters are
			// left unchanged; their defaults are the DefaultIndex values set in the list
			// initialisers.
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
            if(iParam <= 0)
            {
                throw(new Exception("SetParameterCurrent failed"));
            }

			double value = 0;
			if(bRange)
			{
                value = Convert.ToDouble(sValue, MainForm.us.NumberFormat);
                value *= (Math.Pow(10, RangeParameters[GroupNO][ParaIndex].Decimal));
            }
            switch(iParam)
            {
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    if(GetParameterInt(VAL_TO_SEC) != 0)
					    RangeParameters[GroupNO][ParaIndex].DefaultValue = ((int)value * (int)ParaSetInformation.Pfactor).ToString();
				    else
					    RangeParameters[GroupNO][ParaIndex].DefaultValue = ((int)(Convert.ToDouble(sValue, MainForm.us.NumberFormat)*60)).ToString();
				    break;
			    case 29:
				    RangeParameters[GroupNO][ParaIndex].DefaultValue = (6*(int)value).ToString();
				    break;
			    default:
                    if(bRange)
                    {
                        RangeParameters[GroupNO][ParaIndex].DefaultValue = ((int)value).ToString();
				    }
				    break;
            }
        }
		
		////////
		/// @brief 
		///     Sets the Max value of the parameter
		////
        private void SetParameterMax(int iParam, string sValue, bool bTransmit)
        {
            // Entry point for typed limits, converted like SetParameterCurrent with bFromDrive
            // false.
            SetParameterMax(iParam, sValue, bTransmit, false);
        }
        private void SetParameterMax(int iParam, string sValue, bool bTransmit, bool bFromDrive)
		{
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			if(iParam <= 0)
            {
                throw(new Exception("SetParameterMax failed"));
            }

			// The text is parsed for every parameter, so non-numeric text throws FormatException
			// even for list parameters.
			double value = Convert.ToDouble(sValue, MainForm.us.NumberFormat);
            if(bRange)
            {
                value *= (Math.Pow(10, RangeParameters[GroupNO][ParaIndex].Decimal));
            }
			switch(iParam)
			{
			    case 1:   case 2:   case 20:  case 21:
			    case 22:  case 23:  case 26:  case 27:
				    // Same three conversion paths as SetParameterCurrent: raw from the drive, rpm
				    // × Pfactor, or Hz × 60.
				    if(bFromDrive)
				    {
						RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
					}
					else if(GetParameterInt(VAL_TO_SEC) != 0)
                    {
                        RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat) * (int)ParaSetInformation.Pfactor).ToString();
                    }
                    else
                    {
                        RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)(Convert.ToDouble(sValue, MainForm.us.NumberFormat)*HZ_TO_RPM)).ToString();
                    }
                    break;
                case 29:
                    if(bFromDrive)
                    {
                        RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
                    }
                    else
                    {
                        RangeParameters[GroupNO][ParaIndex].MaxValue = (6*(int)value).ToString();
                    }
					break;
                default:
				    if(bRange) //For range parameters just use the converted parameters
					{
						if(bFromDrive)
						{
							RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
						}
						else
						{
							RangeParameters[GroupNO][ParaIndex].MaxValue = ((int)value).ToString();
						}
					}
					break;
			}
			// If the stored current value now exceeds the new maximum, the current value is set
			// from the same text with propagation on, which can cascade to linked parameters. The
			// comparison uses stored integers, and a null current value skips it.
			if( RangeParameters[GroupNO][ParaIndex].CurrentValue != null && 
                (int.Parse(RangeParameters[GroupNO][ParaIndex].CurrentValue) > (int.Parse(RangeParameters[GroupNO][ParaIndex].MaxValue) )))
			{
                SetParameterCurrent(iParam, sValue, true, bTransmit);
            }
		}

		////////
		/// @brief 
		///     Sets the Min value of the parameter
		////
		private void SetParameterMin(int iParam, string sValue, bool bTransmit)
		{
			SetParameterMin(iParam, sValue, bTransmit, false);
		}
		private void SetParameterMin(int iParam, string sValue, bool bTransmit, bool bFromDrive)
		{
			int GroupNO = 0, ParaIndex = 0;
			bool bRange = true;
			E2ToGen2(iParam, out bRange, out GroupNO, out ParaIndex);
			if(iParam <= 0)
            {
                throw(new Exception("SetParameterMin failed"));
            }

			double value = Convert.ToDouble(sValue, MainForm.us.NumberFormat);
            if(bRange)
            {
                value *= (Math.Pow(10, RangeParameters[GroupNO][ParaIndex].Decimal));
            }
			switch(iParam)
			{
                case 1:   case 2:   case 20:  case 21:
                case 22:  case 23:  case 26:  case 27:
                    if(bFromDrive)
				    {
						RangeParameters[GroupNO][ParaIndex].MinValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
                    }
					else if(GetParameterInt(VAL_TO_SEC) != 0)
					{
						RangeParameters[GroupNO][ParaIndex].MinValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat) * (int)ParaSetInformation.Pfactor).ToString();
					}
					else
					{
						RangeParameters[GroupNO][ParaIndex].MinValue = ((int)(Convert.ToDouble(sValue, MainForm.us.NumberFormat)*HZ_TO_RPM)).ToString();
					}
					break;
    			case 29:
                    if(bFromDrive)
                    {
                        RangeParameters[GroupNO][ParaIndex].MinValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
                    }
                    else
                    {
                        RangeParameters[GroupNO][ParaIndex].MinValue = (6*(int)value).ToString();
                    }
					break;
    			default:
                    if(bRange) //For range parameters just use the converted parameters
					{
						if(bFromDrive)
						{
							RangeParameters[GroupNO][ParaIndex].MinValue = ((int)Convert.ToDouble(sValue, MainForm.us.NumberFormat)).ToString();
						}
						else
						{
							RangeParameters[GroupNO][ParaIndex].MinValue = ((int)value).ToString();
						}
					}
					break;
			}
			// A current value below the new minimum is raised to it, except that a current 0 on
			// P-10 or P-15 is kept even when the minimum is above 0.
			if( RangeParameters[GroupNO][ParaIndex].CurrentValue != null && 
                (int.Parse(RangeParameters[GroupNO][ParaIndex].CurrentValue) < int.Parse(RangeParameters[GroupNO][ParaIndex].MinValue)))
			{
				if(int.Parse(RangeParameters[GroupNO][ParaIndex].CurrentValue) == 0)
				{
					if(VAL_TO_SEC == iParam || 15 == iParam)
					{
						return;
					}
				}
				SetParameterCurrent(iParam, sValue, true, bTransmit);
            }
		}

        /// @brief 
        /// This routine is called from the main constructor
        /// It initializes all P00 parameters

        private void Initialize_P00(string PowerUnits, int Phase)
        {
            /* Set the units of P-00 for each parameter */
            UnitsP00[0] = "%";
            // Entry i is P00-(i+1): 0 and 1 are percentages, 2 the speed reference, 6..8 voltages
            // and temperature, 9..12 run times, 13 the switching frequency, and 14..16 the three
            // logs.
            UnitsP00[1] = "%";
            UnitsP00[2] = HZ;
            UnitsP00[6] = "V rms";
            UnitsP00[7] = "V DC";
            UnitsP00[8] = DEGC;
            UnitsP00[9] = HOUR;
            UnitsP00[10] = HOUR;
            UnitsP00[11] = HOUR;
            UnitsP00[12] = HOUR;
            UnitsP00[13] = "kHz";
            UnitsP00[14] = "V DC";
            UnitsP00[15] = DEGC;
            UnitsP00[16] = "A";



            /* Set up the array sizes for the P-00 parameters - 8 maximum */
            P00Data[0]  = new int[1];
            // Row lengths: P00-05 and P00-06 have no values, the three logs (P00-15..P00-17)
            // eight, P00-18 and P00-19 four words each, and all other rows one. Write_ParaSet_File
            // and Read_ParaSet_File walk these lengths, so changing one changes the file layout.
            P00Data[1]  = new int[1];
            P00Data[2]  = new int[1];
            P00Data[3]  = new int[1];
            P00Data[4]  = new int[0];
            P00Data[5]  = new int[0];
            P00Data[6]  = new int[1];
            P00Data[7]  = new int[1];
            P00Data[8]  = new int[1];
            P00Data[9]  = new int[1];
            P00Data[10] = new int[1];
            P00Data[11] = new int[1];
            P00Data[12] = new int[1];
            P00Data[13] = new int[1];
            P00Data[14] = new int[8];
            P00Data[15] = new int[8];
            P00Data[16] = new int[8];
            P00Data[17] = new int[4];
            P00Data[18] = new int[4];
            P00Data[19] = new int[1];

            // new int[] is already zero-filled; the loop makes the reset explicit.
            for (int i = 0; i < NUM_P00_PARAMS; i++)
            {
                for (int j = 0; j < P00Data[i].Length; j++)
                {
                    P00Data[i][j] = 0;
                }
            }

            // The defaults decode as size 1 230V, power 3 for three-phase or power 1 for
            // single-phase, with the HP bit clear. Callers that know the actual drive overwrite
            // this slot.
            if(3 == Phase)
            {
                P00Data[19][0] = 0x1203;
            }
            else
            {
                P00Data[19][0] = 0x1241;
            }
            // SetHP also sets powerUnit and adds bit 0x10 to the identifier just chosen.
            if(PowerUnits == Para_Drive.HP)
            {
                SetHP(true); //sets the HP format bit
            }
            
        }

		private void Initialize_LP_G1()
        {
            // P-05 Stop mode
            SetParameterDef(5, "0");
            // For list parameters SetParameterDef changes nothing; the DefaultIndex set below is
            // what counts.
            SetParameterMax(5, "2", false);
            SetParameterMin(5, "0", false);
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].ParameterList = new string[3]
			{
				"0: Ramp to stop (mains loss ride thro)",
				"1: Coast to stop",
				"2: Ramp to stop (Fast-Stop mode)"
			};
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].GroupNO = 1;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].ParaNO = 5;
            // Single-phase drives default P-05 to index 1 (coast to stop), three-phase drives to
            // index 0.
            if (IsSinglePhaseDrive()) 
            {
				ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].DefaultIndex = 1;
				ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].CurrentIndex = 1;
            }
			else
            {
				ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].DefaultIndex = 0;
                ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P105].CurrentIndex = 0;
            }

            // P-06 Energy optimiser
            SetParameterDef(6, "0");
            SetParameterMax(6, "1", false);
            SetParameterMin(6, "0", false);
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].ParameterList = new string[2] { "0: Disabled", "1:  Enabled"};
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].GroupNO = 1;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].ParaNO = 6;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].DefaultIndex = 0;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P106].CurrentIndex = 0;

            // P-12 Drive control mode
            SetParameterDef(12, "0");
            // Seven options, indices 0..6, in the order of the P-12 modes in the description text.
            SetParameterMax(12, "4", false);
            SetParameterMin(12, "0", false);
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].ParameterList = new string[7]
            {
                "0: Terminal control",
                "1: Keypad control (fwd only)",
                "2: Keypad control (fwd/rev)",
                "3: Modbus network control (internal ramp control)",
                "4: Modbus network control (Modbus ramp control)",
                "5: Enable PID control",
                "6: Enable PID control with analogue input summing"
            };
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].GroupNO = 1;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].ParaNO = 12;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].DefaultIndex = 0;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P112].CurrentIndex = 0;

            // P-13 Trip log
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P1130].ParameterList = new string[1] { "Trip log" };
            // P-13 itself is a one-entry heading. The logged trips live in slots 4..7, set up
            // below.
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P1130].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P1130].GroupNO = 1;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P1130].ParaNO = 13;
            ListParameters[(int)PD_G1.RN_G1][(int)LI_G1.P1130].DefaultIndex = 0;

            // P-13 the four most recent trips
            string[] tripCodes = {"No fault", "OI-b", "OL-br", "O-I", "I.t-trP", "PS-trP", "O-Volt", "U-Volt",
                                  "O-t", "U-t", "P-dEF", "E-triP", "SC-trP", "Ph-Ib", "P-LOSS", "SPIN-F"};
            // Each of the four trip slots gets its own copy of the 16 trip codes, prefixed with
            // the slot's position, e.g. "2 O-I" for index 3 of the second slot. ParaNO 131..134
            // are the numbers the list view tests to hide and format these rows. The slots are
            // read-only, and ReadDataFromDrive fills their indices from the packed P-13 value.
            for (int entry = 0; entry < 4; entry++)
            {
                int listIndex = (int)LI_G1.P1131 + entry;
                string[] tripList = new string[tripCodes.Length];
                for (int code = 0; code < tripCodes.Length; code++)
                {
                    tripList[code] = (entry + 1) + " " + tripCodes[code];
                }
                ListParameters[(int)PD_G1.RN_G1][listIndex].ParameterList = tripList;
                ListParameters[(int)PD_G1.RN_G1][listIndex].ReadOnly = true;
                ListParameters[(int)PD_G1.RN_G1][listIndex].GroupNO = 1;
                ListParameters[(int)PD_G1.RN_G1][listIndex].ParaNO = 131 + entry;
                ListParameters[(int)PD_G1.RN_G1][listIndex].DefaultIndex = 0;
            }
        }

        private void Initialize_LP_G2()
        {
            // Option arrays are copied out of the ArrayLists filled by Initialize_Drives.
            // Initialize_Drives must therefore run first, and this method has to run again after
            // those lists change, as Read_ParaSet_File does.
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P202].ParameterList = (string[])(m_csaP16.ToArray(typeof(string)));
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P202].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P202].GroupNO = 2;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P202].ParaNO = (int)PN_G2.P202;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P202].DefaultIndex = 0;

            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].ParameterList = (string[])(m_csaP17.ToArray(typeof(string)));
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].GroupNO = 2;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].ParaNO = (int)PN_G2.P203;
            // The P-17 default index depends on the identifier. Size 3, or voltage nibble above 2
            // (400V and up), gives index 1 (8kHz); 110V and 230V give index 3 (16kHz). For example
            // 0x1203 is size 1 with nibble 2, so 16kHz.
            if ((P00Data[19][0] & 0xF000) == 0x3000) //Special case for drive Size #3
            {
                ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].DefaultIndex = 1; //P-17 = 8kHz when drive size 3
            }
            else //Any other drive size
            {
                if ((P00Data[19][0] & 0x0F00) > 0x200) //400V and higher voltage drives
                {
                    ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].DefaultIndex = 1;
                }
                else // 110V and 230V drives
                {
                    ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P203].DefaultIndex = 3; //P-17 = 16kHz
                }
            }
            // P-30 defaults to index 1, "Auto-0".
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P216].ParameterList = (string[])(m_csaP30.ToArray(typeof(string)));
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P216].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P216].GroupNO = 2;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P216].ParaNO = (int)PN_G2.P216;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P216].DefaultIndex = 1; //P-30

            // Index 0 is the non-Modbus option and 1..5 are the Modbus rates. WriteDataToDrive
            // sends index+1 in bits 8-11 of P-36, and ReadDataFromDrive subtracts that 1 again.
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222B].ParameterList = new string[]
            {
                "Optibus",
                "Mbus:9k6",
                "Mbus:19k2",
                "Mbus:38k4",
                "Mbus:57k6",
                "Mbus:115k",
            };
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222B].DefaultIndex = 0;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222B].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222B].GroupNO = 2;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222B].ParaNO = (int)PN_G2.P222B;

            // Index 0 disables the comms trip, 1..4 trip and 5..8 ramp; the default 4 is "t
            // 3000ms". The index travels in bits 12-15 of P-36.
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222C].ParameterList = new string[]
            {
                "0 (no trip)",
                "t 30ms",
                "t 100ms",
                "t 1000ms",
                "t 3000ms",
                "r 30ms",
                "r 100ms",
                "r 1000ms",
                "r 3000ms",
            };
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222C].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222C].GroupNO = 2;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222C].ParaNO = (int)PN_G2.P222C;
            ListParameters[(int)PD_G1.RN_G2][(int)LI_G2.P222C].DefaultIndex = 4;
        }

        private void Initialize_LP_G3()
        {
            // Six second-analog-input formats for P-47, which sits at ParaNO 7 in group 3.
            ListParameters[(int)PD_G1.RN_G3][(int)LI_G3.P307].ParameterList = new string[6]
            {
                "0 - 10V",
                "0 - 20mA",
                "4 - 20mA (trip)",
                "4 - 20mA (ramp to preset speed 1)",
                "20 - 4mA (trip)",
                "20 - 4mA (ramp to preset speed 1)",
            };
            // SetParameterDef changes nothing for a list parameter; DefaultIndex below sets the
            // default.
            SetParameterDef(47, "0");
            ListParameters[(int)PD_G1.RN_G3][(int)LI_G3.P307].ReadOnly = false;
            ListParameters[(int)PD_G1.RN_G3][(int)LI_G3.P307].GroupNO = 3;
            ListParameters[(int)PD_G1.RN_G3][(int)LI_G3.P307].ParaNO = 7;
            ListParameters[(int)PD_G1.RN_G3][(int)LI_G3.P307].DefaultIndex = 0;
        }

        private void Initialize_LP_G4()
        {
        }

        /// <summary>
        /// Order matters: group 2 reads the P-01, P-07 and P-09 defaults set in group 1. The start
        /// flag is not passed on, and the base version runs last with false.
        /// </summary>
        public override void Initialize_RangeParameter(bool start)
        {
		    // Electricity
			Initialize_RP_G1();

            // Control Mode
			Initialize_RP_G2();

            // Other function settings
			Initialize_RP_G3();

            // Relative to communication
			Initialize_RP_G4();

			base.Initialize_RangeParameter(false);
        }

        private void Initialize_RP_G1()
        {
            int Decimal, Boundary;

            // Each parameter gets Decimal and Boundary before its limits and default, because
            // those setters scale by 10^Decimal. While P-10's current value is null or 0, the
            // speed setters use the Hz×60 conversion.
            RangeParameters[0][0].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(1, Decimal);
            SetParameterBoundary(1, Boundary);
            // P-01 is limited to 120 Hz on single-phase drives and to 250 (kW) or 300 (HP)
            // otherwise. The limit is stored as Hz×60, so 250 becomes 15000.
            if (IsSinglePhaseDrive())
            {
                SetParameterMax(1, "120", false);
            }
            else
            {
                SetParameterMax(1, (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "250" : "300", false);
            }
            SetParameterMin(1, "0", false);
            SetParameterDef(1, (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50" : "60");
            RangeParameters[0][0].GroupNO = 1;
            RangeParameters[0][0].ParaNO = 1; //P-01

            RangeParameters[0][1].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(2, Decimal);
            SetParameterBoundary(2, Boundary);
            // P-02's maximum is P-01's default as display text, e.g. "50.0" for a kW set.
            SetParameterMax(2, GetParameterStringDefault(1, false), false);
            if (IsSinglePhaseDrive())
            {
                // Single-phase drives keep P-02 at 35 Hz or above.
                SetParameterMin(2, "35", false);
                SetParameterDef(2, "35");
            }
            else
            {
                SetParameterMin(2, "0",  false);
                SetParameterDef(2, "0");
            }
            RangeParameters[0][1].GroupNO = 1;
            RangeParameters[0][1].ParaNO = 2; //P-02

            RangeParameters[0][2].ParameterUnit = "s";
            Decimal = 2;
            Boundary = 2;
            SetParameterDecimal(3, Decimal);
            SetParameterBoundary(3, Boundary);
            // Ramp times run 0..600 s with two decimals, stored as 0..60000; the default of 5 s is
            // stored as 500.
            SetParameterMax(3, "600", false);
            SetParameterMin(3, "0", false);
            SetParameterDef(3, "5");
            RangeParameters[0][2].GroupNO = 1;
            RangeParameters[0][2].ParaNO = 3; //P-03

            RangeParameters[0][3].ParameterUnit = "s";
            Decimal = 2;
            Boundary = 2;
            SetParameterDecimal(4, Decimal);
            SetParameterBoundary(4, Boundary);
            SetParameterMax(4, "600", false);
            SetParameterMin(4, "0", false);
            SetParameterDef(4, "5");
            RangeParameters[0][3].GroupNO = 1;
            RangeParameters[0][3].ParaNO = 4; //P-04

            RangeParameters[0][4].ParameterUnit = "V";
            Decimal = 0;
            Boundary = 0;
            SetParameterDecimal(7, Decimal);
            SetParameterBoundary(7, Boundary);
            string valDefault = "0";
            string valMax = "0";

            // The rated-voltage default and limit come from the voltage nibble of the identifier;
            // 0x1203 has nibble 2, giving default 230 and maximum 250.
            switch (((P00Data[19][0] & 0x0F00) / 0x0100))
            {
                case 0: case 1:
                    valDefault = "110";
                    valMax = "250";
                    break;

                case 2:
                    valDefault = "230";
                    valMax = "250";
                    break;

                case 3:
                    valDefault = "400";
                    valMax = "500";
                    break;

                case 4:
                    valDefault = "460";
                    valMax = "500";
                    break;
                
                case 5:
                    valDefault = "525";
                    valMax = "600";
                    break;

                case 6:
                    valDefault = "575";
                    valMax = "600";
                    break;

                default: 
                    MessageBox.Show("Unknown drive voltage in Initialize_RP_G1() P-07");
                    break;
            }
            SetParameterMax(7, valMax, false);
            SetParameterMin(7, "20", false);
            SetParameterDef(7, valDefault);
            RangeParameters[0][4].GroupNO = 1;
            RangeParameters[0][4].ParaNO = 7; //P-07

            RangeParameters[0][5].ParameterUnit = "A";
            Decimal = 1;            
            Boundary = 0;
            SetParameterDecimal(8, Decimal);
            SetParameterBoundary(8, Boundary);
            string valMax08 = "0";
            // P-08's maximum depends on the exact identifier. Masking with 0xFF2F drops bits 0x10
            // (HP), 0x40 and 0x80, so 0x1241 is looked up as 0x1201 and gives 4.3 A.
            if (IsSinglePhaseDrive())
            {
                switch (P00Data[19][0] & 0xFF2F) // Mask the power unit bits to check these cases
                {
                    case 0x1000:
                    case 0x1202:
                        valMax08 = "7.0";
                        break;
                    case 0x1201:
                        valMax08 = "4.3";
                        break;
                    case 0x2000:
                    case 0x2201:
                        valMax08 = "10.5";
                        break;
                    default:
                        MessageBox.Show("Unknown 1 phase drive code in Initialize_RP_G1() P-08");
                        break;
                }
            }
            else //Three phase
            {
                int driveCode08 = P00Data[19][0];
                // 460V identifiers use the 400V rows: 0x2405 becomes 0x2305 and gives 4.1 A.
                if ((driveCode08 & 0x0F00) == 0x0400) // 460V drives use the 400V ratings
                {
                    driveCode08 = (driveCode08 & 0xF0FF) + 0x0300;
                }
                switch (driveCode08 & 0xFF2F) // Mask the power unit bits to check these cases
                {
                    case 0x1000:
                    case 0x1202:
                        valMax08 = "2.3";
                        break;
                    case 0x1001:
                    case 0x1203:
                    case 0x2201:
                        valMax08 = "4.3";
                        break;
                    case 0x1204:
                    case 0x2202:
                        valMax08 = "7.0";
                        break;
                    case 0x1305:
                    case 0x2304:
                        valMax08 = "2.2";
                        break;
                    case 0x1306:
                    case 0x2305:
                        valMax08 = "4.1";
                        break;
                    case 0x2000:
                    case 0x2306:
                        valMax08 = "5.8";
                        break;
                    case 0x2203:
                        valMax08 = "10.5";
                        break;
                    case 0x2307:
                        valMax08 = "9.5";
                        break;
                    case 0x3200:
                    case 0x3302:
                        valMax08 = "18.0";
                        break;
                    case 0x3204:
                        valMax08 = "15.0";
                        break;
                    case 0x3301:
                        valMax08 = "14.0";
                        break;
                    case 0x3303:
                        valMax08 = "24.0";
                        break;
    				default:
                        MessageBox.Show("Unknown 3 phase drive code in Initialize_RP_G1() P-08");
                        break;
                }
            }

			// The minimum is a quarter of the maximum, rounded down to 0.1 A: 4.3 → 43 →
			// floor(10.75) = 10 → "1.0".
			System.Double Imax = Double.Parse(valMax08, MainForm.us.NumberFormat) * 10;
			double Imin = System.Math.Floor(Imax/4);
			string strMin = String.Format(MainForm.us.NumberFormat, "{0:F1}", Imin/10);
            SetParameterMax(8, valMax08, false);
            SetParameterMin(8, strMin, false);
            SetParameterDef(8, valMax08);
            RangeParameters[0][5].GroupNO = 1;
            RangeParameters[0][5].ParaNO = 8; //P-08

            RangeParameters[0][7].ParameterUnit = Para_Drive.RPM; //P10
            RangeParameters[0][6].ParameterUnit = Para_Drive.HZ;
            Decimal = 0;
            Boundary = 0;
            SetParameterDecimal(9, Decimal);
            SetParameterBoundary(9, Boundary);
            // P-09 gets a current value now (50 or 60), so later code sees a rated frequency.
            // Setting it also recomputes Pfactor, which leaves the factor unchanged while P-10
            // reads 0.
            SetParameterCurrent(9, (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50" : "60", false, false);
            SetParameterMax(9, "500", false);
            SetParameterMin(9, "25", false);
            SetParameterDef(9, (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50" : "60");
            RangeParameters[0][6].GroupNO = 1;
            RangeParameters[0][6].ParaNO = 9; //P-09

            RangeParameters[0][7].ParameterUnit = Para_Drive.RPM;
            Decimal = 0;
            Boundary = 0;
            SetParameterDecimal(VAL_TO_SEC, Decimal);
            SetParameterBoundary(VAL_TO_SEC, Boundary);
            // P-10 is an rpm value of 0..3000 with default 0, the value that selects Hz display.
            SetParameterMax(VAL_TO_SEC, "3000", false);
            SetParameterMin(VAL_TO_SEC, "0", false);
            SetParameterDef(VAL_TO_SEC, "0");
            RangeParameters[0][7].GroupNO = 1;
            RangeParameters[0][7].ParaNO = VAL_TO_SEC; //P-10
            

            RangeParameters[0][8].ParameterUnit = "%";
            Decimal = 1;
            Boundary = 0;
            SetParameterDecimal(11, Decimal);
            SetParameterBoundary(11, Boundary);
            // Single-phase boost is 0..100% with default 20%. Three-phase boost is 0..25%, with a
            // default taken from the tables below.
            if (IsSinglePhaseDrive())
            {
                SetParameterMax(11, "100.0", false);
                SetParameterMin(11, "0.0", false);
                SetParameterDef(11, "20.0");
            }
            else
            {
                SetParameterMax(11, "25.0", false);
                SetParameterMin(11, "0.0", false);
                int[] Decade1P = { 30, 30, 30, 30, 30, 30, 30 };
                int[] Decade3PSmall = { 40, 40, 40, 35, 45, 40, 35, 30 };
                int[] Decade3PLarge = { 30, 30, 30, 30, 30 };
                // The size nibble picks the table and the power nibble the entry, and the entry is
                // in tenths: 0x1203 → size 1, power 3 → 30 → "3.0". A power nibble past the end of
                // the table throws IndexOutOfRangeException.
                int DRIVE_SIZE_INDEX = (P00Data[19][0] & 0xF000) / 0x1000;
                int POWER_INFOR_INDEX = (P00Data[19][0] & 0x000F);

                int[] CurrentDecade;
                switch (DRIVE_SIZE_INDEX)
                {
                    case 0x01:                                      // SIZE_INDEX_S1
                        CurrentDecade = Decade1P;
                        break;
                    case 0x02:                                      // SIZE_INDEX_S2
                        CurrentDecade = Decade3PSmall;
                        break;
                    case 0x03:                                      // SIZE_INDEX_S3
                        CurrentDecade = Decade3PLarge;
                        break;
                    default:
                        CurrentDecade = Decade3PSmall;
                        MessageBox.Show("Invalid drive size while setting P-11");
                        break;
                }


                int currentLimit = CurrentDecade[POWER_INFOR_INDEX];
                string tempString = String.Format(MainForm.us.NumberFormat, "{0:f1}", currentLimit/10.0);
                SetParameterDef(11, tempString);
            } //End 3 phase
            RangeParameters[0][8].GroupNO = 1;
            RangeParameters[0][8].ParaNO = 11; //P-11

            RangeParameters[0][9].ParameterUnit = null;
            Decimal = 0;
            Boundary = 0;
            SetParameterDecimal(14, Decimal);
            SetParameterBoundary(14, Boundary);
            SetParameterMax(14, "9999", false);
            SetParameterMin(14, "0", false);
            // The default 101 equals P-37's default, so a fresh set passes the P-14 = P-37 access
            // test.
            SetParameterDef(14, "101");
            RangeParameters[0][9].GroupNO = 1;
            RangeParameters[0][9].ParaNO = 14; //P-14
        }


        private void Initialize_RP_G2()
        {
            RangeParameters[1][0].ParameterUnit = null;
            // P-15, the digital input function, is an integer 0..12.
            SetParameterMax(15, "12", false);
            SetParameterMin(15, "0", false);
            SetParameterDef(15, "0");
            RangeParameters[1][0].GroupNO = 2;
            RangeParameters[1][0].ParaNO = 1; //P-15

            RangeParameters[1][1].ParameterUnit = null;
            SetParameterMax(18, "7", false);
            SetParameterMin(18, "0", false);
            SetParameterDef(18, "1");
            RangeParameters[1][1].GroupNO = 2;
            RangeParameters[1][1].ParaNO = 4; //P-18

            RangeParameters[1][2].ParameterUnit = "%";
            int Decimal = 1;
            int Boundary = 4;
            SetParameterDecimal(19, Decimal);
            SetParameterBoundary(19, Boundary);
            // P-19, the relay limit used for P-18 = 4..7, runs 0..200.0% and is stored as 0..2000.
            SetParameterMax(19, "200", false);
            SetParameterMin(19, "0", false);
            SetParameterDef(19, "100");
            RangeParameters[1][2].GroupNO = 2;
            RangeParameters[1][2].ParaNO = 5; //P-19

            RangeParameters[1][3].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(20, Decimal);
            SetParameterBoundary(20, Boundary);
            // The presets P-20..P-23 range over plus and minus P-01's default speed. The P-01
            // branch of SetParameterCurrent updates these limits when P-01 changes.
            SetParameterMax(20, GetParameterStringDefault(1, false), false);
            SetParameterMin(20, "-"+GetParameterStringDefault(1, false), false);
            SetParameterDef(20, "0");
            RangeParameters[1][3].GroupNO = 2;
            RangeParameters[1][3].ParaNO = 6; //P-20

            RangeParameters[1][4].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(21, Decimal);
            SetParameterBoundary(22, Boundary);
            SetParameterMax(21, GetParameterStringDefault(1, false), false);
            SetParameterMin(21, "-"+GetParameterStringDefault(1, false), false);
            SetParameterDef(21, "0");
            RangeParameters[1][4].GroupNO = 2;
            RangeParameters[1][4].ParaNO = 7; //P-21

            RangeParameters[1][5].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(22, Decimal);
            SetParameterBoundary(22, Boundary);
            SetParameterMax(22, GetParameterStringDefault(1, false), false);
            SetParameterMin(22, "-"+GetParameterStringDefault(1, false), false);
            SetParameterDef(22, "0");
            RangeParameters[1][5].GroupNO = 2;
            RangeParameters[1][5].ParaNO = 8; //P-22

            RangeParameters[1][6].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(23, Decimal);
            SetParameterBoundary(23, Boundary);
            SetParameterMax(23, GetParameterStringDefault(1, false), false);
            SetParameterMin(23, "-"+GetParameterStringDefault(1, false), false);
            SetParameterDef(23, "0");
            RangeParameters[1][6].GroupNO = 2;
            RangeParameters[1][6].ParaNO = 9; //P-23

            RangeParameters[1][7].ParameterUnit = "s";
            Decimal = 2;
            Boundary = 1;
            SetParameterDecimal(24, Decimal);
            SetParameterBoundary(24, Boundary);
            // P-24 allows 0..25 s, stored with two decimals as 0..2500.
            SetParameterMax(24, "25", false);
            SetParameterMin(24, "0.0", false);
            SetParameterDef(24, "0");
            RangeParameters[1][7].GroupNO = 2;
            RangeParameters[1][7].ParaNO = 10; //P-24

            RangeParameters[1][8].ParameterUnit = null;
            SetParameterMax(25, "9", false);
            SetParameterMin(25, "0", false);
            // P-25 takes values 0..9 and defaults to 8.
            SetParameterDef(25, "8");
            RangeParameters[1][8].GroupNO = 2;
            RangeParameters[1][8].ParaNO = 11; //P-25

            RangeParameters[1][9].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(26, Decimal);
            SetParameterBoundary(26, Boundary);
            // The skip band P-26 and skip frequency P-27 are bounded by P-01's default.
            SetParameterMax(26, GetParameterStringDefault(1, false), false);
            SetParameterMin(26, "0", false);
            SetParameterDef(26, "0");
            RangeParameters[1][9].GroupNO = 2;
            RangeParameters[1][9].ParaNO = 12; //P-26

            RangeParameters[1][(int)RI_G2.P213].ParameterUnit = Para_Drive.HZ; //P27
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(27, Decimal);
            SetParameterBoundary(27, Boundary);
            SetParameterMax(27, GetParameterStringDefault(1, false), false);
            SetParameterMin(27, "0", false);
            SetParameterDef(27, "0");
            RangeParameters[1][(int)RI_G2.P213].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P213].ParaNO = 13; //P-27

            RangeParameters[1][11].ParameterUnit = "";
            // P-28 is bounded by the P-07 default rated voltage.
            SetParameterMax(28, GetParameterStringDefault(7, false), false);
            SetParameterMin(28, "0", false);
            SetParameterDef(28, "0");
            RangeParameters[1][11].GroupNO = 2;
            RangeParameters[1][11].ParaNO = 14; //P-28

            RangeParameters[1][12].ParameterUnit = Para_Drive.HZ;
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(29, Decimal);
            SetParameterBoundary(29, Boundary);
            // P-29 is bounded by the P-09 default frequency.
            SetParameterMax(29, GetParameterStringDefault(9, false), false);
            SetParameterMin(29, "0", false);
            SetParameterDef(29, "0.0");
            RangeParameters[1][12].GroupNO = 2;
            RangeParameters[1][12].ParaNO = 15; //P-29

            RangeParameters[1][13].ParameterUnit = "";
            SetParameterMax(31, "3", false);
            SetParameterMin(31, "0", false);
            SetParameterDef(31, "1");
            RangeParameters[1][13].GroupNO = 2;
            RangeParameters[1][13].ParaNO = 17; //P-31

            // P-32 depends on the phase count: on single-phase drives it is a whole-Hz frequency
            // bounded by P-09, on three-phase drives a time of 0..25.0 s.
            if (IsSinglePhaseDrive())
            {
                RangeParameters[1][14].ParameterUnit = Para_Drive.HZ;
                Decimal = 0;
                SetParameterDecimal(32, Decimal);
                SetParameterMax(32, GetParameterStringDefault(9, false), false);
                SetParameterMin(32, "0", false);
                SetParameterDef(32, "0");
            }
            else
            {
                RangeParameters[1][14].ParameterUnit = "s";
                Decimal = 1;
                SetParameterDecimal(32, Decimal);
                SetParameterMax(32, "25", false);
                SetParameterMin(32, "0", false);
                SetParameterDef(32, "0");
            }
            RangeParameters[1][14].GroupNO = 2;
            RangeParameters[1][14].ParaNO = 18; //P-32

            // P-33 is 0.5..25.0 s with default 5 on single-phase drives, and 0..1 otherwise.
            if (IsSinglePhaseDrive())
            {
                Decimal = 1;
                RangeParameters[1][15].ParameterUnit = "s";
                SetParameterDecimal(33, Decimal);
                SetParameterMax(33, "25", false);
                SetParameterMin(33, "0.5", false);
                SetParameterDef(33, "5");
                RangeParameters[1][15].GroupNO = 2;
                RangeParameters[1][15].ParaNO = 19; //P-33
            }
            else
            {
                Decimal = 0;
                RangeParameters[1][15].ParameterUnit = null;
                SetParameterDecimal(33, Decimal);
                SetParameterMax(33, "1", false);
                SetParameterMin(33, "0", false);
                SetParameterDef(33, "0");
                RangeParameters[1][15].GroupNO = 2;
                RangeParameters[1][15].ParaNO = 19; //P-33
            }

            RangeParameters[1][16].ParameterUnit = null;
            // Size 1 drives get a P-34 maximum of 0, so any brake chopper value above 0 is out of
            // range for them.
            if ((P00Data[19][0] & 0xF000) == 0x1000)                        // SIZE_INDEX_S1
            {
                SetParameterMax(34, "0", false);
            }
            else
            {
                SetParameterMax(34, "2", false);
            }
            SetParameterMin(34, "0", false);
            SetParameterDef(34, "0");
            RangeParameters[1][16].GroupNO = 2;
            RangeParameters[1][16].ParaNO = 20; //P-34

            RangeParameters[1][17].ParameterUnit = "%";
            Decimal = 1;
            Boundary = 0;
            SetParameterDecimal(35, Decimal);
            SetParameterBoundary(35, Boundary);
            SetParameterMax(35, "500", false);
            SetParameterMin(35, "0", false);
            SetParameterDef(35, "100");
            RangeParameters[1][17].GroupNO = 2;
            RangeParameters[1][17].ParaNO = 21; //P-35

            RangeParameters[1][18].ParameterUnit = null;
            // P-36 is the address 0..63 here. The baud rate and comms trip are the list fields 361
            // and 362.
            SetParameterMax(36, "63", false);
            SetParameterMin(36, "0", false);
            SetParameterDef(36, "1");
            RangeParameters[1][18].GroupNO = 2;
            RangeParameters[1][18].ParaNO = 22; //P-36

            RangeParameters[1][(int)RI_G2.P223].ParameterUnit = null;
            Decimal = 0;
            Boundary = 0;
            SetParameterDecimal(37, Decimal);
            SetParameterBoundary(37, Boundary);
            SetParameterMax(37, "9999", false);
            SetParameterMin(37, "0", false);
            // The default 101 matches P-14's default.
            SetParameterDef(37, "101");
            RangeParameters[1][(int)RI_G2.P223].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P223].ParaNO = 25; //P-37

            RangeParameters[1][20].ParameterUnit = null;
            SetParameterMax(38, "1", false);
            SetParameterMin(38, "0", false);
            SetParameterDef(38, "0");
            RangeParameters[1][20].GroupNO = 2;
            RangeParameters[1][20].ParaNO = 26; //P-38

            RangeParameters[1][21].ParameterUnit = "%";
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(39, Decimal);
            SetParameterBoundary(39, Boundary);
            // P-39 is an offset of ±500.0%, stored as ±5000.
            SetParameterDef(39, "0.0");
            SetParameterMax(39, "500.0", false);
            SetParameterMin(39, "-500.0", false);
            RangeParameters[1][21].GroupNO = 2;
            RangeParameters[1][21].ParaNO = 27; //P-39

            RangeParameters[1][22].ParameterUnit = null;
            Decimal = 3;
            Boundary = 4;
            // P-40 has three decimals, so 6.000 is stored as 6000. Its current value is forced to
            // "0" here.
            SetParameterDecimal(40, Decimal);
            SetParameterBoundary(40, Boundary);
            SetParameterDef(40, "0");
            SetParameterMax(40, "6.000", false);
            SetParameterMin(40, "0.000", false);
            RangeParameters[1][22].CurrentValue = "0";
            RangeParameters[1][22].GroupNO = 2;
            RangeParameters[1][22].ParaNO = 28; //P-40
        }

        private void Initialize_RP_G3()
        {
            RangeParameters[2][0].ParameterUnit = "";
            int Decimal = 1;
            int Boundary = 4;
            SetParameterDecimal(41, Decimal);
            SetParameterBoundary(41, Boundary);
            // PI gain and time constant run 0..30.0 with default 1.0, which is stored as 10.
            SetParameterMax(41, "30.0", false);
            SetParameterMin(41, "0.0", false);
            SetParameterDef(41, "1.0");
            RangeParameters[2][0].GroupNO = 3;
            RangeParameters[2][0].ParaNO = 1; //P-41

            RangeParameters[2][1].ParameterUnit = "s";
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(42, Decimal);
            SetParameterBoundary(42, Boundary);
            SetParameterMax(42, "30.0", false);
            SetParameterMin(42, "0.0", false);
            SetParameterDef(42, "1.0");
            RangeParameters[2][1].GroupNO = 3;
            RangeParameters[2][1].ParaNO = 2; //P-42

            RangeParameters[2][2].ParameterUnit = "";
            // P-43, P-44 and P-46 are kept as small integer ranges of 0..1, 0..1 and 0..2.
            SetParameterMax(43, "1", false);
            SetParameterMin(43, "0", false);
            SetParameterDef(43, "0");
            RangeParameters[2][2].GroupNO = 3;
            RangeParameters[2][2].ParaNO = 3; //P-43

            RangeParameters[2][3].ParameterUnit = "";
            SetParameterMax(44, "1", false);
            SetParameterMin(44, "0", false);
            SetParameterDef(44, "0");
            RangeParameters[2][3].GroupNO = 3;
            RangeParameters[2][3].ParaNO = 4; //P-44

            RangeParameters[2][4].ParameterUnit = "%";
            Decimal = 1;
            Boundary = 4;
            SetParameterDecimal(45, Decimal);
            SetParameterBoundary(45, Boundary);
            SetParameterMax(45, "100", false);
            SetParameterMin(45, "0.0", false);
            SetParameterDef(45, "0.0");
            RangeParameters[2][4].GroupNO = 3;
            RangeParameters[2][4].ParaNO = 5; //P-45

            RangeParameters[2][5].ParameterUnit = "";
            SetParameterMax(46, "2", false);
            SetParameterMin(46, "0", false);
            SetParameterDef(46, "0");
            RangeParameters[2][5].GroupNO = 3;
            RangeParameters[2][5].ParaNO = 6; //P-46
        }

        private void Initialize_RP_G4()
        {
     
        }

        public override void Initialize_ListParameter(bool start)
        {
            // Initialize_Drives must have filled the option lists before Initialize_LP_G2 copies
            // them. The base version runs last with start = false.
            Initialize_LP_G1();
            Initialize_LP_G2();
            Initialize_LP_G3();
            Initialize_LP_G4();

            base.Initialize_ListParameter(false);
        }

        
        // @brief  Initialize the describing parameters about number of functional parameters of 
		// all the set which will be display in GUI.

        private void Initialize_NecessaryVariables()
        {

            /**************************************************************************************
            							ID Information
            **************************************************************************************/
            ParaSetInformation.DriveType = OptiStore.DriveType.E2_Default; // Doesn't exist for E2

            int i;

            // Para_Reserved is rebuilt, with row 0 following the single-phase flag as in
            // SetSinglePhaseDrive. In both constructors the flag is still false here, and
            // SetSinglePhaseDrive corrects the row afterwards.
            Para_Reserved[0] = new int[1] {IsSinglePhaseDrive() ? 0x06: -1};
            Para_Reserved[1] = new int[1]{-1};
            Para_Reserved[2] = new int[1] {-1};
            Para_Reserved[3] = new int[1] {-1};

            // Per-group counts of range, list and all parameters. Number_AP is the sum of the
            // other two (10+8 = 18, 23+5 = 28, 6+1 = 7), the row counts that the GUI mappings and
            // the 53-row list view rely on.
            Number_RP = new int[]{0x000A, 0x0017, 0x0006, 0x0000 };
            Number_LP = new int[]{0x0008, 0x0005, 0x0001, 0x0000 };
            Number_AP = new int[]{0x0012, 0x001C, 0x0007, 0x0000, 0x0000, 0x0000, 0x0000 };
            // The built-in text is parsed once here. The descriptions of groups 0..3, the 19 trip
            // texts and the 20 P00 texts are copied, and the last two into both their current and
            // default arrays.
            ImportLangText langText = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
            for (i = 0; i < 4; i++)
            {
				LangShortDescription_Default[i] = langText.Get_ShortDescription(i);
				LangLongDescription_Default[i] = langText.Get_LongDescription(i);
				LangShortDescriptionSinglePhase_Default[i] = langText.Get_ShortDescriptionSinglePhase(i);
				LangLongDescriptionSinglePhase_Default[i] = langText.Get_LongDescriptionSinglePhase(i);
			}

            LangErrorCodeTextDefault = new string[NUM_ERRORS];
            LangErrorCodeText = new string[NUM_ERRORS];
            for (i = 0; i < NUM_ERRORS; i++)
            {
                LangErrorCodeTextDefault[i] = langText.Get_ErrorDescription(i);
			    LangErrorCodeText[i] = LangErrorCodeTextDefault[i];
			}
            for (i = 0; i < NUM_P00_PARAMS; i++)
            {
                LangShortDescription_P00[i] = langText.Get_ShortDescriptionP00(i);
                LangShortDescription_P00_Default[i] = LangShortDescription_P00[i];
                LangLongDescription_P00[i] = langText.Get_LongDescriptionP00(i);
                LangLongDescription_P00_Default[i] = LangLongDescription_P00[i];
            }
            // The option lists are built for the identifier that Initialize_P00 set just before.
            Initialize_Drives();
        }

        ////////
        /// @brief 
        ///     Adds a drive to the list of drives, only if space is available
        ////        
        private bool AddDriveToList(string powerKW, string powerHP, int inputPhases, int outputPhases,
                                    string currentRating, int size, int driveCode, int voltage, int hvac)
        {
            //check for space in arrays
            if (m_iDriveDataIndex >= MAX_DIFF_DRIVE_DATA)
            {
                // Returns false without storing anything once all MAX_DIFF_DRIVE_DATA (50) slots
                // are used.
                return false;
            }

            //puts the drive information in a struct
            m_sddaDriveData[m_iDriveDataIndex].currentRating = currentRating;
            m_sddaDriveData[m_iDriveDataIndex].driveCode = driveCode;
            m_sddaDriveData[m_iDriveDataIndex].inputPhases = inputPhases;
            m_sddaDriveData[m_iDriveDataIndex].outputPhases = outputPhases;
            m_sddaDriveData[m_iDriveDataIndex].powerHP = powerHP;
            m_sddaDriveData[m_iDriveDataIndex].powerKW = powerKW;
            m_sddaDriveData[m_iDriveDataIndex].size = size;
            m_sddaDriveData[m_iDriveDataIndex].voltage = voltage;
            m_sddaDriveData[m_iDriveDataIndex].hvac = hvac;

            string powerStr; //temp string for data string
            int printVoltage;

            // A kW text such as "0.75kW 230V 3 phase output" goes into the one- or three-phase
            // list according to outputPhases.
            powerStr = (powerKW) + "kW " + voltage + "V " + outputPhases + " phase output";
            if (1 == outputPhases)
                m_csaP40kW1P.Add(powerStr);
            else
                m_csaP40kW3P.Add(powerStr);
			// The HP text shows 400V drives as 460V.
			if(400 == voltage)
			{
				printVoltage = 460;
			}
			else
			{
				printVoltage = voltage;
			}
            powerStr = (powerHP) + "kW " + printVoltage + "V " + outputPhases + " phase output";
            if (1 == outputPhases)
                m_csaP40HP1P.Add(powerStr);
            else
                m_csaP40HP3P.Add(powerStr);
            m_iDriveDataIndex++; //moves to next drive
            return true;
        }

        ////////
        /// @brief 
        ///     Sets up the option lists for P-16, P-17 and P-30 and clears the drive data lists.
        ////
        private void Initialize_Drives()
        {
            // The seven P-16 analog formats, in index order.
            m_csaP16.Clear();
            m_csaP16.Insert(0, "0 - 10V");
            m_csaP16.Insert(1, "0 - 10V (bipolar speed)");
            m_csaP16.Insert(2, "0 - 20mA");
            m_csaP16.Insert(3, "4 - 20mA (trip)");
            m_csaP16.Insert(4, "4 - 20mA (ramp to preset speed 1)");
            m_csaP16.Insert(5, "20 - 4mA (trip)");
            m_csaP16.Insert(6, "20 - 4mA (ramp to preset speed 1)");

            // represents the options to select for P17 in kHz
            m_csaP17Array[0].Clear();
            m_csaP17Array[1].Clear();
            m_csaP17Array[2].Clear();

			m_csaP17Array[0].Insert(0,"4kHz");
            m_csaP17Array[0].Insert(1,"8kHz");
            m_csaP17Array[0].Insert(2,"12kHz");
            m_csaP17Array[0].Insert(3,"16kHz");
            m_csaP17Array[0].Insert(4,"24kHz");
            // Size 3 identifiers get five P-17 options (4..24kHz), all others also 32kHz. An index
            // therefore names the same frequency on every size.
            if ((P00Data[19][0] & 0xF000) != 0x3000)
            {
                m_csaP17Array[0].Insert(5,"32kHz"); // not available on Size #3 drives
            }

            // add the required list to the parent parameter (P17)
            m_csaP17 = m_csaP17Array[0];

            // P-30 options: Edge-r, Auto-0 and Auto-1..Auto-5.
            m_csaP30.Clear();
            m_csaP30.Insert(0, "Edge-r");
            m_csaP30.Insert(1, "Auto-0");
            m_csaP30.Insert(2, "Auto-1");
            m_csaP30.Insert(3, "Auto-2");
            m_csaP30.Insert(4, "Auto-3");
            m_csaP30.Insert(5, "Auto-4");
            m_csaP30.Insert(6, "Auto-5");

            // The drive data list starts empty again, and the four power-text lists are cleared
            // with it.
            m_iDriveDataIndex = 0;

            m_csaP40kW1P.Clear();
            m_csaP40kW3P.Clear();
            m_csaP40HP1P.Clear();
            m_csaP40HP3P.Clear();
        }

        /// <summary>
        /// Empty override; calls have no effect for this parameter set.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
        }

        /// <summary>
        /// Empty; ModifyParaSet calls it before reading a range value back.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
        }

        public override string Get_P109Value()
        {
            // DataSet position (0, 6) is P-09.
            return ReadRangePara_Current_DV(0, 6);
        }

        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            // Re-applies a parameter's current value through SetParameterCurrent so that its
            // propagation runs. Range values are read back as display text, and list values as the
            // selected index.
            int ParaNO = 0;
            string sTemp = "";
            if(RangeParaType)
            {
                Get_E2ParaIndexFromDS(RangeParaType, GroupIndex, ParaIndex, ref ParaNO);
            }
            else
            {
                Get_E2ParaIndexFromGUI(GroupIndex, ParaIndex, ref ParaNO);
            }
            // Ramp times return early. Their display text is truncated (5.75 s shows as 5.7), so
            // it would not give the same stored value back.
            if ((3 == ParaNO) || (4 == ParaNO) || (24 == ParaNO))
            {
                return;
            }

            if (RangeParaType)
            {
                Convert_Edit_String(GroupIndex, ParaIndex);
                sTemp = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            }
            else
            {
                int GroupNO = 0;
                int RowNO = 0;
                // The GUI group and row name the list slot to read. An unknown row shows a message
                // and reads slot [0][0], which is P-05.
                switch (GroupIndex)
                {
                    case 1:
                    {
                        switch (ParaIndex)
                        {
                            case 5:
                                GroupNO = (int)PD_G1.RN_G1;
                                RowNO = (int)LI_G1.P105;
                                break;
                            case 6:
                                GroupNO = (int)PD_G1.RN_G1;
                                RowNO = (int)LI_G1.P106;
                                break;
                            case 12:
                                GroupNO = (int)PD_G1.RN_G1;
                                RowNO = (int)LI_G1.P112;
                                break;
                            case 13:
                                GroupNO = (int)PD_G1.RN_G1;
                                RowNO = (int)LI_G1.P1130;
                                break;
                            case 14: case 15: case 16: case 17: 
                                MessageBox.Show("Invalid group 1 value (" + ParaIndex + ") in ModifyParaSet()");
                                break;
                            default: 
                                MessageBox.Show("Unknown group 1 value (" + ParaIndex + ") in ModifyParaSet()");
                                break;
                        }
                        break;
                    }
                    case 2:
                    {
                        switch (ParaIndex)
                        {
                            case 2: 
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P202; 
                                break;
                            case 3: 
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P203;
                                break;
                            case 16: 
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P216; 
                                break;
                            case 26: case 42:
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P222B;
                                break;
							case 23:
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P222B;
                                break;
                            case 24:
                                GroupNO = (int)PD_G1.RN_G2;
                                RowNO = (int)LI_G2.P222C;
                                break;

                            default:
                                MessageBox.Show("Unknown group 2 value (" + ParaIndex + ") in ModifyParaSet()");
                                break;
                        }
                        break;
                    }
                    case 3:
                    {
                        switch (ParaIndex)
                        {
                            case 7: // P-47 2nd analog input format
                                GroupNO = (int)PD_G1.RN_G3;
                                RowNO = (int)LI_G3.P307;
                                break;
                            default:
                                MessageBox.Show("Unknown group 2 value (" + ParaIndex + ") in ModifyParaSet()");
                                break;
                        }
                        break;
                    }
                    default:
                        MessageBox.Show("Unknown group (" + GroupIndex + ") in ModifyParaSet()");
                        break;
                }

                sTemp = String.Format("{0}", ListParameters[GroupNO][RowNO].CurrentIndex);
            }

            // Propagation on, no transmit; ParaNO comes from the DataSet or GUI mapping above.
            SetParameterCurrent(ParaNO, sTemp, true, false);
        }

        public override bool Judge_AccessCodeCorrect()
        {
            int iExtendedMenup37 = Convert.ToInt32(this.ReadRangePara_Current_DV(0, 9)); //P14 - the access code entered by the user
            int iExtendedMenup38 = Convert.ToInt32(this.ReadRangePara_Current_DV(1, 19)); //P37 - the set access code
            // Access is granted when P-14 equals P-37 or equals CommonAccCode. Convert.ToInt32
            // needs integer display text, and both values have zero decimals.
            if (iExtendedMenup37 == iExtendedMenup38 || iExtendedMenup37 == CommonAccCode)
            {
                return true;
            }
            return false;
        }

        public override string Get_P110Value()
        {
            // DataSet position (0, 7) is P-10.
            return this.ReadRangePara_Current_DV(0, 7);
        }

        private void Modify_IV_VersionCompatible()
        {
            /***** Modify the data from ID49 to ID100 *****/
            WriteListPara_Current_IV(0, 0, 1);
            WriteListPara_Current_IV(0, 1, 5);

            // The group 3 slots shift up by one: slot 5 is copied to 6 first and then 4 to 5, so
            // nothing is overwritten before it is copied. Slot 4 is then cleared.
            RangeParameters[3][6].InternalValue_CurrentValue = RangeParameters[3][5].InternalValue_CurrentValue;
            RangeParameters[3][6].InternalValue_MaxValue = RangeParameters[3][5].InternalValue_MaxValue;
            RangeParameters[3][6].InternalValue_MinValue = RangeParameters[3][5].InternalValue_MinValue;
            RangeParameters[3][6].Boundary = RangeParameters[3][5].Boundary;
			RangeParameters[3][6].Decimal = RangeParameters[3][5].Decimal;

            RangeParameters[3][5].InternalValue_CurrentValue = RangeParameters[3][4].InternalValue_CurrentValue;
            RangeParameters[3][5].InternalValue_MaxValue = RangeParameters[3][4].InternalValue_MaxValue;
            RangeParameters[3][5].InternalValue_MinValue = RangeParameters[3][4].InternalValue_MinValue;
            RangeParameters[3][5].Boundary = RangeParameters[3][4].Boundary;
			RangeParameters[3][5].Decimal = RangeParameters[3][4].Decimal;

            RangeParameters[3][4].InternalValue_CurrentValue = 0;
            RangeParameters[3][4].InternalValue_MaxValue = 0;
            RangeParameters[3][4].InternalValue_MinValue = 0;
            RangeParameters[3][4].Boundary = 0;
			RangeParameters[3][4].Decimal = 0;
        }

        /// <summary>
        /// Empty override; no conversion is done for this parameter set.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
        }

		////////
		/// @brief 
		///     ListView_ParameterSet_CreateItes_Printable
        ///     Creates a GUI view of all parameters to be printed
		////
        public override System.Windows.Forms.ListViewItem[] ListView_ParameterSet_CreateItems_Printable(int GroupNO)
        {
            // The printable variant lists all three groups whatever the access code.
            return ListView_ParameterSet_CreateItems_Common(GroupNO, true);
        }

        ////////
        /// @brief 
        ///     ListView_ParameterSet_CreateItems
        ////
        public override System.Windows.Forms.ListViewItem[] ListView_ParameterSet_CreateItems(int GroupNO)
        {
            // The on-screen variant hides groups 2 and 3 unless the access code allows them.
            return ListView_ParameterSet_CreateItems_Common(GroupNO, false);
        }

		////////
		/// @brief 
		///     View Menu ParameterSet Edit, and Modify screens, depending on showAllGroups
        ///     Creates a GUI view of all parameters on screen
		////
		public System.Windows.Forms.ListViewItem[] ListView_ParameterSet_CreateItems_Common(int GroupNO, bool ShowAllGroups)
		{
			// GroupNO 1 builds the parameter list, GroupNO 2 the P00 monitor list, and any other
			// value an empty array. An exception is shown in a message box and the partly filled
			// array is returned, with null for rows not reached.
			int i = GroupNO-1;
			int I_T = 0;
			System.Windows.Forms.ListViewItem[] theItems = null;

			// Insert Basic Parameter Set Choice into ListView
			try
			{
				int index = -1;
				if(GroupNO == 1)
				{
					// 53 rows = Number_AP 18 + 28 + 7.
					theItems = new System.Windows.Forms.ListViewItem[53];

					for(GroupNO=1; GroupNO<=3; GroupNO++)
					{
						// On screen, group 2 needs the extended or advanced menu and group 3 the
						// advanced menu. The loop stops at the first hidden group and leaves the
						// later rows null.
						if (!ShowAllGroups)
						{//This if handles printing where Expanded and Advanced Modes are not print able!
        					if(GroupNO == 2 && !ShowExtended() && !ShowAdvanced())
						    {
                                break;
                            }
                            if(GroupNO == 3 && !ShowAdvanced())
                            {
                                break;
                            }
						}

                        i = GroupNO-1;
						for(int j=0; j<Number_AP[i]; j++)
                        {
                            int ParaIndex = -1;

							// index counts array rows. I_T is the row number shown, which is not
							// advanced for hidden rows.
							++index;
							++I_T;

							int DisplayNo = j+1;
							// The tests below compare this result with the ParaNO numbers the
							// initialisers assign: 131..134 for the trip log, and 22..24 for P-36
							// and its two sub-rows.
							bool range = Get_ParaIndex(ref GroupNO, DisplayNo, ref ParaIndex);
							int CurrentValue = range?ReadRangePara_ParaNO(i, ParaIndex):ReadListPara_ParaNO(i, ParaIndex);
							string DefaultValue;
							theItems[index] = new System.Windows.Forms.ListViewItem(String.Format("{0:D2}", I_T));
							switch (GroupNO)
							{
							    case 1: 
								    switch (CurrentValue)
								    {
								        case 131: //P13 is list par
								        case 132: //P13 is list par
								        case 133: //P13 is list par
								        case 134: //P13 is list par
									        theItems[index].Text = ""; // Do not display these P-13 - Trip Log
									        --I_T;
									        break;
								    }
									break;
							    case 2: 
								    switch (CurrentValue)
								    {
								        case 23:
								        case 24:
									        theItems[index].Text = ""; // 22B and 22C are shown with P-36
									        --I_T;
									        break;
								    }
									break;
								default:
									break;

							}
                            // Reserved slots show 0 as both current and default.
                            if(Judge_ParameterReserved(GroupNO, CurrentValue))
							{
							    theItems[index].SubItems.Add("0");
								DefaultValue = "0";
							}
							else if (range) 
							{
                                // P-36 (ParaNO 22) shows its address with an "Adr.: " prefix and
                                // no unit.
                                if(2 == GroupNO && 22 == CurrentValue) //P36 is range with Adr.:
                                {
                                    theItems[index].SubItems.Add("Adr.: " + this.ReadRangePara_Current_DV(GroupNO - 1, ParaIndex));
                                    DefaultValue = "Adr.: " + this.ReadRangePara_Default_DV(GroupNO - 1, ParaIndex);
								}
								else
								{
                                    theItems[index].SubItems.Add(this.ReadRangePara_Current_DV(GroupNO - 1, ParaIndex) + ReadRangePara_Unit(GroupNO - 1, ParaIndex));
                                    DefaultValue = this.ReadRangePara_Default_DV(GroupNO - 1, ParaIndex) + ReadRangePara_Unit(GroupNO - 1, ParaIndex);
								}
							}
                            else if (1 == GroupNO && 131 <= CurrentValue && 134 >= CurrentValue) //P131..P134 P13 trip log
                            {
                                // A trip row shows its position and the trip text for its index.
                                // The default is the same position with text 0.
                                string sTemp = string.Format("{0} {1}", CurrentValue + 1 - 131, LangErrorCodeText[ReadListPara_CurrentIndex(GroupNO - 1, ParaIndex)]);
                                theItems[index].SubItems.Add(sTemp);
                                sTemp = string.Format("{0} {1}", CurrentValue + 1 - 131, LangErrorCodeText[0]);
                                DefaultValue = sTemp;
                            }
							else
							{
                                theItems[index].SubItems.Add(this.ReadListPara_CurrentSelection(GroupNO - 1, ParaIndex));
                                DefaultValue = this.ReadListPara_DefaultSelection(GroupNO - 1, ParaIndex);
							}

                            // Get_ParaIndex may have changed GroupNO by reference, so it is
                            // restored before the description lookup.
                            GroupNO = i+1;
                            Get_DescriptionIndex(ref GroupNO, DisplayNo, ref ParaIndex);

							switch (GroupNO)
							{
							    case 1: 
								    switch (CurrentValue)
								    {
							            case 131: //P13 is list par
							            case 132: //P13 is list par
							            case 133: //P13 is list par
							            case 134: //P13 is list par
									        // Trip rows show the trip time from P13Timestamps in
									        // place of a description.
									        theItems[index].SubItems.Add(FormatHrsMinsSecs(P13Timestamps[CurrentValue - 131]));
									        break;
								        default:
									        theItems[index].SubItems.Add(this.ReadShortDescription(GroupNO - 1, ParaIndex - 1));
									        break;
								    }
									break;
							    case 2: 
								    switch (CurrentValue)
								    {
    							        case 23:
									    case 24:
										    theItems[index].SubItems.Add("");
										    break;
									    default:
										    theItems[index].SubItems.Add(this.ReadShortDescription(GroupNO - 1, ParaIndex - 1));
										    break;
								    }
									break;
								default:
									theItems[index].SubItems.Add(this.ReadShortDescription(GroupNO - 1, ParaIndex - 1));
									break;
							}

						    // A "*" marks rows whose current display text differs from the default
						    // text; the comparison includes the units.
						    if(theItems[index].SubItems[1].Text == DefaultValue)
						    {
							    theItems[index].SubItems.Add(" ");
							}
							else
							{
							    theItems[index].SubItems.Add("*");
							}
						}
					}
				}
				else if(GroupNO == 2)
				{
					// Insert the items for the Action Monitor List
					int maxItems = NUM_P00_PARAMS;
					// One row per P00 entry, numbered (01)..(20).
					theItems = new System.Windows.Forms.ListViewItem[maxItems];
                    
                    for(int j = 0; j<maxItems; j++)
                    {
                        theItems[j] = new System.Windows.Forms.ListViewItem("("+ String.Format("{0:D2}", j+1) +")");
                        switch(j+1)
                        {
                            // For the analog inputs, the raw value / 40.96 gives percent, so 4096
                            // shows as 100.0% and 2048 as 50.0%.
                            case 1:	case 2: //P-0 and P-1 outputs
							    theItems[j].SubItems.Add(String.Format(MainForm.us.NumberFormat, "{0:F1}", 
                                    GetParameterIntP00(j, 0)/40.96) + GetUnitsP00(j+1));
                                break;
                            // The speed reference is in Hz×60 units, so 3000 shows as 50.0Hz; it
                            // is shown as raw rpm when P-10 is non-zero.
                            case 3:
                                if(GetParameterInt(VAL_TO_SEC) == 0)
                                {
                                    theItems[j].SubItems.Add(String.Format(MainForm.us.NumberFormat, "{0:F1}{1}", 
                                        GetParameterIntP00(j, 0)/60.0f, HZ));
                                }
                                else
                                {
                                    theItems[j].SubItems.Add(String.Format("{0}{1}", GetParameterIntP00(j, 0), RPM));
                                }
                                break;
                            case 4: 
                            {
                                // Four digits for digital inputs 1..4, input 1 (bit 0) first: 0x5
                                // shows as 1010.
                                int iDI = GetParameterIntP00(j, 0);
                                theItems[j].SubItems.Add(String.Format("{0}{1}{2}{3}",  (iDI&0x0001) != 0?1:0,
                                                                                        (iDI&0x0002) != 0?1:0,
                                                                                        (iDI&0x0004) != 0?1:0,
                                                                                        (iDI&0x0008) != 0?1:0));
                                break;
                            }
                            case 5:
                            case 6:
                                theItems[j].SubItems.Add("");
                                break;
                            // The run-time counters are seconds, shown as hours, minutes and
                            // seconds.
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                theItems[j].SubItems.Add(FormatHrsMinsSecs(GetParameterIntP00(j, 0)));
                                break;
                            case 14:
                                // The switching-frequency index 0..5 selects 4..32 kHz; any other
                                // value shows UNKNOWN.
                                int iTemp = GetParameterIntP00(j, 0);
                                int[] rates = {4,8,12,16,24,32};
                                if (iTemp < 0 || iTemp > rates.GetUpperBound(0))
                                {
                                    theItems[j].SubItems.Add("UNKNOWN");
                                }
                                else
                                {
                                    theItems[j].SubItems.Add(String.Format(MainForm.us.NumberFormat, "{0}{1}",rates[iTemp],GetUnitsP00(j+1)));
                                }
                                break;
                            // P00-17 shows its first logged value in tenths of an amp: 25 → 2.5A.
                            case 17:
                                theItems[j].SubItems.Add(String.Format(MainForm.us.NumberFormat,"{0:F1}{1}", 
                                    GetParameterIntP00(j, 0)/10.0, GetUnitsP00(j+1)));
                                break;
                            // Software revision in hundredths: 103 → V1.03.
                            case 18:
                                theItems[j].SubItems.Add(String.Format(MainForm.us.NumberFormat, "V{0:F2}",
                                    GetParameterIntP00(j, 0)/100.0));
                                break;
                            // Serial number from four words, zero-padded to 2, 4, 2 and 3 digits:
                            // 1, 23, 4, 5 → 010023/04/005.
                            case 19:
                                string str = String.Format("{0:D02}{1:D04}/{2:D02}/{3:D03}", 
                                    GetParameterIntP00(j, 0), GetParameterIntP00(j, 1), GetParameterIntP00(j, 2), GetParameterIntP00(j, 3));
                                theItems[j].SubItems.Add(str);
                                break;
                            case 20:
                                theItems[j].SubItems.Add(GetDriveDescriptionText(GetParameterIntP00(j, 0)));
                                break;
                            // The remaining rows show their first value with its unit, so the DC
                            // bus and temperature logs show only their first entry here.
                            default:
                                theItems[j].SubItems.Add(GetParameterIntP00(j, 0).ToString() + GetUnitsP00(j+1));
                                break;
                        }
						theItems[j].SubItems.Add(ReadShortDescriptionP00(j+1));  												
                    }
                }
				else
				{
					theItems = new System.Windows.Forms.ListViewItem[0];
				}
			}
			catch(Exception e)
			{
                MessageBox.Show(e.Message);
            }

			return theItems;
		}

		////////
		/// @brief 
		//	Converts the seconds U32 into a display string in the form "0h 0m 0s"
		////
		public string FormatHrsMinsSecs(int TotalSecs)
		{
			// 3725 s gives "1h 02m 05s"; hours are not wrapped at 24.
			int Hours   = TotalSecs / 3600;
			int Minutes = (TotalSecs % 3600)/ 60;
			int Seconds = TotalSecs % 60;
			return(String.Format("{0}h {1:D02}m {2:D02}s", Hours, Minutes, Seconds));
		}

		////////
		/// @brief 
		//	Returns the display text for a P-00 parameter
		////
		public string GetP00DisplayMessage(int iParam)
		{
		    // iParam is the 0-based row. The text is the formatted value or values, a blank line,
		    // and the long description. Unlike the list view, logs and multi-word entries list
		    // every value here.
		    string strInfo = null;
		    int iLocalValue;
		    string strValue;
		    switch (iParam+1)
            {
		        case 1: case 2: //P00.0 and P00.1
			        // Same percent conversion as the list view, but formatted with the current
			        // culture rather than MainForm.us.
			        strValue = String.Format("{0:F1}", GetParameterIntP00(iParam, 0)/40.96);
				    strInfo = strValue + GetUnitsP00(iParam+1) + "\r\n";
				    break;
                case 3:
                    if(GetParameterInt(VAL_TO_SEC) == 0)
                    {
                        strInfo = String.Format(MainForm.us.NumberFormat, "{0:F1}{1}", GetParameterIntP00(iParam, 0)/60.0f, HZ) + "\r\n";
                    }
                    else
                    {
                        strInfo = String.Format("{0}{1}", GetParameterIntP00(iParam, 0), RPM) + "\r\n";
                    }
                    break;
                case 4:
                    iLocalValue = GetParameterIntP00(iParam, 0);
                    strInfo = String.Format("Digital input 1 : {0}\r\nDigital input 2 : {1}\r\nDigital input 3 : {2}\r\nDigital input 4 : {3}\r\n",
                            ((iLocalValue&(1)) != 0 ? "1 (Closed)" : "0 (Open)"), 
                            ((iLocalValue&(1 << 1)) != 0 ? "1 (Closed)" : "0 (Open)" ),
                            ((iLocalValue&(1 << 2)) != 0 ? "1 (Closed)" : "0 (Open)" ), 
                            ((iLocalValue&(1 << 3)) != 0 ? "1 (Closed)" : "0 (Open)" ));
                    break;
                case 5: case 6:
                    strInfo = "";
                    break;
                case 10: case 11: case 12: case 13:
                    strInfo = FormatHrsMinsSecs(GetParameterIntP00(iParam, 0)) + "\r\n";
                    break;
                // strInfo starts null, and += on a null string yields just the appended text.
                case 14:
                    iLocalValue = GetParameterIntP00(iParam, 0);
                    int[] rates = {4,8,12,16,24,32};
                    if (iLocalValue < 0 || iLocalValue > rates.GetUpperBound(0))
                    {
                        strInfo += "UNKNOWN";
                    }
                    else
                    {
                        strInfo += String.Format(MainForm.us.NumberFormat, "{0}{1}",rates[iLocalValue],GetUnitsP00(iParam+1));
                    }
                    break;
                // All eight motor-current log values, one per line, in tenths of an amp.
                case 17:
                    for(int j=0; j<P00Data[iParam].Length; j++)
                    {
                        strInfo += String.Format(MainForm.us.NumberFormat, "{0:F1}{1}", GetParameterIntP00(iParam, j)/10.0, GetUnitsP00(iParam+1) + "\r\n");
                    }
                    break;
                case 18:
                    // Words 0 and 2 are revisions in hundredths (103 → 1.03), and words 1 and 3
                    // are checksums shown as four hex digits.
                    int H1 = GetParameterIntP00(iParam, 0);
                    int H3 = GetParameterIntP00(iParam, 2);
                    strValue = String.Format("I/O firmware:\r\nRevision:\t{0}.{1:D02}\r\nChecksum:\t{2:X4}\r\n\r\nM/C firmware\r\nRevision:\t{3}.{4:D02}\r\nChecksum:\t{5:X4}",
                        H1/100, (H1 % 100), (GetParameterIntP00(iParam, 1)),
                        H3/100, (H3 % 100), (GetParameterIntP00(iParam, 3)));
                    strInfo = strValue + "\r\n";
                    break;
                case 19:
                    strValue = String.Format("{0:D02}{1:D04}/{2:D02}/{3:D03}", 
                        GetParameterIntP00(iParam, 0), GetParameterIntP00(iParam, 1), GetParameterIntP00(iParam, 2), GetParameterIntP00(iParam, 3));
                    strInfo = strValue + "\r\n";
                    break;
				case 20:
                    strInfo = GetDriveDescriptionText(GetParameterIntP00(iParam, 0)) + "\r\n";
					strInfo = strInfo.Replace("ph, ", "ph,\r\n");
                    break;
                default:
                    // Other rows list every value with its unit, one per line, e.g. all eight DC
                    // bus or temperature log values.
                    for (int j=0; j<P00Data[iParam].Length; j++)
                    {
                        strInfo += GetParameterIntP00(iParam, j) + GetUnitsP00(iParam+1) + "\r\n";
                    }
                    break;
            }
            // ReadLongDescriptionP00 is 1-based, hence iParam+1.
            return strInfo + "\r\n" + ReadLongDescriptionP00(iParam+1);
        }

        ////////
        /// @brief 
        //	Extended menu shown when P-14 = P-37
		////        
        public override bool ShowExtended()
        {
			// With both defaults at 101, the extended menu is shown until one of the two changes.
			return (GetParameterInt(14) == GetParameterInt(37)); //P14 and P37
        }

		////////
		/// @brief 
		//	Advanced menu shown when P-14 = P-37 or the common access code
		////
        public override bool ShowAdvanced()
        {
			// Same test as ShowExtended, plus the common access code.
			return (GetParameterInt(14)==GetParameterInt(37) || GetParameterInt(14)==CommonAccCode);
        }

        protected string ReadShortDescriptionP00(int IndexDescription)
		{
			// 1-based index into the current-language P00 texts.
			return LangShortDescription_P00[IndexDescription-1];
		}

		public string ReadLongDescriptionP00(int IndexDescription)
		{
			return LangLongDescription_P00[IndexDescription-1];
		}
        
        /**************************************************************************************
            PC <------> drive 
        **************************************************************************************/
        /***** PC---->drive *****/
        public bool WriteDataToDrive(MainForm main, SerialCommunication SerialComm, int DriveNum)
        {
            // Writes the whole set to the drive in stages: handshake, running check, identifier
            // match, P-38 lock check, then P-01..P-47 except P-13, and finally a close message.
            // Each stage retries on communication errors. The method returns true only when every
            // write got a success reply.
            byte[] recData = null;
            byte[] readData = null;
            int returnValue;
            int progressValue = 0;
            int l_iErrorTimes = 0;

            // Get the information of P-00 from control board
            while(true)
            {
				// Result 1 (success) and -2 (address error) are both accepted. Any other result
				// counts as a failure: it updates the progress text and is retried after 100 ms.
				returnValue = SerialComm.ReadE2HandshakeData(DriveNum, ref recData);
		        if(returnValue == 1)
				{
					l_iErrorTimes = 0;
		            break;
				}
			    else if(returnValue == -2) // address error
			    {
					l_iErrorTimes = 0;
				    break;
			    }
				else
				{
					main.DisplayProgress(false, progressValue, "Comms Lost");
					Application.DoEvents();
					if(main.AbortDownload)
					{
						// Abort sets the counter to the limit, so the increment below ends the
						// transfer at once. Otherwise 50 consecutive failures, with 49 sleeps of
						// 100 ms between them, end it.
						l_iErrorTimes = MAX_DIFF_DRIVE_DATA;
					}
                    if(++l_iErrorTimes >= MAX_DIFF_DRIVE_DATA)
                    {
                        return false;
                    }
					System.Threading.Thread.Sleep(100);
				}
            }
            // Reply bytes are upper-case ASCII hex digits: 'A'..'F' count c-'A'+10 and other
            // characters c-'0'. Positions 6 and 7 give the data type, so "01" → 1.
            int dataType = (((recData[6]>='A')?(recData[6]-'A'+ 10):(recData[6]-'0'))*0x10 +
                (((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))));
            // Only data types 0 and 1 are accepted. ReadDataFromDrive treats bit 0 as the
            // single-phase flag.
            if ((dataType & 0xfe) != 0x00) 
            {
                MessageBox.Show(INCOMPATIBLE_DRIVE_MSG);
                return false;
            }

            //Check whether is in running mode
            while(true)
            {
				// A status of 1, read from the first two hex characters, refuses the transfer. The
				// status is examined only when at least four bytes came back.
				returnValue = SerialComm.ReadE2DriveStatus(DriveNum, ref readData);
				if(returnValue == 1 && readData.GetUpperBound(0) >= 3)
				{
					int driveStatus = (((readData[0]>='A')?(readData[0]-'A'+ 10):(readData[0]-'0'))*0x10 +
											(((readData[1]>='A')?(readData[1]-'A'+ 10):(readData[1]-'0'))));
					if(driveStatus == 1)
					{
						MessageBox.Show("Drive is Running. Cannot upload data set.");
						return false;
					}
				}
				if(returnValue == 1)
				{
					l_iErrorTimes = 0;
					break;
				}
				else
				{
					main.DisplayProgress(false, progressValue, "Comms Lost");
					Application.DoEvents();
					if(main.AbortDownload)
					{
						l_iErrorTimes = MAX_DIFF_DRIVE_DATA;
					}
					if(++l_iErrorTimes >= MAX_DIFF_DRIVE_DATA)
					{
						return false;
					}
					System.Threading.Thread.Sleep(100);
				}
			}

			while(true)
            {
                // Reads P00-20, the identifier, from four hex digits at positions 6..9, cast to
                // short. A reply of 10 bytes or fewer leaves -1.
                returnValue = SerialComm.ReadE2Parameter(DriveNum, 0, 20, 0, ref recData);
                if(returnValue == 1)
                {
            	    // Compare the drive identifier (P00-20) with the requested drive type
                    int driveCode = -1;
                    if(recData.Length > 10)
                    {
                        driveCode = (short)(((recData[6]>='A')?(recData[6]-'A'+10):(recData[6]-'0'))*0x1000 +
                                     ((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))*0x100 + 
                                     ((recData[8]>='A')?(recData[8]-'A'+ 10):(recData[8]-'0'))*0x10 +
                                     (((recData[9]>='A')?(recData[9]-'A'+ 10):(recData[9]-'0'))));
                    }

                    // Both identifiers fold 460V into 400V and are compared under mask 0xFF3F,
                    // which ignores bits 0x40 and 0x80 but keeps the HP flag 0x10. For example
                    // 0x1241 and 0x1201 match.
                    int requestedCode = P00Data[19][0];
                    // 460V drives are compared as 400V drives
                    if ((requestedCode & 0x0F00) == 0x0400) requestedCode = (requestedCode & 0xF0FF) + 0x0300;
                    if ((driveCode & 0x0F00) == 0x0400) driveCode = (driveCode & 0xF0FF) + 0x0300;

                    if ((requestedCode & 0xFF3F) != (driveCode & 0xFF3F))
                    {
                        string sTemp = "Requested drive type:\n " + String.Format("{0:X}", P00Data[19][0]) + 
                            " \nActual drive type:\n" + String.Format("{0:X}", driveCode) + 
                            "\nCan't transfer the parameter set from PC to drive.";
		                MessageBox.Show(sTemp);
                        return false;
                    }
                }
                if(returnValue == 1)
                {
					l_iErrorTimes = 0;
                    break;
                }
                else
                {
					main.DisplayProgress(false, progressValue, "Comms Lost");
					Application.DoEvents();
					if(main.AbortDownload)
					{
						l_iErrorTimes = MAX_DIFF_DRIVE_DATA;
					}
					if(++l_iErrorTimes >= MAX_DIFF_DRIVE_DATA)
					{
						return false;
					}
					System.Threading.Thread.Sleep(100);
                }
            }
            // check if locked
            while(true)
            {
                // A P-38 value of 1 means the drive is locked, and nothing is written.
                returnValue = SerialComm.ReadE2Parameter(DriveNum, 38, 0, 0, ref recData);
                if(returnValue == 1 && recData.Length > 9)
                {
                    int iLocked = (ushort)((((recData[6]>='A')?(recData[6]-'A'+10):(recData[6]-'0'))*0x1000 +
						((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))*0x100 + 
						((recData[8]>='A')?(recData[8]-'A'+ 10):(recData[8]-'0'))*0x10 +
						(((recData[9]>='A')?(recData[9]-'A'+ 10):(recData[9]-'0')))));
					if(iLocked == 1)
                    {
                        MessageBox.Show("Drive is locked (P-38 = 1). Cannot upload data set.");
                        return false;
                    } 
                }
                if(returnValue == 1)
                {
					l_iErrorTimes = 0;
                    break;
                }
                else
                {
					main.DisplayProgress(false, progressValue, "Comms Lost");
					Application.DoEvents();
					if(main.AbortDownload)
					{
						l_iErrorTimes = MAX_DIFF_DRIVE_DATA;
					}
					if(++l_iErrorTimes >= MAX_DIFF_DRIVE_DATA)
					{
						return false;
					}
					System.Threading.Thread.Sleep(100);
                }
            }
            
            // ret becomes true when a write gets an address error. Writing then stops and the
            // method returns false.
            bool ret = false;
            // Write all parameters to the drive
            for(int i=0; i<=NUM_PARAMS; i++)
            {
                // P-13, the trip log, is never written.
                if((i+1) == 13)
                    continue;

                while(true)
                {
					if(main.AbortDownload)
					{
						return false;
					}
                    // The extra pass with i = NUM_PARAMS sends the data-set close message after
                    // P-47.
                    if (NUM_PARAMS == i)
                    {
                        returnValue = SerialComm.WriteE2DataSetClose(DriveNum, ref recData);
                    }
                    else
                    {
					    int GroupNO = 0, ParaIndex = 0, iValue;
                        bool range = true;
					    E2ToGen2(i+1, out range, out GroupNO, out ParaIndex);
						// Range parameters send the stored value from GetParameterInt (16-bit),
						// list parameters the selected index.
						if(range)
					    {
						    iValue = GetParameterInt(i+1);
					    }
					    else
					    {
						    iValue = ListParameters[GroupNO][ParaIndex].CurrentIndex;
					    }
						// P-36 is sent packed: DriveNum in the low byte, baud index+1 in bits 8-11
						// and comms-trip index in bits 12-15. DriveNum 1, baud index 2 and trip
						// index 4 give 0x4301, so the address sent is DriveNum.
						if(36 == (i+1))					//Address field for the modbus settings - different from gen3
						{
							int i2 = GetParameterInt(361);
							++i2;
							iValue = DriveNum + 0x100*i2 + 0x1000 * GetParameterInt(362);
							returnValue = SerialComm.WriteE2DataSetParameter(DriveNum, 36, iValue, ref recData);
						}
						else
						{
							returnValue = SerialComm.WriteE2DataSetParameter(DriveNum, i+1, iValue, ref recData);
						}
                    }
                    if(returnValue == 1) // write successful
                    {
						l_iErrorTimes = 0;
                        break;
                    }
					// Don't set variable, control pannel was reset before it received response
					else if(returnValue == -2) // address error
					{
						l_iErrorTimes = 0;
						ret = true;
						break;
					}
                    else
                    {
						main.DisplayProgress(false, progressValue, "Comms Lost");
						Application.DoEvents();
						if(main.AbortDownload)
						{
							l_iErrorTimes = MAX_DIFF_DRIVE_DATA;
						}
                        if(++l_iErrorTimes >= MAX_DIFF_DRIVE_DATA)
                        {
                            return false;
                        }
						System.Threading.Thread.Sleep(100);
                    }
                }
				// Progress advances once per parameter, including the close message.
				progressValue++;
				main.DisplayProgress(true, progressValue, "Comms Lost");
                if(ret == true)
                {
                    break;
                }
            }

            if(ret==false)
                return true;
            else
                return false;
        }

        /***** PC<----drive *****/
        public bool ReadDataFromDrive(MainForm main, SerialCommunication SerialComm, int DriveNum)
        {
            byte[] recData   = null;
            ushort tempUshort = 0;
            ushort readMin   = 0;
            ushort readMax   = 0;
            ushort readBound = 0;
            ushort readDP    = 0;
            int readPara     = 0;
            int returnValue;
            int progressValue = 0;
            int driveFirmwareVersion;

			// 71 progress steps: 20 P00 rows, 47 parameters and 4 trip timestamps.
			main.SetProgressMax(71);
			if(main.AbortDownload)
			{
				return false;
			}

			// Get the hardware information
			returnValue = SerialComm.ReadE2HardwareInformation(DriveNum, ref recData);
			if(returnValue != 1 && returnValue != -2)
			{
				return false;
			}
			// Retrieve and compare drive firmware version to satisfy user that everything is up to date
			driveFirmwareVersion = (((recData[16]>='A')?(recData[16]-'A'+ 10):(recData[16]-'0'))*0x1000) +
								   (((recData[17]>='A')?(recData[17]-'A'+ 10):(recData[17]-'0'))*0x100) +
								   (((recData[18]>='A')?(recData[18]-'A'+ 10):(recData[18]-'0'))*0x10) +
								   (((recData[19]>='A')?(recData[19]-'A'+ 10):(recData[19]-'0')));
			// The I/O revision at positions 8..11 replaces FirmwareVersion and is compared with
			// the motor-control revision at 16..19. A mismatch only warns, showing the values in
			// hundredths (103 → V1.03).
			FirmwareVersion = (((recData[8]>='A')?(recData[8]-'A'+ 10):(recData[8]-'0'))*0x1000) +
							  (((recData[9]>='A')?(recData[9]-'A'+ 10):(recData[9]-'0'))*0x100) +
							  (((recData[10]>='A')?(recData[10]-'A'+ 10):(recData[10]-'0'))*0x10) +
							  (((recData[11]>='A')?(recData[11]-'A'+ 10):(recData[11]-'0')));
			if(FirmwareVersion != driveFirmwareVersion)
			{
				MessageBox.Show("Drive I/O and motor control software revisions not equal :\r\n\r\n" +
					String.Format("I/O software \t: V{0:F2}\r\n", FirmwareVersion/100.0)+
					String.Format("Motor control \t: V{0:F2}\r\n\r\n", driveFirmwareVersion/100.0)+
					"Upgrade to same version!!",
					"Firmware mismatch",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);
			}

			if(main.AbortDownload)
			{
				return false;
			}

            //check if connected to correct drive type
            returnValue = SerialComm.ReadE2HandshakeData(DriveNum, ref recData);
			if(returnValue != 1 && returnValue != -2)
            {
                return false;
            }
            // Data type 0 or 1 is required, and bit 0 sets the single-phase flag before the
            // initialisers below use it.
            int dataType = (((recData[6]>='A')?(recData[6]-'A'+ 10):(recData[6]-'0'))*0x10 +
                      (((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))));
            if ((dataType & 0xfe) != 0x00) 
            {
                MessageBox.Show(INCOMPATIBLE_DRIVE_MSG);
                return false;
            }
            SetSinglePhaseDrive(((0x01 & dataType) != 0x0));

            // Get the information of P-00 from control board
            for(int i=0; i<NUM_P00_PARAMS; i++)
            {
                for (int j=0; j<P00Data[i].GetLength(0); j++)
                {
					if(main.AbortDownload)
					{
						return false;
					}
					// Each P00 entry is read separately, by row i+1 and index j. Reply layout, all
					// hex: value at 6..9, min 10..13, max 14..17, boundary 18, decimals 19,
					// parameter 20..21.
					returnValue = SerialComm.ReadE2Parameter(DriveNum, 00, i+1, j, ref recData);
					if(returnValue != 1 && returnValue != -2)
					{
						return false;
					}
					if(returnValue == 1)
					{
						if(recData.Length > 10)
						{
							tempUshort = (ushort)(((recData[6]>='A')?(recData[6]-'A'+ 10):(recData[6]-'0'))*0x1000 +
													((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))*0x100 + 
													((recData[8]>='A')?(recData[8]-'A'+ 10):(recData[8]-'0'))*0x10 + 
													((recData[9]>='A')?(recData[9]-'A'+ 10):(recData[9]-'0')));
							readMin  = (ushort)(((recData[10]>='A')?(recData[10]-'A'+ 10):(recData[10]-'0'))*0x1000 + 
													((recData[11]>='A')?(recData[11]-'A'+ 10):(recData[11]-'0'))*0x100 + 
													((recData[12]>='A')?(recData[12]-'A'+ 10):(recData[12]-'0'))*0x10 +
													((recData[13]>='A')?(recData[13]-'A'+ 10):(recData[13]-'0')));
							readMax  = (ushort)(((recData[14]>='A')?(recData[14]-'A'+ 10):(recData[14]-'0'))*0x1000 +
													((recData[15]>='A')?(recData[15]-'A'+ 10):(recData[15]-'0'))*0x100 + 
													((recData[16]>='A')?(recData[16]-'A'+ 10):(recData[16]-'0'))*0x10 + 
													((recData[17]>='A')?(recData[17]-'A'+ 10):(recData[17]-'0')));
							readBound = (ushort)(((recData[18]>='A')?(recData[18]-'A'+ 10):(recData[18]-'0')));
							readDP    = (ushort)(((recData[19]>='A')?(recData[19]-'A'+ 10):(recData[19]-'0')));
							readPara  = (short)(((recData[20]>='A')?(recData[20]-'A'+ 10):(recData[20]-'0'))*0x10 +
												((recData[21]>='A')?(recData[21]-'A'+ 10):(recData[21]-'0')));
                            switch (i+1)
                            {
                                case 7://P07, Motor rated voltage
                                    // P00-07 is scaled by the min field as (value × min) >> 16: a
                                    // value of 32768 with min 460 gives 230.
                                    P00Data[i][j] = (short)((tempUshort * readMin) >> 16);
                                    break;
                                case 20: //P20, Drive addresss and ID
                                    P00Data[i][j] = tempUshort;
                                    break;
                                case 10: //List P10-13
                                case 11: //List P10-13
                                case 12: //List P10-13
                                case 13: //List P10-13
                                    // The run-time counters combine the value field × 3600 with
                                    // the min field: value 2 and min 125 give 7325 s.
                                    P00Data[i][0] = tempUshort*3600 + readMin;
                                    break;
                                // P00-18 and P00-19 take all four words from one reply, the last
                                // packed as boundary×0x1000 + decimals×0x100 + parameter. Setting
                                // j = 3 ends the inner loop after this single read.
                                case 18: //P18, Software Ver Hardware Code
                                    P00Data[i][0] = tempUshort;
                                    P00Data[i][1] = readMin;
                                    P00Data[i][2] = readMax;
                                    P00Data[i][3] = (short)(readBound*0x1000 + readDP * 0x100 + readPara);
                                    j=3;
                                    break;
                                case 19: //P19, Drive Serial Number, printed on the label.
                                    P00Data[i][0] = tempUshort;
                                    P00Data[i][1] = readMin;
                                    P00Data[i][2] = readMax;
                                    P00Data[i][3] = (short)(readBound*0x1000 + readDP * 0x100 + readPara);
                                    j=3;
                                    break;
                                default:
                                    P00Data[i][j] = tempUshort;
                                    break;
                            }
                        }
                        else
                        {
                            // A short reply stores -1 in the entry, and an address-error reply
                            // stores -2.
                            P00Data[i][j]=-1;
                        }                        
                    }
                    else
                    {
                        P00Data[i][j]=-2;
                    }
			   }
                main.DisplayProgress(true, ++progressValue, "Comms Lost");
            }

            // Limits, defaults and option lists are rebuilt now that the identifier, and with it
            // size, voltage and phase, came from the drive. The per-parameter reads below then
            // overwrite them with the drive's own values.
            Initialize_Drives();
            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);
            int GroupNO = 0, ParaIndex = 0;
            bool range = true;
            for (int i=0; i<NUM_PARAMS; i++)
            {
				if(main.AbortDownload)
				{
					return false;
				}
				// Every parameter must answer with success; unlike the P00 stage, an address error
				// ends the read here.
				returnValue = SerialComm.ReadE2Parameter(DriveNum, i+1, 0, 0, ref recData);
				if(returnValue != 1)
				{
					return false;
				}
                if(returnValue == 1)
                {
                    if(recData.Length >= 22)
                    {
                        tempUshort = (ushort)(((recData[6]>='A')?(recData[6]-'A'+ 10):(recData[6]-'0'))*0x1000 +
                                                ((recData[7]>='A')?(recData[7]-'A'+ 10):(recData[7]-'0'))*0x100 + 
                                                ((recData[8]>='A')?(recData[8]-'A'+ 10):(recData[8]-'0'))*0x10 + 
                                                ((recData[9]>='A')?(recData[9]-'A'+ 10):(recData[9]-'0')));
                        readMin  = (ushort)(((recData[10]>='A')?(recData[10]-'A'+ 10):(recData[10]-'0'))*0x1000 + 
                                                ((recData[11]>='A')?(recData[11]-'A'+ 10):(recData[11]-'0'))*0x100 + 
                                                ((recData[12]>='A')?(recData[12]-'A'+ 10):(recData[12]-'0'))*0x10 +
                                                ((recData[13]>='A')?(recData[13]-'A'+ 10):(recData[13]-'0')));
                        readMax  = (ushort)(((recData[14]>='A')?(recData[14]-'A'+ 10):(recData[14]-'0'))*0x1000 +
                                                ((recData[15]>='A')?(recData[15]-'A'+ 10):(recData[15]-'0'))*0x100 + 
                                                ((recData[16]>='A')?(recData[16]-'A'+ 10):(recData[16]-'0'))*0x10 + 
                                                ((recData[17]>='A')?(recData[17]-'A'+ 10):(recData[17]-'0')));
                        readBound = (ushort)(((recData[18]>='A')?(recData[18]-'A'+ 10):(recData[18]-'0')));
                        readDP    = (ushort)(((recData[19]>='A')?(recData[19]-'A'+ 10):(recData[19]-'0')));

                        E2ToGen2(i+1, out range, out GroupNO, out ParaIndex); //i starts at zero, E2 index starts at 1
						if(range)
						{
                            try
                            {
                                // P-36 arrives packed as WriteDataToDrive sends it: 0x4301 gives
                                // baud nibble 3 → index 2 and comms-trip index 4, and the low byte
                                // (address 1) is kept for value, min and max.
                                if(i+1 == 36) //Modbus Comms Settings
                                {
                                    int baud = (tempUshort / 0x100) & 0x0F;
									if(baud > 0)
									{
										--baud;
									}
                                    int commsTrip = (tempUshort / 0x1000) & 0x0F;
                                    SetParameterCurrent(361, baud.ToString(), false, false, true);
                                    SetParameterCurrent(362, commsTrip.ToString(), false, false, true);
									tempUshort &= 0xFF;
									readMin &= 0xFF;
									readMax &= 0xFF;
                                }
								// P-20..P-23, P-39 and P-40 can be negative, so their 16-bit
								// fields are read as short: 0xFFF6 becomes -10.
								switch(i+1) //E2 Para
								{
							    case 20: //P20
								case 21: //P21
								case 22: //P22
								case 23: //P23
								case 39: //P39
								case 40: //P40
									SetParameterDecimal(i+1, readDP);
									SetParameterBoundary(i+1, readBound);
									SetParameterMax(i+1, ((short)readMax).ToString(), false, true);
									SetParameterMin(i+1, ((short)readMin).ToString(), false, true);
									SetParameterCurrent(i+1, ((short)tempUshort).ToString(), false, false, true);
									break;
								default: //others
									// Decimal and Boundary come first, then max, min and current
									// as raw drive values (bFromDrive true) with propagation off.
									SetParameterDecimal(i+1, readDP);
									SetParameterBoundary(i+1, readBound);
									SetParameterMax(i+1, readMax.ToString(), false, true);
									SetParameterMin(i+1, readMin.ToString(), false, true);
									SetParameterCurrent(i+1, tempUshort.ToString(), false, false, true);
									break;
								}
                            }
                            catch(Exception e)
                            {
                                MessageBox.Show(e.Message);
                            }
                            // i is 0-based, so 8 and 9 are P-09 and P-10, after which Pfactor is
                            // recomputed.
                            if(9 == i || 8 == i)
                            {
                                CalculatePFactor();
                            }
                        }                        
                        else if(13 == i+1)
                        {
                            //Trip log
                            ListParameters[0][4].CurrentIndex = (tempUshort&0x0F);
                            // The P-13 value packs four trip codes, one per nibble, with the
                            // lowest nibble going to slot 4: 0x0321 gives 1, 2, 3 and 0 for slots
                            // 4..7.
                            ListParameters[0][5].CurrentIndex = (tempUshort&0xF0)>>4;
                            ListParameters[0][6].CurrentIndex = (tempUshort&0xF00)>>8;
                            ListParameters[0][7].CurrentIndex = (tempUshort&0xF000)>>12;
                        }
                        else
                        {
							// On 400V and higher drives P-17 is capped at index 4 (24kHz).
							if(17 == (i+1)) //switching frequency, P17
							{
								if(((P00Data[19][0] & 0x0F00) > 0x200) && tempUshort > 4)
								{
									tempUshort = 4;
								}
							}
							// Other list parameters take the value as their selected index.
							ListParameters[GroupNO][ParaIndex].CurrentIndex = tempUshort;
                        }
                    }
                }
				main.DisplayProgress(true, ++progressValue, "");
            }
            // Get the information of P13
            for (int i=0; i<4; i++)
            {
				// The four trip times come from P-13 sub-index 0..3, each as 3600 × the min field
				// + the max field, in seconds.
				returnValue = SerialComm.ReadE2Parameter(DriveNum, 13, i, 0, ref recData);
				if(returnValue != 1)
				{
					return false;
				}
                if(returnValue == 1)
                {
                    if(recData.Length >= 22)
                    {
                        readMin   = (ushort)(((recData[10]>='A')?(recData[10]-'A'+ 10):(recData[10]-'0'))*0x1000 + 
                                                ((recData[11]>='A')?(recData[11]-'A'+ 10):(recData[11]-'0'))*0x100 + 
                                                ((recData[12]>='A')?(recData[12]-'A'+ 10):(recData[12]-'0'))*0x10 +
                                                ((recData[13]>='A')?(recData[13]-'A'+ 10):(recData[13]-'0')));
                        readMax   = (ushort)(((recData[14]>='A')?(recData[14]-'A'+ 10):(recData[14]-'0'))*0x1000 +
                                                ((recData[15]>='A')?(recData[15]-'A'+ 10):(recData[15]-'0'))*0x100 + 
                                                ((recData[16]>='A')?(recData[16]-'A'+ 10):(recData[16]-'0'))*0x10 + 
                                                ((recData[17]>='A')?(recData[17]-'A'+ 10):(recData[17]-'0')));
						P13Timestamps[i] = 3600*readMin+readMax;
					}
                }	
				main.DisplayProgress(true, ++progressValue, "");
            }
			return true;
        }
        
        //////
        /// @brief 
        ///     Returns a properly formatted version of the parameter
        ///     Pads 6 digits for big parameters with decimal places
		////
        public string FormatValueStringWithDecimal(int value, int dp)
        {
            // if there is no decimal point
            if (dp == 0)
            {
                // With dp 0 the plain integer text is returned. Otherwise six zeros are prefixed
                // so a small value still has digits before the point, and the point goes dp places
                // from the end: 5 with dp 2 → "0000005" → "00000.05".
                return value.ToString();
            }
            else
            {
                // we always want 6 digits for values with a decimal point
                string str = ("000000" + value.ToString());
                // insert a . at the right point
                str = str.Insert(str.Length-dp, ".");
                // return the correct string
                return str;
            }
        }

		////////
		/// @brief 
		///		Uses the precision of Para_Drive to return a correctly formatted value
        //
		////
		public string FormatValueStringWithDecimal(int Internal, int DP, int Boundary)
		{
			// Convert from Internal Value, remove preceeding 0s and round down as necessary based on Boundary
			string str = FormatValueStringWithDecimal(Internal, DP);
			// Leading zeros are trimmed, an empty result becomes "0", and a leading point gets a
			// "0" in front: 5 with DP 2 → "0.05".
			string Result = str.TrimStart(new char[]{'0'});
			// A negative value keeps its sign, because trimming stops at the minus: -500 with DP 1
			// → "000000-50.0" → "-50.0".
			if (Result.Length == 0)
				Result = "0";
			if ('.' == Result[0])
				Result = "0"+Result;
			// Remove last digit for large values
			if (Boundary != 0 && Math.Abs(Internal) >= Math.Pow(10, Boundary))
			{
				// When |Internal| reaches 10^Boundary the last digit is dropped, and so is a point
				// left at the end: 12345 with DP 1 and Boundary 4 → "1234.5" → "1234".
				Result = Result.Substring(0,Result.Length-1);
				if ('.' == Result[Result.Length-1])
					Result = Result.Substring(0,Result.Length-1);
			}
			return Result;
		}

        public override string Display_ListPara_EditForm_ShortDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
			// Remove duplicate and only-show-on-GUI-by-itself-things
			if(++descriptionIndex > 14)
				descriptionIndex -= 4;
			// descriptionIndex arrives 0-based across all groups and becomes the P-number. After
			// +1, values above 14 skip the four trip rows (-4); values above 38 also skip the two
			// P-36 sub-rows (-2, with paraNO -2 in group 2); 37 and 38 are those sub-rows and use
			// P-36's text. For example 42 → 43 → 39 → 37 gives "P-37".
			if(descriptionIndex > 38)
			{
				descriptionIndex -= 2;
				if(groupNO == 2)
				{
					paraNO -= 2;
				}
			}
			else if(descriptionIndex > 36)
			{
				descriptionIndex = 36;
				paraNO = 22;
			}
			return ("P-"+String.Format("{0:D2}", descriptionIndex) + " " + ReadShortDescription(groupIndex, paraNO-1));
        }

        public override string Display_ListPara_EditForm_LongDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
			// In group 2, rows 23 and 24 use P-36's long text (row 22), and later rows shift down
			// by 2.
			if(groupNO == 2)
			{
				// Remove duplicate and only-show-on-GUI-by-itself-things
				if(paraNO > 24)
				{
					paraNO -= 2;
				}
				else if(paraNO > 22)
				{
					paraNO = 22;
				}
			}
			return ReadLongDescription(groupIndex, paraNO-1);
        }

        public override string Display_RangePara_EditForm_ShortDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
            // Same index adjustment as the list version: index 17 (group 1 row 18) → 18 → 14 gives
            // "P-14".
            string returnVar = "P-";
			// Remove duplicate and only-show-on-GUI-by-itself-things
            if(++descriptionIndex > 14)
                descriptionIndex -= 4;
			if(descriptionIndex > 38)
			{
				descriptionIndex -= 2;
				if(groupNO == 2)
				{
					paraNO -= 2;
				}
			}
			else if(descriptionIndex > 36)
			{
				descriptionIndex = 36;
				paraNO = 22;
			}
			string str2 = " " + ReadShortDescription(groupIndex, paraNO-1);
            returnVar += String.Format("{0:D2}", descriptionIndex);
            returnVar += str2;
            return returnVar;
        }

        public override string Display_RangePara_EditForm_LongDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
			// Same group 2 shift as the list version.
			if(groupNO == 2)
			{
				// Remove duplicate and only-show-on-GUI-by-itself-things
				if(paraNO > 24)
				{
					paraNO -= 2;
				}
				else if(paraNO > 22)
				{
					paraNO = 22;
				}
			}
			return ReadLongDescription(groupIndex, paraNO-1);
        }

        public override void SetHP(bool HP)
        {
            if (HP)
            {
                // Sets the HP flag 0x10 in the identifier. Clearing uses mask 0xFFEF, which also
                // clears any bits above the low 16.
                powerUnit = Para_Drive.HP;
                P00Data[19][0] = P00Data[19][0] | 0x10; //HP flag
            } else 
            {
                powerUnit = Para_Drive.KW;
                P00Data[19][0] = P00Data[19][0] & 0xFFEF; //HP flag
            }
        }

        //////
        /// @brief 
        ///     Returns a list of all possible drive codes for E2, given the mode: single / three phase
        //////
        public string[] GetDriveList()
        {
            int[] codes;
            int count = 0;
            // One entry per listed code, in list order, so a result index matches an index into
            // DriveCodes1P/3P. In kW mode codes carrying 0x10 give "Empty", so the positions still
            // line up. In HP mode each code is turned into its HP and 460V variant, as in
            // GetDriveCodeFromDescriptionText.
            if (IsSinglePhaseDrive())
            {
                codes = DriveCodes1P;
            }
            else
            {
                codes = DriveCodes3P;
            }
            string[] returnVar = new string[codes.Length];

            int potentialDrive;
            foreach (int code in codes)
            {
                if (HP == powerUnit)
                {
                    potentialDrive = code | 0x10;
                    if ((potentialDrive & 0x0F00) == 0x0300)
                    {
                        potentialDrive = (potentialDrive & 0xF0FF) + 0x400;
                    }
                    returnVar[count++] = GetDriveDescriptionText(potentialDrive);
                }
                else
                {
                    if ((code & 0x010) == 0)
                    {
                        returnVar[count++] = GetDriveDescriptionText(code);
                    }
                    else
                    {
                        returnVar[count++] = "Empty";
                    }
                }
                
            }
            return returnVar;
        }

        
		////////
		/// @brief 
        ///     The Internal is the value on the drive - convert the internal decimal places to a string
        ///     Values below 1 are shown with 2dp, below 10 with 1dp, otherwise without decimals
		////
		private string FormatRampParamValue(int Internal, int StoredDP)
		{
			// Get the input values using their own defined DP!
			string Result;
			// Below 1 s two decimals are kept, below 10 s one (floored), and otherwise whole
			// seconds (floored). With StoredDP 2: 5 → "0.05", 575 → 5.75 → "5.7", 5750 → 57.5 →
			// "57".
			double num = Internal/Math.Pow(10,StoredDP);
			int newDP;		// This is so the values can be padded properly
			if(num < 1.0)		// eg. 0.05 secs = 0.05
			{
				newDP = 2;
			}
			else if(num < 10.0)		// eg. 5.75 secs = 5.7 secs
			{
				newDP = 1;
				num = Math.Floor(num*10)/10;
			}
			else						// eg. 57.5 secs = 57 secs
			{
				newDP = 0;
				num = Math.Floor(num);
			}

			// Builds a format string such as "{0:F1}" from the decimal count and then applies it
			// to num.
			Result = String.Format(MainForm.us.NumberFormat, "{0}0:F{1}{2}", "{", newDP, "}");
			Result = String.Format(MainForm.us.NumberFormat, Result, num);
			return Result;
		}


        protected override bool Read_LanguageDescriptionFile(string LanguageDescription, int driveType_int, ref string errMess)
        {
            
            // Only text starting with the same header as DescriptionText_Default is parsed. On
            // success, groups 0..3, the 20 P00 texts and the 19 trip texts replace the current
            // texts, while the default arrays stay untouched and errMess is left unchanged.
            if(LanguageDescription.StartsWith("ParameterDescription3.0"))
            {
                ImportLangText langText = new ImportLangText(LanguageDescription, driveType_int);
                
                if(langText.importSuccess)
                {
                    for (int i = 0; i < 4; i++)
                    {
					    LangShortDescription_Current[i] = langText.Get_ShortDescription(i);						
					    LangLongDescription_Current[i] = langText.Get_LongDescription(i);
					    LangShortDescriptionSinglePhase_Current[i] = langText.Get_ShortDescriptionSinglePhase(i);
					    LangLongDescriptionSinglePhase_Current[i] = langText.Get_LongDescriptionSinglePhase(i);
                    }
                    for (int i = 0; i < NUM_P00_PARAMS; i++)
                    {
                        LangShortDescription_P00[i] = langText.Get_ShortDescriptionP00(i);
                        LangLongDescription_P00[i] = langText.Get_LongDescriptionP00(i);
                    }
                    LangErrorCodeText = new string[NUM_ERRORS];
                    for (int i = 0; i < NUM_ERRORS; i++)
                    {
                        LangErrorCodeText[i] = langText.Get_ErrorDescription(i);
                    }
                    return true;
                }
                else
                {
                    errMess = "Language file format incorrect.";
                    return false;
                }

            }
            else
            {
                errMess = "Language file head information incorrect.";
                return false;
            }
        }

        protected override void Load_LanguageDescription_Default()
        {
            // Seven groups are restored, and a group with no default entry gets "FIX ME" as its
            // descriptions. The P00 and trip texts go back to the copies made in
            // Initialize_NecessaryVariables.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < LangShortDescription_Current[i].Length; j++)
                {
                    if ( LangShortDescription_Default.GetUpperBound(0) >= i)
                    {
                        LangShortDescription_Current[i][j] = LangShortDescription_Default[i][j];
                        LangShortDescriptionSinglePhase_Current[i][j] = LangShortDescriptionSinglePhase_Default[i][j];
                    }
                    else
                    {
                        LangShortDescription_Current[i][j] = "FIX ME";
                    }
                    if (LangLongDescription_Default.GetUpperBound(0) >= i)
                    {
                        LangLongDescription_Current[i][j] = LangLongDescription_Default[i][j];
                        LangLongDescriptionSinglePhase_Current[i][j] =LangLongDescriptionSinglePhase_Default[i][j];
                    }
                    else
                    {
                        LangLongDescription_Current[i][j] = "FIX ME";
                    }
                }
            }
            for (int i=0; i<NUM_P00_PARAMS; i++)
            {
                LangShortDescription_P00[i] = LangShortDescription_P00_Default[i];
                LangLongDescription_P00[i] = LangLongDescription_P00_Default[i];
            }
            for (int i=0; i<NUM_ERRORS; i++)
            {
                LangErrorCodeText[i] = LangErrorCodeTextDefault[i];
            }
            
        }

        private void CalculatePFactor()
        {
            // P-10 in rpm and P-09×60 are read back through the display strings; with P-09 = 50
            // the second value is 3000.
            int p10Val = int.Parse(GetParameterStringCurrent(VAL_TO_SEC, false, false));
            int p9Val = (int)(double.Parse(GetParameterStringCurrent(9, false, false), MainForm.us.NumberFormat) * 60);
				
            // With P-10 non-zero, Pfactor becomes the largest n up to 10 such that P-09×60 / n ≥
            // P-10 for every n from 2 upwards (integer division), or 1 if n = 2 already fails. For
            // P-09 = 50: P-10 = 1500 gives 2, 750 gives 4 and 3000 gives 1. With P-10 = 0, Pfactor
            // is left unchanged.
            if (p10Val != 0) // P10 == RPM so needs to be divided
            {
                for(ParaSetInformation.Pfactor = 1; p10Val <= (p9Val/(++ParaSetInformation.Pfactor)) && ParaSetInformation.Pfactor <= 10; )
                {
                }
                ParaSetInformation.Pfactor -= 1;
            }
        }

        public override string Display_ListPara_EditForm_DefaultSelection(int groupNO, int paraNO, int groupIndex, int paraIndex)
        {
            return ReadListPara_DefaultSelection(groupIndex, paraIndex);
        }

        public override string ReadRangePara_Current_DV(int IndexGroup, int IndexPara)
		{
            int ParaNO = -1;

			// ParaNO starts at -1, so a DataSet position the mapping does not know leaves it at -1
			// and throws here. The Max, Min and Default readers below work the same way.
			this.Get_E2ParaIndexFromDS(true, IndexGroup, IndexPara, ref ParaNO);
			if(ParaNO == -1)
			{
				throw(new Exception("Unknown parameter, unable to parse"));
			}

			string Value = this.GetParameterStringCurrent(ParaNO, false, false);
			return Value;
		}
		
		public override string ReadRangePara_Max_DV(int IndexGroup, int IndexPara)
		{
            int ParaNO = -1;

			this.Get_E2ParaIndexFromDS(true, IndexGroup, IndexPara, ref ParaNO);
			if(ParaNO == -1)
			{
				throw(new Exception("Unknown parameter, unable to parse"));
			}

			string Value = this.GetParameterStringMax(ParaNO, false);
			return Value;
		}

		public override string ReadRangePara_Min_DV(int IndexGroup, int IndexPara)
		{
            int ParaNO = -1;

			this.Get_E2ParaIndexFromDS(true, IndexGroup, IndexPara, ref ParaNO);
			if(ParaNO == -1)
			{
				throw(new Exception("Unknown parameter, unable to parse"));
			}

			string Value = this.GetParameterStringMin(ParaNO, false);
			return Value;
		}

		public override string ReadRangePara_Default_DV(int IndexGroup, int IndexPara)
		{
            int ParaNO = -1;

			this.Get_E2ParaIndexFromDS(true, IndexGroup, IndexPara, ref ParaNO);
			if(ParaNO == -1)
			{
				throw(new Exception("Unknown parameter, unable to parse"));
			}

			string Value = this.GetParameterStringDefault(ParaNO, false);
			return Value;
		}

        public override bool AllowTransferToRunningDrive(int GroupIndex, int ParaNO)
        {
            switch(GroupIndex)
            {
                case 1:
                    // In group 1, parameter numbers 7, 9, 12, 15, 28 and 29 may not be sent to a
                    // running drive; every other combination may.
                    switch(ParaNO)
                    {
                        case 7: case 9: case 12:
                        case 15: case 28: case 29:
                            return false;
                        default: break;
                    }
                    break;
                default: break;
            }
            return true;
        }
    }
}
