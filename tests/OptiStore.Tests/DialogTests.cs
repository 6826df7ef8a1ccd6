/*
 * Drives the two parameter edit dialogs against a freshly built 3GV default set. It checks which
 * entries their apply step refuses and what that step writes back. Locate turns a list-view row
 * into the parameter index and number the way the main window does. Apply invokes the private
 * apply method by reflection and returns its string. Each test then reads the set to see whether
 * the value, the dependent limits and the modified flag changed. A non-null return marks a refused
 * entry, and null marks an accepted one.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OptiStore.Tests
{
    /// <summary>
    /// The parameter edit dialogs on real default sets, opened with the arguments
    /// MainParameter_listView_ItemActivate passes. The OK handler's apply step (ApplyValue /
    /// ApplyChoice) is called directly, because a refused entry shows a MessageBox.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Runs one non-public instance method of the dialog and returns its text result, so a
        /// dialog can be tested without its OK button showing a message box.
        /// </summary>
        private static string Apply(Form dialog, string method, object entry)
        {
            // Instance|NonPublic finds only a private or protected instance method of exactly this
            // name; if there is none, m is null and the Invoke below throws, failing the test.
            MethodInfo m = dialog.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            // The entry is the single argument: a string for the value dialog and an int index for
            // the list dialog. The cast to string means a null return reads as accepted.
            return (string)m.Invoke(dialog, new object[] { entry });
        }

        /// <summary>Row (1-based) of group 1 as the list view shows it, mapped as MainForm does.</summary>
        private static bool Locate(Para_Drive set, int row, out int paraIndex, out int paraNO)
        {
            // Only group 1 is mapped. Get_ParaIndex takes group by ref, but any change to it is
            // discarded here.
            int group = 1;
            paraIndex = -1;
            bool range = set.Get_ParaIndex(ref group, row, ref paraIndex);
            // Range and list parameters are held in separate tables, so the returned flag chooses
            // which reader turns paraIndex into the parameter number.
            paraNO = range ? set.ReadRangePara_ParaNO(0, paraIndex) : set.ReadListPara_ParaNO(0, paraIndex);
            return range;
        }

        [Fact]
        public void ValueDialog_RefusesEmptyAndOutOfRange_AppliesInRangeValueWithDependants()
        {
            Para_Drive set = new Para_3GV("English", "kW");
            int pi, paraNO;
            Assert.True(Locate(set, 1, out pi, out paraNO));   // P1-01 maximum speed
            string before = set.ReadRangePara_Current_DV(0, pi);
            // The maximum is parsed with en-US so its decimal point reads the same under any test
            // culture; max + 1 then gives an entry just past the limit.
            double max = double.Parse(set.ReadRangePara_Max_DV(0, pi), System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            ParameterDialog_Value dialog = new ParameterDialog_Value(1, paraNO, pi, 0, set);

            // The empty, too-large and non-numeric entries each return a message, and none of them
            // may touch the set, as the checks after the unchanged entry show.
            Assert.NotNull(Apply(dialog, "ApplyValue", ""));
            Assert.NotNull(Apply(dialog, "ApplyValue", (max + 1).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"))));
            Assert.NotNull(Apply(dialog, "ApplyValue", "abc"));
            // Re-entering the current text is accepted but counts as no change: the dialog result
            // is Cancel, the value stays the same and modified stays false.
            Assert.Null(Apply(dialog, "ApplyValue", before));   // unchanged: nothing written
            Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            Assert.Equal(before, set.ReadRangePara_Current_DV(0, pi));
            Assert.False(set.modified);

            // Surrounding spaces are accepted, and the stored value is formatted with one decimal,
            // so 40 reads back as 40.0.
            Assert.Null(Apply(dialog, "ApplyValue", " 40 "));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal("40.0", set.ReadRangePara_Current_DV(0, pi));
            // ModifyParaSet ran: P1-01 is the upper limit of P1-02.
            int pi102, no102;
            Locate(set, 2, out pi102, out no102);
            // Row 2's maximum now follows the new value, which shows the change reached a
            // dependent parameter and not only the edited one.
            Assert.Equal("40.0", set.ReadRangePara_Max_DV(0, pi102));
            Assert.True(set.modified);
        }

        [Fact]
        public void ListDialog_RefusesNoSelection_AppliesAChoice()
        {
            Para_Drive set = new Para_3GV("English", "kW");
            int pi = -1, paraNO = 0, row;
            // Scans group 1, rows 1 to 29, for the first list parameter (Locate returns false)
            // that is writable and offers at least two choices.
            for (row = 1; row < 30; row++)
                if (!Locate(set, row, out pi, out paraNO) && !set.ReadListPara_ReadOnly(0, pi) && set.ReadListPara_ParameterList(0, pi).Length > 1)
                    break;
            // Fails if no such row was found before the scan ran out.
            Assert.True(row < 30);
            int current = set.ReadListPara_CurrentIndex(0, pi);
            // Takes whichever of the first two choices is not current, so applying it is always a
            // real change.
            int choice = current == 0 ? 1 : 0;
            // The list dialog takes a zero-based row, hence row - 1, while Locate takes the
            // one-based row.
            ParameterDialog_List dialog = new ParameterDialog_List(1, paraNO, pi, row - 1, set);

            // Index -1 means no selection; it is refused without setting modified.
            Assert.NotNull(Apply(dialog, "ApplyChoice", -1));
            Assert.False(set.modified);
            Assert.Null(Apply(dialog, "ApplyChoice", choice));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(choice, set.ReadListPara_CurrentIndex(0, pi));
            Assert.True(set.modified);
        }
    }
}
