/*
 * Round-trips saved state through Document: the COM search options and a UI language file holding
 * an empty text. It also activates the main window with a start address that is not a number. The
 * first two tests restore or delete the files they touch in finally blocks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DCON_Utility;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    public class SearchOptionTests
    {
        [Fact]
        public void SavedSearchOptionsAreLoadedAgain()
        {
            string file = Document.SearchOptionFile;
            // Keeps the user's saved options, or null if there were none, so finally can put the
            // file back or remove it.
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                Utility.sOption = new SearchComportOption();
                Utility.sOption.portNumber = 3;
                Utility.sOption.endAddress = 12;
                Utility.sOption.useRTU = true;
                Utility.sOption.baudrate.Clear();
                Utility.sOption.baudrate.Add(8);
                Document.SaveSearchOption();

                // Clearing sOption makes the asserts depend on LoadSearchOption having read the
                // file.
                Utility.sOption = null;
                Document.LoadSearchOption();

                Assert.Equal(3, Utility.sOption.portNumber);
                Assert.Equal(12, Utility.sOption.endAddress);
                Assert.True(Utility.sOption.useRTU);
                // baudrate yields an object array, so the boxed 8 is compared as one.
                Assert.Equal(new object[] { 8 }, Utility.sOption.baudrate.ToArray());
            }
            finally
            {
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void LanguageFileKeepsTheTextsThatFollowAnEmptyOne()
        {
            string file = Document.LanguageFile("TEST", "English");
            if (File.Exists(file)) File.Delete(file);
            try
            {
                Document.SaveUILanguage("TEST", "English", new System.Collections.ArrayList { "txtName", "lbName" },
                    new System.Collections.ArrayList { "", "Name" }, true);
                System.Collections.Hashtable texts = Document.LoadUILanguage("TEST", "English");
                Assert.Equal("", texts["txtName"]);
                Assert.Equal("Name", texts["lbName"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AddressThatIsNoNumberIsLeftWhenTheWindowIsActivated()
        {
            frmMain main = UI.QuietMain();
            Utility.sOption.portNumber = 3;
            UI.Field<TextBox>(main, "txtStart").Text = "abc";
            // This test has no assert: it passes when the Activated handler returns without
            // throwing for the text abc.
            UI.Call(main, "frmMain_Activated", main, EventArgs.Empty);
            main.Dispose();
        }
    }
}
