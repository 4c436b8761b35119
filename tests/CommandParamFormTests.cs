/*
 * Tests CommandParamForm by building it from a token string, driving the modal dialog from its
 * Shown event, then checking DialogResult, Values and the generated controls, which are matched to
 * tokens by control order.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSconMaker;
using Xunit;

public class CommandParamFormTests
{
    // Shows the dialog modally, enters the values once it is shown, then clicks the named button.
    static CommandParamForm Run(string tokens, string button, params decimal[] values)
    {
        var form = new CommandParamForm("cmd", tokens.ToList());
        // ShowDialog blocks until the form closes, so values are typed and the button pressed from
        // Shown; value i goes to the i-th NumericUpDown.
        form.Shown += (s, e) =>
        {
            var inputs = form.Controls.OfType<NumericUpDown>().ToList();
            for (int i = 0; i < values.Length; i++)
                inputs[i].Value = values[i];
            form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        };
        form.ShowDialog();
        return form;
    }

    /// <summary>
    /// Skips the first label, which isn't tied to a token, leaving one label per token.
    /// </summary>
    static string[] Labels(CommandParamForm form) =>
        form.Controls.OfType<Label>().Skip(1).Select(l => l.Text).ToArray();

    [Fact]
    public void AddGivesValuesInTokenOrder()
    {
        // Tokens x, y, y, z take 12, 3, 4 and 1.5 in that order.
        var form = Run("xyyz", "追加", 12, 3, 4, 1.5m);
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal(new[] { "12", "3", "4", "1.5" }, form.Values);
    }

    [Fact]
    public void CancelLeavesValuesNull()
    {
        var form = Run("xy", "キャンセル", 1, 2);
        Assert.Equal(DialogResult.Cancel, form.DialogResult);
        Assert.Null(form.Values);
    }

    [Fact]
    public void OnlyRepeatedLettersAreNumbered()
    {
        Assert.Equal(new[] { "X", "Y (1)", "Y (2)" }, Labels(new CommandParamForm("cmd", "xyy".ToList())));
    }

    [Fact]
    public void OnlyLowercaseZIsTheTimeField()
    {
        var form = new CommandParamForm("cmd", "zZ".ToList());
        Assert.Equal(new[] { "Z [時間]", "Z" }, Labels(form));
        var time = form.Controls.OfType<NumericUpDown>().First();
        var whole = form.Controls.OfType<NumericUpDown>().Last();
        // The lowercase z field allows up to 999 with two decimals in 0.1 steps; uppercase Z is a
        // whole number up to 9999.
        Assert.Equal(new[] { 999m, 2, 0.1m }, new[] { time.Maximum, time.DecimalPlaces, time.Increment });
        Assert.Equal(new[] { 9999m, 0, 1m }, new[] { whole.Maximum, whole.DecimalPlaces, whole.Increment });
        Assert.Equal(new[] { "2", "7" }, Run("zZ", "追加", 2, 7).Values);
    }

    [Fact]
    public void NoTokensShowsHeaderAndButtonsOnly()
    {
        var form = Run("", "追加");
        Assert.Equal(3, form.Controls.Count);
        Assert.Empty(form.Values);
    }

    [Fact]
    public void TimeValueUsesADotUnderACommaCulture()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // de-DE writes decimals with a comma, yet Values must still read 1.5.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new[] { "1.5" }, Run("z", "追加", 1.5m).Values);
        }
        finally
        {
            // Restores the thread culture so later tests on this thread run unchanged.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
