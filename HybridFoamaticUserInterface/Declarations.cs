/*
 * Holds the shared constants, enums, signal tables and layout values that the user interface reads
 * from one static class. Most members are fixed at compile time. StepButtonSize is derived from
 * dpiScale on every read. MaxPress and AreaNo are worked out on each call from the application
 * settings, so their results follow any change to PlcFirmwareIdx, and index 0 selects the fallback
 * limits.
 */
using System;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    class Declarations
    {
        public const byte MAXSLAVEUNITS         = 2;
        public const byte PLCOUTPUTNO           = 15;
        public const byte PLCINPUTNO            = 20;
        public const byte INPUTNO               = 60;
        public const byte OUTPUTNO              = 45;
        public const int  PRODUCTNO             = 4;
        /// <summary>
        /// Private, so callers reach either the 20 or the 32 area count only through AreaNo, which
        /// picks one by firmware index.
        /// </summary>
        private const int AREANO_20             = 20;
        public const  int AREANO_32             = 32;
        //General variables
        public const byte MainstationsVariants  = 7; //No of first generation Main stations
        public const int  PROGRAMNO             = 16;
        public const int  MAXACTION             = 32;
        public const int  MAXSTEPSINPROGRAM     = 32;
        public const int  MAXACTIONSINPROGRAM   = 895;
        public const int  MAXACTIVITIES         = 10;
        public const ushort Safetyport          = 19;
        public const int  MINPRESS              = 3;// min setting
        /// <summary>
        /// MIN_FOAM_PRESS equals MAXPRESS, so wherever MaxPress returns its fallback, the lowest
        /// foam setting and the highest general setting are both 15.
        /// </summary>
        public const int  MIN_FOAM_PRESS        = 15;// min foam setting 
        public const int  RINSEPRESS            = 5; // Hard coded setting         
        public const int  MAXPRESS              = 15;
        public const int  MAXPRESS_V11_SAT      = 25;
        public const int  standardDPI           = 96;
        /// <summary>
        /// The default of 1.0 leaves sizes at their base values. StepButtonSize multiplies by it on
        /// every read, so a new value takes effect on the next read of that property.
        /// </summary>
        public static float dpiScale { get; set; } = 1.0F;

        /// <summary>
        /// Activity numbers run from 1 to 7 without gaps, one for each default activity.
        /// </summary>
        public const ushort defaultRinseActivity    = 1;
        public const ushort defaultFoamActivity     = 2;
        public const ushort defaultSanitizeActivity = 3;
        public const ushort defaultPauseActivity    = 4;
        public const ushort defaultEmptyPipeActivity= 5;
        public const ushort defaultFillPipeActivity = 6;
        public const ushort defaultFlushActivity    = 7;
        
        //io port functions settings
        public static ushort[,] OutputsignalsTypes { get; } = new ushort[,] {{11,8},
                                                                    {15,8},
                                                                    {8,3},
                                                                    {13,4},
                                                                    {9,4},
                                                                    {10,4},
                                                                    {12,9},
                                                                    {14,10},
                                                                    {16,1}
                                                                    };

        public static ushort[,] OutletPipeSignalTypes { get; } = new ushort[,] {{7,0}};
                                                                    
        public static ushort[,] ProductSignalTypes { get; } = new ushort[,] {{6,0},
                                                                    {4,0},
                                                                    {8,13},
                                                                    {9,13},
                                                                    {11,3},
                                                                    {12,14},
                                                                    {13,14},
                                                                    {14,14},
                                                                    {15,14}
                                                                    };

        public static ushort[,] InputSignalTypes { get; } = new ushort[,] {  {1,1},
                                                                    {2,11},
                                                                    {3,11},
                                                                    {4,5},
                                                                    {5,6},
                                                                    {6,7},
                                                                    {7,8},
                                                                    {10,12}
                                                                    };

        public static ushort[,] InletPipeSignalTypes { get; } = new ushort[,] {  {1,0},
                                                                        {2,0},
                                                                        {3,0}
                                                                        };

        /// <summary>
        /// Starts at 1, so the four members are 1 to 4 and a default value of 0 matches none of
        /// them.
        /// </summary>
        public enum ComFunction {getIO = 1 , getWP, sendIO, sendWP};
        public enum FormFunction { Fromsetup = 0, FromEdit };
        
        /// <summary>
        /// Numbered 1 to 15 in declaration order; 0 names no function.
        /// </summary>
        public enum Inputfunctions
        {
            _ExternalActivation = 1,
            _ReleaseProgram,
            _ReleaseHold,
            _StartProgram,
            _StopProgram,
            _Pause,
            _ExternalErrorSignal,
            _LowLevelProduct,
            _LowLevelProductGlobal,
            _SafetyActive,
            _ProductRecognition,
            _EmptyCan,
            _EmptyCanGlobal,
            _EmptyCanPause,
            _EmptyCanGlobalPause,
        }
        public enum MachineState : ushort
        {
            SelectNewMachine = 0,
            EditExistingSetup,
            EditExistingWashProgramOrIO,
            SaveDownload,
        }
        /// <summary>
        /// Only odd values from 1 to 15 are named. Every SA type is at least 9 and every MA type is
        /// below 9, which is what the &gt;= SA2C test in MaxPress relies on.
        /// </summary>
        public enum MachineType : ushort
        {   
            MA2C = 1,
            MA2CM = 3,
            MA3C = 5,
            MA3CM = 7,
            SA2C = 9,
            SA2CM = 11,
            SA3C = 13,
            SA3CM = 15
        }
        internal enum  Language
        {
        _English = 0,
        _Danish,
        }

        public enum Outputfunctions
        {
            _AirValve = 1,
            _RinseValve,
            _HotWaterValve,
            _ProductWaterValve,
            /// <summary>
            /// The explicit 6 skips 5, so no output function has the value 5, and every later
            /// member shifts up: _AreaValve is 7 and _ManualActive is 16.
            /// </summary>
            _ProductValve = 6,
            _AreaValve,
            _ProgramFinished,
            _SystemActive,
            _SystemActiveinv,
            _Error,
            _ExternalRelease,
            _ProgramActive,
            _SystemReady,
            _ErrorINV,
            _ManualActive,
       }



        public enum ProgramList
        {
            _StepNo = 0,
            _Activtivy,
            _Product,
            _Time,
            _Pressure,
            _Area_A,
            _Area_B,
            _Area_C,
            _Area_D,
            _Area_E,

        }
        public enum textstrings { _Outputfunctions = 0, _Inputfunctions, _Time_sec };


        /// <summary>
        /// Numbered 1 to 6; 0 names no action.
        /// </summary>
        public enum WashActions
        {
            _NoAction = 1,
            _ActionPause,
            _WaitStepTime,
            _WaitForInput,
            _ActivateOutput,
            _DeActivateOutput
        }
        public const bool OUTPUT    = true;
        public const bool INPUT     = false;
        /// <summary>
        /// Worked out on every read as dpiScale times 24, with Convert rounding to nearest: 1.0
        /// gives 24, 1.25 gives 30, and 1.1 gives 26 because 26.4 rounds down.
        /// </summary>
        public static ushort StepButtonSize
        {
            get{return Convert.ToUInt16(dpiScale*24);}
        }
        /// <summary>
        /// Worked out once, when the class is first used, from dpiScale at that moment. A later
        /// change to dpiScale does not resize it. At 1.5 scale it is 668 by 448 (448.5 rounds to
        /// even).
        /// </summary>
        public static  Size StandardFormSize { get; set;}=new Size(Convert.ToInt32(445 * dpiScale), Convert.ToInt32(299 * dpiScale));
        /// <summary>
        /// One Font instance is shared by every reader, and replacing it through the setter does
        /// not change controls that already hold the old one.
        /// </summary>
        public static Font  StandardFont     { get; set;}= new Font("Tahoma", 10, FontStyle.Bold);
        public static ushort programButtonMaxRow    { get; set;} = 4;
        public static ushort stepButtonMaxRow       { get; set;} = 5;
        public static ushort stepButtonMaxColoumn   { get; set;} = 2;
        
         /// <summary>
         /// A public, writable static field loaded from the project resources when the class is
         /// initialized; all readers share that one Image object.
         /// </summary>
         public static Image LogoImage               = HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD_Transperant_Hvid;

        // Default/typical maximum settings and wash programs
        public const int _DefaultPauseTimeout               = 600;

        public const int _DefaultCloseValveTime             = 3;

        public const ushort EnableAdjPressMask             = 0x0001;

        /// <summary>
        /// 0xFFFE is the bitwise complement of EnableAdjPressMask, so ANDing with it clears bit 0
        /// only: 0x0003 &amp; 0xFFFE gives 0x0002.
        /// </summary>
        public const ushort DisableAdjPressMask            = 0xFFFE;

        public const ushort EnableMixChemMask              = 0x0002;

        /// <summary>
        /// The complement of EnableMixChemMask clears bit 1 only: 0x0003 &amp; 0xFFFD gives 0x0001.
        /// </summary>
        public const ushort DisableMixChemMask             = 0xFFFD;
        public const ushort ColdWaterValvePort             = 0;

        public const ushort ProductWaterValvePort          = 1;

        public const ushort AirValvePort                   = 2;

        public const ushort AlwaysUsedByBlock              = 3;
        /// <summary>
        /// Returns the pressure ceiling for a machine type given as its MachineType number. With
        /// PlcFirmwareIdx 1, SA2CM (11) passes both tests and gets MaxSatPresIdx converted to int,
        /// while MA3CM (7) fails the type test and gets 15. With PlcFirmwareIdx 0, every type gets
        /// 15.
        /// </summary>
        public static int MaxPress(int machineType)
        {
            if(Properties.Settings.Default.PlcFirmwareIdx > 0 && machineType>=(int)MachineType.SA2C)
                return Convert.ToInt32(Properties.Settings.Default.MaxSatPresIdx);
            return  MAXPRESS;
        }
        /// <summary>
        /// Worked out on each read: 32 areas when PlcFirmwareIdx is above 0, otherwise 20.
        /// </summary>
        public static int AreaNo { get{ return (Properties.Settings.Default.PlcFirmwareIdx > 0) ? AREANO_32: AREANO_20 ; } }
    }
}
