/*
 * Each test queues its actions in a Shown handler, so they run inside ShowDialog's loop after the
 * controls already hold the policy, and the handler itself ends the dialog so that ShowDialog can
 * return. Controls are reached by their names through Find: chk and nud prefixes per rule,
 * txtSymbol, btnOK and btnCancel. Renaming any of them breaks these tests. Observations are
 * gathered in lists and asserted only after ShowDialog has returned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelmevia.Utility;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Shows the dialog modally (an X display is needed) and works its controls from the Shown
    /// event, as a user would. Only the closing test leaves edits unsaved, and it answers the
    /// confirmation box itself.
    /// </summary>
    public class PasswordDialogTests
    {
        /// <summary>
        /// Suffixes joined to the "chk" and "nud" prefixes; their order fixes the order of the
        /// expected lines.
        /// </summary>
        static readonly string[] Rules = { "Length", "Number", "Symbol", "Upper", "Lower" };

        [Fact]
        public void DialogShowsThePolicyAndSaveWritesTheControlsBack()
        {
            // Lower is the one count left as the -1 constructor made it; the expectations show it
            // unchecked, with its box disabled and reading 0.
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(-1);
            policy.nPasswordLength = 10;
            policy.nNumberOfNumbers = 2;
            policy.nNumberOfSymbols = 1;
            policy.nNumberOfUpperCase = 3;
            policy.strValidSymbols = "!, @";
            List<string> shown = new List<string>();

            using (PelmeviaPassword dialog = new PelmeviaPassword())
            {
                dialog.PasswordPolicy = policy;
                dialog.Title = "Policy";
                dialog.SaveButtonText = "Keep";
                dialog.Shown += delegate
                {
                    // Title is expected as the form's caption and SaveButtonText on btnOK; OK must
                    // start disabled, before any edit.
                    shown.Add(dialog.Text + " " + Find(dialog, "btnOK").Text + " " + Find(dialog, "btnOK").Enabled + " " + Find(dialog, "txtSymbol").Text);
                    foreach (string sRule in Rules)
                    {
                        Control nud = Find(dialog, "nud" + sRule);
                        shown.Add(sRule + " " + ((CheckBox)Find(dialog, "chk" + sRule)).Checked + " " + nud.Enabled + " " + ((NumericUpDown)nud).Value);
                    }
                    ((NumericUpDown)Find(dialog, "nudUpper")).Value = 2;
                    // Changing Upper from 3 to 2 is expected to enable OK.
                    shown.Add("Upper changed " + Find(dialog, "btnOK").Enabled);
                    ((CheckBox)Find(dialog, "chkNumber")).Checked = false;
                    ((Button)Find(dialog, "btnOK")).PerformClick();
                };

                // Unchecking Number and clicking OK must end the dialog with OK.
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                policy = dialog.PasswordPolicy;
            }

            Assert.Equal(new[] { "Policy Keep False !, @", "Length True True 10", "Number True True 2", "Symbol True True 1", "Upper True True 3", "Lower False False 0", "Upper changed True" }, shown);
            // Checked rules keep their boxes' values, with Upper now 2, while the unchecked Number
            // and Lower come back as -1.
            Assert.Equal(new[] { 10, -1, 1, 2, -1 }, new[] { policy.nPasswordLength, policy.nNumberOfNumbers, policy.nNumberOfSymbols, policy.nNumberOfUpperCase, policy.nNumberOfLowerCase });
            Assert.Equal("!, @", policy.strValidSymbols);
        }

        /// <summary>
        /// Answering OK to the confirmation closes the dialog as Cancel and keeps "!"; answering
        /// Cancel keeps it open, after which the handler saves, giving OK and "!, #".
        /// </summary>
        [Theory]
        [InlineData(DialogResult.OK, "closed", DialogResult.Cancel, "!")]
        [InlineData(DialogResult.Cancel, "open", DialogResult.OK, "!, #")]
        public void ClosingWithEditsAsksWhetherToLoseThem(DialogResult answer, string sExpectedState, DialogResult expectedResult, string sExpectedSymbols)
        {
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(2);
            policy.strValidSymbols = "!";
            string sState = "";
            DialogResult result;
            using (PelmeviaPassword dialog = new PelmeviaPassword())
            using (Timer answerer = new Timer())
            {
                dialog.PasswordPolicy = policy;
                // A Windows Forms Timer ticks on the UI thread, so it still fires while the
                // confirmation box runs its own modal loop.
                answerer.Interval = 100;
                // answers the confirmation box, which runs its own modal loop
                answerer.Tick += delegate
                {
                    // The first open form that is not the dialog is taken as the confirmation;
                    // setting DialogResult on a modally shown form closes it with that result.
                    foreach (Form box in Application.OpenForms)
                    {
                        if (box != dialog)
                        {
                            box.DialogResult = answer;
                            return;
                        }
                    }
                };
                dialog.Shown += delegate
                {
                    // Editing the symbols is what makes closing ask for confirmation.
                    Find(dialog, "txtSymbol").Text = "!, #";
                    answerer.Start();
                    // Visible is read straight after Close, which relies on Close having run the
                    // confirmation to its end.
                    dialog.Close();
                    sState = dialog.Visible ? "open" : "closed";
                    // Still open means the answer cancelled the close, so saving gives the OK
                    // result that the second case expects.
                    if (dialog.Visible)
                    {
                        ((Button)Find(dialog, "btnOK")).PerformClick();
                    }
                };
                result = dialog.ShowDialog();
                policy = dialog.PasswordPolicy;
            }

            Assert.Equal(new object[] { sExpectedState, expectedResult, sExpectedSymbols }, new object[] { sState, result, policy.strValidSymbols });
        }

        [Fact]
        public void BlankedNumericBoxIsResetToOneOnLeaving()
        {
            List<string> texts = new List<string>();
            using (PelmeviaPassword dialog = new PelmeviaPassword())
            {
                PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(1);
                policy.strValidSymbols = "!";
                dialog.PasswordPolicy = policy;
                dialog.Shown += delegate
                {
                    foreach (string sRule in Rules)
                    {
                        Control nud = Find(dialog, "nud" + sRule);
                        // Focus must be on the box first, so that moving it to Cancel later counts
                        // as leaving the box.
                        dialog.ActiveControl = nud;
                        // blanks the box's edit field, as a user deleting its digits does
                        foreach (Control edit in nud.Controls)
                        {
                            if (edit is TextBox)
                            {
                                edit.Text = "";
                            }
                        }
                        // Leaving the box is the step that should turn the blank back into 1.
                        dialog.ActiveControl = Find(dialog, "btnCancel");
                        texts.Add(sRule + " " + nud.Text);
                    }
                    dialog.Close();
                };
                dialog.ShowDialog();
            }

            Assert.Equal(new[] { "Length 1", "Number 1", "Symbol 1", "Upper 1", "Lower 1" }, texts);
        }

        static Control Find(Form dialog, string sName)
        {
            // Searching all children reaches controls nested in containers; an unknown name throws
            // IndexOutOfRangeException at [0].
            return (dialog.Controls.Find(sName, true)[0]);
        }
    }
}
