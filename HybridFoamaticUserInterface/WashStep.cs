using System;
using System.Linq;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Runs the step dialog for one installation, which also supplies the activity list used to
    /// count actions.
    /// </summary>
    class WashStep
    {
        private InstallationParam washInstallation;

        public WashStep(InstallationParam wi)
        {
            washInstallation = wi;
        }
        /// <summary>
        /// Adds a step to the wash program as per wash activity in a specified position
        /// </summary>
        /// <param name="wpItem">Current wash program</param>
        /// <param name="wa">Wash activity item</param>
        /// <param name="stpIndex">Position in the program</param>
        /// <returns>True if number of activities not exceeded else false</returns>
        public bool AddStep( WashProgramItem wpItem, WashActivityItem wa, int stpIndex)
        {
            // With 32 steps already present, no dialog opens and the program stays unchanged.
            if (wpItem.stepItems.Count() >= Declarations.MAXSTEPSINPROGRAM)       // Check that not more than maximum number of washsteps 
            {
                return true;                            // Do nothing - just return.
            }

            StepParam step = new StepParam( washInstallation, wa.ActivityID); 
            if (step.ShowDialog() == DialogResult.OK)
            {
                // The step is inserted before counting so the total includes it. Above 895 actions
                // it is removed again at the same index, leaving the list as it was.
                wpItem.stepItems.Insert(stpIndex, step.ProgramStepItm);
                if (WashProgram.CalculateNoOfActions(wpItem, washInstallation.WashActivities) > Declarations.MAXACTIONSINPROGRAM)
                {
                    wpItem.stepItems.RemoveAt(stpIndex);
                    MessageBox.Show(Lang.rm.GetString("ActionsExceeded"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the dialog's item on OK, or null on cancel so the caller can keep the original
        /// step.
        /// </summary>
        public WashStepItem EditStep(WashStepItem ws)
        {
            StepParam step = new StepParam(washInstallation, ws);
            if (step.ShowDialog() == DialogResult.OK)
            {
                return step.ProgramStepItm;
            }
            return null;
        }
    }
}
