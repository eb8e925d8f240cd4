/*
 * Hosts each add-in on an AddInPage, drives it through the page's SetValue, SetEditable and
 * SetEnabled calls, and checks the WinForms control the add-in returned from Show and the events
 * it raised. Pump runs the message loop for a given time, so focus changes and timed actions can
 * happen before an assertion. ControlActivator is tested against controls named the way FieldName
 * builds them. QuaneRa is read after a session has been entered on the current thread through the
 * Dynamics NAV runtime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Dynamics.Framework.UI.Extensibility.WinForms;
using Microsoft.Dynamics.Framework.UI.WinForms.Controls;
using Microsoft.Dynamics.Nav.Runtime;
using Xunit;

namespace Tests
{
    // NAV page add-ins (012, 013, 018, 026) hosted on a page through the NAV stand-in under Xvfb, and
    // the NAV server helper (027). WinForms runs on one thread, so these tests share one class.
    public class NavAddInTests
    {
        [Fact]
        public void RenbeRex_ShowsPlaceholderThenScaledImage()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(80, 40))
                bmp.Save(file, ImageFormat.Png);
            var addIn = new CynoRio.RenbeRex();
            using (var page = new AddInPage(addIn, "Picture"))
            {
                var box = (PictureBox)page.Show();
                // Before any value is set, the box already holds an image and zooms it.
                Assert.NotNull(box.Image);
                Assert.Equal(PictureBoxSizeMode.Zoom, box.SizeMode);

                page.SetValue(file);
                // After the file is set, both the image and the box take the bitmap's own 80 by 40
                // size.
                Assert.Equal(new Size(80, 40), box.Image.Size);
                Assert.Equal(new Size(80, 40), box.Size);
                // The add-in's SizeMode value 3 is asserted to give StretchImage, whose value in
                // the WinForms enum is 1, so the number is not passed through as it is.
                addIn.SizeMode = 3;
                Assert.Equal(PictureBoxSizeMode.StretchImage, box.SizeMode);
            }
        }

        [Fact]
        public void PritaNia_RaisesEventAndColoursPerState()
        {
            var addIn = new CynoRio.PritaNia();
            var events = new List<string>();
            addIn.ControlAddIn += (index, data) => events.Add(data);
            using (var page = new AddInPage(addIn, "Customer No."))
            {
                var box = (TextBox)page.Show();
                addIn.BackgroundColorNormal = Color.Red;
                addIn.BackgroundColorNotEditable = Color.Gray;
                addIn.BackgroundColorNotEnabled = Color.Black;
                page.SetValue("C1000");
                Assert.Equal("C1000", box.Text);
                // Setting a value raises ControlAddIn once, carrying as data the caption the page
                // was made with.
                Assert.Equal(new[] { "Customer No." }, events);
                Assert.Equal(Color.Red, box.BackColor);

                page.SetEditable(false);
                Assert.Equal(Color.Gray, box.BackColor);
                page.SetEnabled(false);
                // Not-enabled outranks not-editable: with both off the box is black, and enabling
                // again falls back to gray until editing is allowed.
                Assert.Equal(Color.Black, box.BackColor);
                page.SetEnabled(true);
                Assert.Equal(Color.Gray, box.BackColor);
                page.SetEditable(true);
                Assert.Equal(Color.Red, box.BackColor);
            }
        }

        static readonly Guid PageGuid = new Guid("6f1e2d3c-0000-0000-8a9b-0c1d2e3f4a5b");

        /// <summary>The control name NAV gives a field: the page's GUID with the id (and page) in it.</summary>
        static string FieldName(int id, int page)
        {
            // Guid.ToByteArray keeps the first group in bytes 0 to 3 and the next two groups in
            // bytes 4-5 and 6-7, each little-endian, so writing into those bytes changes the
            // matching groups of the string.
            byte[] b = PageGuid.ToByteArray();
            if (page != 0)
            {
                // The page replaces the whole first group: page 21 turns it into "00000015".
                b[0] = (byte)page; b[1] = (byte)(page >> 8); b[2] = (byte)(page >> 16); b[3] = (byte)(page >> 24);
            }
            // The id's low 16 bits become the third group and its high bits the second: id 5 on
            // page 0 gives "6f1e2d3c-0000-0005-8a9b-0c1d2e3f4a5b".
            b[6] = (byte)id; b[7] = (byte)(id >> 8); b[4] = (byte)(id >> 16); b[5] = (byte)(id >> 24);
            return new Guid(b).ToString();
        }

        [Fact]
        public void ControlActivator_MovesFocusAndSendsKeys()
        {
            var addIn = new CynoRio.ControlActivator();
            // The page is created with PageGuid, the GUID the field names below are derived from.
            using (var page = new AddInPage(addIn, "", PageGuid.ToString()))
            {
                var name = new EllipsisTextBox { Name = FieldName(5, 0), Top = 10 };
                var city = new EllipsisTextBox { Name = FieldName(7, 21), Top = 40 };
                var check = new TransparentCheckBox { Name = FieldName(9, 0), Top = 70 };
                page.Content.Controls.AddRange(new Control[] { name, city, check });
                page.Show();

                page.SetValue("ID5");
                page.Pump(300);
                // Each command arrives as the field value; after pumping, the field with id 5
                // holds the focus.
                Assert.True(name.Focused);

                page.SetValue("CB9;TM20");
                page.Pump(300);
                Assert.True(check.Focused);

                // the start field on page 21 gets the focus on the next repaint
                page.SetValue("PG21;ST7");
                page.Pump(300);
                // Invalidate and Update force the repaint on which the start field takes the
                // focus.
                addIn.Control.Invalidate();
                addIn.Control.Update();
                page.Pump(100);
                Assert.True(city.Focused);

                // SendKeys needs an active window, which takes a window manager (Debian's jwm)
                using (var windowManager = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("jwm") { UseShellExecute = false }))
                {
                    // until the window manager has made the page active
                    for (int attempt = 0; attempt < 10 && city.Text != "abc"; attempt++)
                    {
                        // Each attempt waits, clears the text, activates the form and focuses the
                        // field before sending; the suffix changes every time, so no two values
                        // sent are the same text, and the loop ends once "abc" arrives or after
                        // ten tries.
                        page.Pump(500);
                        city.Text = "";
                        page.Form.Activate();
                        city.Focus();
                        page.SetValue("KBabc;TM" + (20 + attempt));
                        page.Pump(300);
                    }
                    // The window manager is killed whether or not the keys arrived, before the
                    // final assertion.
                    windowManager.Kill();
                }
                Assert.Equal("abc", city.Text);
            }
        }

        [Fact]
        public void NavMultiLineEdit_GivesEditsBack()
        {
            var addIn = new CynoRio.NavMultiLineEdit();
            var events = new List<string>();
            addIn.ControlAddIn += (index, data) => events.Add(data);
            using (var page = new AddInPage(addIn, "Comment"))
            {
                var box = (RichTextBox)page.Show();
                page.SetValue("first record");
                Assert.Equal(new[] { "Comment" }, events);
                Assert.False(addIn.HasValueChanged);
                // ReadBack is null while the user has changed nothing, in step with
                // HasValueChanged being false.
                Assert.Null(page.ReadBack<string>());

                box.Text = "edited text";
                Assert.Equal("edited text", page.ReadBack<string>());
                // Length follows the box's text: "edited text" has 11 characters and "second
                // record" 13.
                Assert.Equal(11, addIn.Length);

                page.SetValue("second record");
                // Update is called before the box is checked for the new value.
                addIn.Update();
                Assert.Equal("second record", box.Text);
                Assert.Equal(13, addIn.Length);
            }
        }

        [Fact]
        public void QuaneRa_ReadsTheServerSession()
        {
            // Enter puts a session with server, database, connection string and id 42 on this
            // thread; QuaneRa's static properties read those back, and the user name comes back
            // empty.
            NavCurrentThread.Enter(new NavSession("SQL01", "NAV2018", "Data Source=SQL01;Initial Catalog=NAV2018"), null, 42);
            Assert.Equal("SQL01", CynoRio.QuaneRa.ServerName);
            Assert.Equal("NAV2018", CynoRio.QuaneRa.DatabaseName);
            Assert.StartsWith("Data Source=SQL01", CynoRio.QuaneRa.ConnectionString);
            Assert.Equal("", CynoRio.QuaneRa.UserName);
            Assert.Equal(42, CynoRio.QuaneRa.SessionId);
        }
    }
}
