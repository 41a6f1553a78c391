/*
 * Drives the main window through its menus and buttons and reads its private fields by reflection.
 * ShowDialog blocks the test, so modal dialogs are answered by a timer that finds the visible
 * dialog and acts on it. Saved settings outlive each window, so a window opened after another has
 * closed sees what that one saved. Expected values use the window's F format, so they follow the
 * current culture.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SysaBex;
using Xunit;

// Drives the real MainForm under a display. Every test starts from stored settings with four
// digits, the first tab and no advert.
public class MainFormTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this save resets the stored settings before
    /// each one.
    /// </summary>
    public MainFormTests()
    {
        new CSettings { m_nShowAd = 0 }.Save();
    }

    static T Get<T>(object owner, string name)
    {
        // Finds only private instance fields declared on the object's runtime type. A wrong name
        // gives null, and GetValue then throws.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static MainForm Open()
    {
        MainForm form = new MainForm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    // Acts once on the dialog of type T as soon as it is shown modally.
    static Timer OnDialog<T>(Action<T> act) where T : Form
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Ticks run on the UI thread while the modal loop pumps messages, and a form of type T
            // that is not yet visible is skipped.
            T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dlg != null)
            {
                // Stops first, so act runs at most once.
                timer.Stop();
                act(dlg);
            }
        };
        timer.Start();
        return timer;
    }

    static string Output(MainForm form, int tab)
    {
        return Get<TextBox[]>(form, "outTextBox")[tab].Text;
    }

    static void Type(MainForm form, int tab, string text, int inpUnit, int outUnit)
    {
        Get<ListViewExt[]>(form, "inpListView")[tab].Items[inpUnit].Selected = true;
        Get<ListViewExt[]>(form, "outListView")[tab].Items[outUnit].Selected = true;
        Get<TextBox[]>(form, "inpTextBox")[tab].Text = text;
    }

    [Fact]
    public void CelsiusToFahrenheitConvertsEveryRow()
    {
        using (MainForm form = Open())
        {
            // 100 from row 1 to row 2 gives 212, and every row of both lists is filled too: 373.15
            // in row 0 and 671.67 in row 3.
            Type(form, 0, "100", 1, 2);

            Assert.Equal(212.0.ToString("F4"), Output(form, 0));
            ListViewExt outList = Get<ListViewExt[]>(form, "outListView")[0];
            Assert.Equal(373.15.ToString("F4"), outList.Items[0].SubItems[2].Text);
            Assert.Equal(671.67.ToString("F4"), Get<ListViewExt[]>(form, "inpListView")[0].Items[3].SubItems[2].Text);
        }
    }

    [Fact]
    public void BadInputIsReportedUntilANumberComesBack()
    {
        using (MainForm form = Open())
        {
            TextBox output = Get<TextBox[]>(form, "outTextBox")[0];

            // Non-numeric text puts a message and the error colour in the output. A number, such
            // as 300 from row 0 to row 1, restores both.
            Type(form, 0, "abc", 0, 1);
            Assert.Equal("Please enter valid number", output.Text);
            Assert.Equal(Get<Color>(form, "outBoxWrongColor"), output.BackColor);

            Type(form, 0, "300", 0, 1);
            Assert.Equal(26.85.ToString("F4"), output.Text);
            Assert.Equal(Get<Color>(form, "outBoxRightColor"), output.BackColor);
        }
    }

    [Fact]
    public void TabBroughtToFrontConvertsItsOwnInput()
    {
        using (MainForm form = Open())
        {
            TabControl tabs = form.Controls.OfType<TabControl>().Single();
            tabs.SelectedIndex = 1;
            tabs.SelectedIndex = 0;
            Type(form, 1, "2500", 0, 2);
            Assert.Equal(1.0.ToString("F4"), Output(form, 1));

            // Only when tab 1 comes to the front is its own input converted: 2500 from row 0 to
            // row 2 gives 2.5, not the 1 read while the tab was behind.
            tabs.SelectedIndex = 1;

            Assert.Equal(2.5.ToString("F4"), Output(form, 1));
        }
    }

    [Fact]
    public void OptionsOkChangesTheFormatAndCancelDoesNot()
    {
        using (MainForm form = Open())
        {
            Type(form, 0, "100", 1, 2);
            ToolStripMenuItem options = Get<ToolStripMenuItem>(form, "optionsToolStripMenuItem");

            OnDialog<Options>(dlg =>
            {
                dlg.Controls.OfType<NumericUpDown>().Single().Value = 2;
                ((Button)dlg.AcceptButton).PerformClick();
            });
            // Opens Options modally, and the timer sets 2 digits and presses OK before this call
            // returns.
            options.PerformClick();
            Assert.Equal(212.0.ToString("F2"), Output(form, 0));

            OnDialog<Options>(dlg =>
            {
                dlg.Controls.OfType<NumericUpDown>().Single().Value = 5;
                ((Button)dlg.CancelButton).PerformClick();
            });
            options.PerformClick();
            // After Cancel with 5, typing again still gives two decimals, so the cancelled value
            // was not stored.
            Type(form, 0, "100", 1, 2);
            Assert.Equal(212.0.ToString("F2"), Output(form, 0));
        }
    }

    [Fact]
    public void TabAndFormatSurviveARestart()
    {
        MainForm form = Open();
        form.Controls.OfType<TabControl>().Single().SelectedIndex = 2;
        Get<CSettings>(form, "m_settings").m_nDigits = 2;
        form.Close();

        using (MainForm again = Open())
        {
            Assert.Equal(2, again.Controls.OfType<TabControl>().Single().SelectedIndex);
            Assert.Equal(1.0.ToString("F2"), Output(again, 2));
        }
    }

    [Fact]
    public void AdvertTurnedOffStaysOffAtTheNextStart()
    {
        // A default CSettings has m_nShowAd set to 1, so the next window shows the advert.
        new CSettings().Save();
        int adverts = 0;
        OnDialog<AdForm>(dlg =>
        {
            adverts++;
            dlg.Controls.OfType<CheckBox>().Single().Checked = false;
            ((Button)dlg.AcceptButton).PerformClick();
        });
        Open().Close();
        Assert.Equal(1, adverts);

        // The using disposes this second timer, so no handler lingers into later tests. The count
        // stays 1 because the unchecked box kept the advert away.
        using (OnDialog<AdForm>(dlg => { adverts++; dlg.Close(); }))
        {
            Open().Close();
        }
        Assert.Equal(1, adverts);
    }

    [Fact]
    public void PressMeShowsNameAndVersion()
    {
        using (MainForm form = Open())
        {
            string text = null;
            OnDialog<AboutBox>(dlg =>
            {
                text = dlg.Controls.OfType<Label>().Single().Text;
                ((Button)dlg.AcceptButton).PerformClick();
            });
            Get<Button>(form, "buttonPressMe").PerformClick();

            Assert.Contains("Unit Converter Basic", text);
            Assert.Contains("1.0.0.0", text);
        }
    }
}
