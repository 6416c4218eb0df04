/*
 * Lists the four ways a calendar can be split into output files.
 */
using System.Windows.Forms;

public enum SplitMode {
    OneFilePerCalendarItem,
    FixedItemCount,
    ByMonth,
    ByYear
}
