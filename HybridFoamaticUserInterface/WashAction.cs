/*
 * Edits the ordered action list of one wash activity item held by reference, so changes land
 * directly in the caller's item. New and edited actions go through a modal WashActionForm and are
 * stored only when it returns OK. Wait-step-time actions carry no parameter and are added without
 * a dialog. Adding and inserting stop at Declarations.MAXACTION and show a warning box instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    class WashAction
    {
        WashActivityItem ActItem;
        public WashAction(WashActivityItem actItm)
        {
            ActItem = actItm;
        }
        public void AddAction(ushort actid)
        {
            if (ActItem.Actions.Count < Declarations.MAXACTION)
            {
                if (actid != (ushort)Declarations.WashActions._WaitStepTime)
                {
                    WashActionForm waForm = new WashActionForm(actid);
                    // Cancelling the dialog adds nothing; the form is disposed in both cases.
                    if (waForm.ShowDialog() == DialogResult.OK)
                    {
                        ActItem.Actions.Add(waForm.ActItem);
                    }
                    waForm.Dispose();
                }
                else
                {
                    WashActionItem washact = new WashActionItem();
                    washact.ActionType = actid;
                    ActItem.Actions.Add(washact);
                }
            }
            else
            {
                MessageBox.Show(Lang.rm.GetString("MaxNoOfWashstepsCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        public void InsertNewAction(ushort actid, int insertidx)
        {
            if (ActItem.Actions.Count < Declarations.MAXACTION)
            {
                // An index at or past the end appends through AddAction, which checks the limit
                // again and shows the same dialog.
                if (insertidx >= ActItem.Actions.Count())
                {
                    AddAction(actid);
                }
                else
                {
                    if (actid != (ushort)Declarations.WashActions._WaitStepTime)
                    {
                        WashActionForm waForm = new WashActionForm(actid);
                        if (waForm.ShowDialog() == DialogResult.OK)
                        {
                            ActItem.Actions.Insert(insertidx, waForm.ActItem);
                        }
                        waForm.Dispose();
                    }
                    else
                    {
                        WashActionItem washact = new WashActionItem();
                        washact.ActionType = actid;
                        ActItem.Actions.Insert(insertidx, washact);
                    }
                }
            }
            else
            {
                MessageBox.Show(Lang.rm.GetString("MaxNoOfWashstepsCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        public void RemoveAction(int actidx)
        {
            ActItem.Actions.RemoveAt(actidx);
        }

        /// <summary>
        /// newidx applies to the list after removal, so moving the first of [A,B,C] to 2 yields
        /// [B,C,A].
        /// </summary>
        public void MoveAction(int orgidx, int newidx)
        {
            WashActionItem wact = ActItem.Actions[orgidx];
            RemoveAction(orgidx);
            ActItem.Actions.Insert(newidx, wact);
        }
        public void EditAction(int actidx)
        {
            // The form is seeded from the existing item but fills its own new WashActionItem. OK
            // replaces the list entry with that new object, and Cancel leaves the original
            // untouched.
            WashActionForm waForm = new WashActionForm(ActItem.Actions[actidx]);
            if (waForm.ShowDialog() == DialogResult.OK)
            {
                ActItem.Actions[actidx] = waForm.ActItem;
            }
            waForm.Dispose();
        }


    }
}
