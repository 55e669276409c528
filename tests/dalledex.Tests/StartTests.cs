/*
 * Checks the main window's starting state on the shared farm fixture. All four job pages are
 * detached, leaving the top tab control empty, and only button4 and button2 show among the three
 * buttons checked.
 */
using System.Windows.Forms;
using Xunit;

namespace dalledex.Tests
{
    [Collection("farm")]
    public class StartTests
    {
        readonly Farm farm;

        public StartTests(Farm farm) { this.farm = farm; }

        [Fact]
        public void OpensOnTheWelcomeStateWithTheJobTabsDetached()
        {
            Ui.Do(() =>
            {
                var tabs = Ui.Get<TabControl>(farm.Fresh, "tabControl_top");
                // A null Parent means the page was taken out of the tab control, not only hidden.
                foreach (string page in new[] { "tabPage_welcome", "tabPage_submit", "tabPage_forder", "tabPage_jobinfo" })
                    Assert.Null(Ui.Get<TabPage>(farm.Fresh, page).Parent);
                Assert.Equal(0, tabs.TabPages.Count);
                Assert.True(Ui.Get<Button>(farm.Fresh, "button4").Visible);
                Assert.True(Ui.Get<Button>(farm.Fresh, "button2").Visible);
                Assert.False(Ui.Get<Button>(farm.Fresh, "button31").Visible);
            });
        }
    }
}
