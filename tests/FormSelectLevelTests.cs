/*
 * Drives Form_SelectLevel through real modal ShowDialog calls: each test hooks the Shown event,
 * which fires once the dialog is on screen, and clicks its buttons from there so the dialog closes
 * without a user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using revit_tester;
using Xunit;

public class FormSelectLevelTests
{
    private static Form_SelectLevel NewForm(List<Level> levels)
    {
        // The levels field is set before ShowDialog, since the null case below shows the form
        // acting on it while it opens.
        return new Form_SelectLevel { levels = levels };
    }

    [Fact]
    public void ListsLevelNamesAndOkGivesTheChosenLevel()
    {
        var levels = new List<Level> { new Level { Name = "Ground" }, new Level { Name = "First" } };
        Form_SelectLevel form = NewForm(levels);
        string[] shown = null;
        form.Shown += (s, e) =>
        {
            // Controls with a string key finds a direct child by its Name, so these tests depend
            // on the names of the list and the buttons.
            var list = (ListBox)form.Controls["listBox_SelectLevel"];
            shown = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
            // Choosing index 1 picks First, so SelectedLevel must map the list position back to
            // the same Level object, which Assert.Same checks.
            list.SelectedIndex = 1;
            ((Button)form.Controls["button_OK"]).PerformClick();
        };
        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.Equal(new[] { "Ground", "First" }, shown);
        Assert.Same(levels[1], form.SelectedLevel);
    }

    [Fact]
    public void OkWithNothingSelectedIsIgnoredAndCancelCancels()
    {
        Form_SelectLevel form = NewForm(new List<Level> { new Level { Name = "Ground" } });
        DialogResult afterOk = DialogResult.Yes;
        form.Shown += (s, e) =>
        {
            ((Button)form.Controls["button_OK"]).PerformClick();
            // Read before Cancel: None means that OK with no selection neither closed the form nor
            // set a result.
            afterOk = form.DialogResult;
            ((Button)form.Controls["button_Cancel"]).PerformClick();
        };
        Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        Assert.Equal(DialogResult.None, afterOk);
        Assert.Null(form.SelectedLevel);
    }

    [Fact]
    public void WithoutLevelsTheFormAborts()
    {
        // No handler clicks anything here, so the form must close itself with Abort when levels is
        // null, or ShowDialog would never return.
        Assert.Equal(DialogResult.Abort, NewForm(null).ShowDialog());
    }
}
