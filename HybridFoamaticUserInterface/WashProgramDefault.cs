/*
 * Builds a fixed ten-step demonstration wash program: rinse, foam with product 1, pause, flush,
 * fill pipe, rinse, sanitize with product 2, pause, flush and rinse. Each step is a new
 * WashStepItem given an activity, pressure and time and appended to stepItems, so the list order
 * follows the code order. Every step except the two pauses sets Area[0] to 1; the pauses use
 * pressure 0 and time 600.
 */
namespace HybridFoamaticUserInterface
{
    class WashProgramDefault
    {
        /// <summary>
        /// Each call returns a new program object, and the caller's IDno becomes ProgramID
        /// unchanged.
        /// </summary>
        public static WashProgramItem programDemo ( ushort IDno)
        {
            WashProgramItem wi = new WashProgramItem() { ProgramName = "Demo", ProgramID = IDno };
            WashStepItem si = new WashStepItem();
            si.ActivityID = Declarations.defaultRinseActivity;
            si.Pressure = 5;
            si.Time = 45;
            si.Area [0] = 1;
            wi.stepItems.Add(si);

            // A fresh object per step is needed; reusing si would add the same reference twice, so
            // changing one step would change both.
            si = new WashStepItem();
            si.ActivityID = Declarations.defaultFoamActivity;
            si.Pressure = 15;
            si.Time = 60;
            si.Product [0] = 1;
            si.Area[0] = 1;
            wi.stepItems.Add(si);

            // Product and Area are left at their defaults here, so this step names no area or
            // product.
            si = new WashStepItem();
            si.ActivityID = Declarations.defaultPauseActivity;
            si.Pressure = 0;
            si.Time = 600;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultFlushActivity;
            si.Pressure = 15;
            // Both flush steps use time 0 while every other step has a positive time.
            si.Time = 0;
            si.Area[0] = 1;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultFillPipeActivity;
            si.Pressure = 5;
            si.Time = 30;
            si.Area[0] = 1;
            wi.stepItems.Add(si);


            si = new WashStepItem();
            si.ActivityID = Declarations.defaultRinseActivity;
            si.Pressure = 5;
            si.Time = 60;
            si.Area[0] = 1;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultSanitizeActivity;
            si.Pressure = 15;
            si.Time = 60;
            // The sanitize step uses product 2, where the foam step uses product 1.
            si.Product[0] = 2;
            si.Area[0] = 1;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultPauseActivity;
            si.Pressure = 0;
            si.Time = 600;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultFlushActivity;
            si.Pressure = 15;
            si.Time = 0;
            si.Area[0] = 1;
            wi.stepItems.Add(si);

            si = new WashStepItem();
            si.ActivityID = Declarations.defaultRinseActivity;
            si.Pressure = 5;
            si.Time = 60;
            si.Area[0] = 1;
            wi.stepItems.Add(si);


            return wi;
        }
    }
}
