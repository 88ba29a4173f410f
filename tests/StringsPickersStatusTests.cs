/*
 * Drives the localization lookup, the modality pickers and the status bar strip the way a user or
 * another thread would, without real input. Controls are placed on a shown Form so their handles
 * exist. Private members such as the combo's popupMenu and its window's bounds are read through
 * Field, and protected handlers like OnClick and OnMouseUp are invoked through Call to act as
 * clicks. PumpUntil runs the message loop on the test thread, so work marshalled to the UI thread
 * and timer ticks happen while a test waits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrariRia.Service.Resource;
using DrariRia.UIElements.ComboBox;
using DrariRia.UIElements.Menus.PopupMenu;
using DrariRia.UIElements.Resources;
using DrariRia.UIElements.Signals;
using DrariRia.UIElements.StatusBars;
using Xunit;

namespace DrariRia.Tests
{
    public class StringsPickersStatusTests
    {
        /// <summary>
        /// GetField with these flags does not return private fields declared on base types, so
        /// Field only finds private fields declared on the object's own runtime type.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>
        /// Looks the method up by the exact runtime type of args: EventArgs.Empty matches
        /// OnClick(EventArgs), and a MouseEventArgs matches OnMouseUp(MouseEventArgs). Invoking a
        /// virtual method taken from a base type still runs the target's override.
        /// </summary>
        private static void Call(object target, Type declaring, string method, object args)
        {
            declaring.GetMethod(method, Private, null, new[] { args.GetType() }, null).Invoke(target, new[] { args });
        }

        /// <summary>Keeps the message loop of the test thread running until the condition holds.</summary>
        private static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            // The 10 ms sleep keeps the loop from spinning between message batches.
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Returns the condition's final value, so the caller gets false when time runs out.
            return condition();
        }

        private static Form ShowForm(Control control)
        {
            // Showing the form gives the control a window handle, which cross-thread Invoke,
            // CreateGraphics and the popup need.
            var form = new Form { Size = new Size(800, 400) };
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        // Strings

        [Fact]
        public void LocalizationMgtGivesTheShippedTextOfAKnownKeyAndAnUnknownKeyAsItself()
        {
            Assert.Equal("Clear", LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MODALITYCOMBOBOX_MENU_CLEAR"));
            Assert.Equal("OK", LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_OK"));
            // An unknown key comes back unchanged rather than as null or empty.
            Assert.Equal("RDWEPLUS_NO_SUCH_KEY", LocalizationMgt.GetString("RDWEPLUS_NO_SUCH_KEY"));
        }

        [Fact]
        public void TheCurrentCulturesFileIsReadAndEnUsWhenTheCultureHasNone()
        {
            // ResBase and the thread's UI culture are shared state, so both are saved and restored
            // in finally; a unique temp folder keeps runs apart.
            string oldBase = ResManager.ResBase;
            CultureInfo oldCulture = Thread.CurrentThread.CurrentUICulture;
            string root = Path.Combine(Path.GetTempPath(), "DrariRiaStrings" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "de-DE"));
            Directory.CreateDirectory(Path.Combine(root, "en-US"));
            // The de-DE file has a comment line and spaces around the equals sign, which the
            // reader is expected to skip and trim.
            File.WriteAllText(Path.Combine(root, "de-DE", "Strings.txt"), "# comment\nKEY_A = Leeren\n");
            File.WriteAllText(Path.Combine(root, "en-US", "Strings.txt"), "KEY_A=Clear\n");
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                ResManager.ResBase = root;
                Assert.Equal("Leeren", LocalizationMgt.GetString("KEY_A"));

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // ReleaseResource is called so the next lookup reads files for the new culture;
                // fr-FR has no folder, so the en-US text is expected.
                LocalizationMgt.ReleaseResource();
                Assert.Equal("Clear", LocalizationMgt.GetString("KEY_A"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = oldCulture;
                ResManager.ResBase = oldBase;
                Directory.Delete(root, true);
            }
        }

        // Modality pickers

        /// <summary>Opens the combo's popup as a click does, and gives the popup's drop-down.</summary>
        private static ToolStripDropDown Open(ModalityComboBox combo)
        {
            // Invokes ComboBox.OnClick so the combo's override opens the popup; the popup menu's
            // window field is the drop-down that appears.
            Call(combo, typeof(System.Windows.Forms.ComboBox), "OnClick", EventArgs.Empty);
            return (ToolStripDropDown)Field(Field(combo, "popupMenu"), "window");
        }

        /// <summary>Releases the left button over the command of that text in the open popup.</summary>
        private static void ClickCommand(ModalityComboBox combo, string text)
        {
            var menu = (PopupMenu)Field(combo, "popupMenu");
            var window = (ToolStripDropDown)Field(menu, "window");
            // FindIndex gives -1 for an unknown text, and the list indexer below would then throw.
            int index = menu.MenuCommands.FindIndex(c => c.Text == text);
            // bounds holds one rectangle per command in MenuCommands order. The point 30 pixels in
            // from the left edge at half height lies inside the row: a row with Top 20 and Height
            // 22 gives y 31.
            Rectangle bounds = ((List<Rectangle>)Field(window, "bounds"))[index];
            var args = new MouseEventArgs(MouseButtons.Left, 1, bounds.Left + 30, bounds.Top + bounds.Height / 2, 0);
            Call(window, window.GetType(), "OnMouseUp", args);
        }

        [Fact]
        public void TickingCodesInTheComboPopupJoinsThemAndClearEmptiesIt()
        {
            var combo = new ModalityComboBox("CT;MR;DX") { Width = 150 };
            using (ShowForm(combo))
            {
                ToolStripDropDown popup = Open(combo);
                Assert.True(popup.Visible);
                var menu = (PopupMenu)Field(combo, "popupMenu");
                // The popup lists each code from the constructor string, then a separator and
                // Clear.
                Assert.Equal(new[] { "CT", "MR", "DX", "-", "Clear" }, menu.MenuCommands.Select(c => c.Text).ToArray());

                // In check mode each click toggles one code and the popup stays open; the text
                // joins checked codes with semicolons in list order.
                ClickCommand(combo, "CT");
                ClickCommand(combo, "MR");
                Assert.Equal("CT;MR", combo.Text);
                Assert.True(popup.Visible);

                // Clear empties the text, closes the popup and unchecks every command.
                ClickCommand(combo, "Clear");
                Assert.Equal("", combo.Text);
                Assert.False(popup.Visible);
                Assert.DoesNotContain(menu.MenuCommands, c => c.Checked);
            }
        }

        [Fact]
        public void TheComboPopupTicksWhatTextSetInCodeOrSelectAllHolds()
        {
            var combo = new ModalityComboBox("CT;MR;DX") { Width = 150 };
            using (ShowForm(combo))
            {
                Open(combo);
                ClickCommand(combo, "CT");
                // Text set in code between openings decides the ticks, so after reopening only MR
                // is ticked, the earlier CT tick is gone, and a DX click gives MR;DX.
                combo.Text = "MR";
                Open(combo);
                ClickCommand(combo, "DX");
                Assert.Equal("MR;DX", combo.Text);

                // SelectAll sets the text to every code, and a later DX click unticks only DX.
                combo.SelectAll();
                Assert.Equal("CT;MR;DX", combo.Text);
                Open(combo);
                ClickCommand(combo, "DX");
                Assert.Equal("CT;MR", combo.Text);
            }
        }

        [Fact]
        public void InRadioModeTheComboKeepsOneCodeClosesAndRaisesOnSelectedChange()
        {
            // RadioControl makes each click replace the selection and close the popup.
            var combo = new ModalityComboBox("CT;MR;DX") { Width = 150, RadioControl = true };
            int changes = 0;
            combo.OnSelectedChange += (sender, e) => changes++;
            using (ShowForm(combo))
            {
                ToolStripDropDown popup = Open(combo);
                ClickCommand(combo, "MR");
                Assert.Equal("MR", combo.Text);
                Assert.False(popup.Visible);

                Open(combo);
                ClickCommand(combo, "DX");
                Assert.Equal("DX", combo.Text);
                // One change per radio click.
                Assert.Equal(2, changes);
                var menu = (PopupMenu)Field(combo, "popupMenu");
                Assert.Equal(new[] { "DX" }, menu.MenuCommands.Where(c => c.Checked).Select(c => c.Text).ToArray());
            }
        }

        [Fact]
        public void ModalityPanelHasABoxPerCodeAndReportsItsChecks()
        {
            var panel = new ModalityPanel { Size = new Size(500, 100) };
            var reported = new List<string>();
            panel.OnSelectedTextChange += text => reported.Add(text);
            using (ShowForm(panel))
            {
                CheckBox[] boxes = panel.Controls.OfType<CheckBox>().ToArray();
                // One check box per code of the default ModalityString, in the same order, each
                // holding its code in Tag.
                Assert.Equal(UIElements.UISetting.DefaultSetting.ModalityString.Split(';'), boxes.Select(b => (string)b.Tag).ToArray());

                CheckBox mr = boxes.Single(b => (string)b.Tag == "MR");
                // Calling the box's OnClick is expected to make the panel report the joined text
                // of checked boxes.
                Call(mr, typeof(CheckBox), "OnClick", EventArgs.Empty);
                Assert.Equal(new[] { "MR" }, reported);

                panel.SelectAll();
                Assert.All(boxes, b => Assert.True(b.Checked));
                // SelectAll also reports, and the text it reports equals ModalityString.
                Assert.Equal(UIElements.UISetting.DefaultSetting.ModalityString, reported.Last());

                panel.Clear();
                Assert.Equal("", panel.Text);
            }
        }

        [Fact]
        public void TextSetOnModalityPanelChecksExactlyThoseCodes()
        {
            var panel = new ModalityPanel { Size = new Size(500, 100) };
            using (ShowForm(panel))
            {
                // Text is matched without regard to case and put back in panel order: mr;CT checks
                // CT and MR and reads back as CT;MR.
                panel.Text = "mr;CT";
                Assert.Equal(new[] { "CT", "MR" }, panel.Controls.OfType<CheckBox>().Where(b => b.Checked).Select(b => (string)b.Tag).ToArray());
                Assert.Equal("CT;MR", panel.Text);

                // Codes the panel lacks are dropped, so DX;XX reads back as DX.
                panel.Text = "DX;XX";
                Assert.Equal("DX", panel.Text);

                // Set after ModalityString, as designer code does, radio mode makes radio buttons.
                panel.RadioControl = true;
                // In radio mode a single code set in Text reads back unchanged.
                panel.Text = "MR";
                Assert.Equal("MR", panel.Text);
            }
        }

        [Fact]
        public void ComboBoxExWidensItsDropDownToTheLongestItem()
        {
            // A 60-pixel box with one long item: Initialize is expected to widen the drop-down to
            // at least the measured width of that text.
            var combo = new ComboBoxEx { Width = 60 };
            combo.Items.AddRange(new object[] { "CT", "A much longer entry of the list", "MR" });
            using (ShowForm(combo))
            {
                combo.Initialize();
                int longest;
                using (Graphics g = combo.CreateGraphics())
                {
                    longest = (int)g.MeasureString("A much longer entry of the list", combo.Font).Width;
                }
                Assert.True(combo.DropDownWidth >= longest && combo.DropDownWidth > combo.Width);
                // With three items, MaxDropDownItems equals the item count.
                Assert.Equal(3, combo.MaxDropDownItems);

                // The list shows at most 100 rows, whatever the count.
                combo.Items.AddRange(Enumerable.Range(0, 100).Select(i => (object)("Code" + i)).ToArray());
                // 103 items give 100, the cap.
                combo.Initialize();
                Assert.Equal(100, combo.MaxDropDownItems);
            }
        }

        // Status bar

        private static Color Centre(Image image)
        {
            // Reads the middle pixel as the lamp colour; the cast throws if the image is not a
            // Bitmap.
            return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
        }

        [Fact]
        public void ShowFromAWorkerThreadFillsTheSlotsOnTheUiThread()
        {
            var bar = new CydeToStatusBarStrip { Dock = DockStyle.Bottom };
            using (ShowForm(bar))
            {
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                int setOn = 0;
                // Records which thread raised TextChanged, to compare it with the test thread that
                // created the bar.
                bar.activeLable.TextChanged += (sender, e) => setOn = Thread.CurrentThread.ManagedThreadId;

                // The worker calls Show and ShowStatusInformation off the UI thread; PumpUntil
                // keeps this thread's messages flowing so any marshalled call can finish, waiting
                // up to five seconds for the worker to end.
                var worker = new Thread(() =>
                {
                    bar.Show(new StatusMessage { Signal = Signal.Red, ActiveString = "Loading", DescriptionString = "Series 3 of 7", MesssageString = "2 left" });
                    bar.ShowStatusInformation(Signal.Yellow, "Queue: 4");
                });
                worker.Start();
                Assert.True(PumpUntil(() => !worker.IsAlive, 5000));

                Assert.Equal(uiThread, setOn);
                // The active, message and queue texts are right-aligned by padding to 15, 30 and
                // 10 characters; the description is not padded.
                Assert.Equal("Loading".PadLeft(15), bar.activeLable.Text);
                Assert.Equal("Series 3 of 7", bar.descriptionLable.Text);
                Assert.Equal("2 left".PadLeft(30), bar.messageLable.Text);
                Assert.Equal("Queue: 4".PadLeft(10), bar.queueLable.Text);
                Color lamp = Centre(bar.signalLable.Image);
                // The red lamp must be strongly red with little green; the yellow queue icon must
                // be strongly red and green with little blue.
                Assert.True(lamp.R > 200 && lamp.G < 80, lamp.ToString());
                Color queue = Centre(bar.queueLable.Image);
                Assert.True(queue.R > 200 && queue.G > 150 && queue.B < 80, queue.ToString());

                // Called on the UI thread, the user label takes the text unpadded.
                bar.ShowUserInformation("doctor");
                Assert.Equal("doctor", bar.userLable.Text);
            }
        }

        [Fact]
        public void TheSignalLampsDifferAndTheClockTicks()
        {
            // SignalTool gives lamp images per signal for the strip's type; green must be
            // green-dominant and differ from red at the centre.
            Color green = Centre(SignalTool.GetSignalImage(typeof(CydeToStatusBarStrip), Signal.Green));
            Assert.True(green.G > 150 && green.R < 100, green.ToString());
            Assert.NotEqual(Centre(SignalTool.GetSignalImage(typeof(CydeToStatusBarStrip), Signal.Red)), green);

            var bar = new CydeToStatusBarStrip { Dock = DockStyle.Bottom };
            using (ShowForm(bar))
            {
                // The clock label starts empty and a timer tick fills it, so messages are pumped
                // for up to three seconds; the shown time must parse and lie within five seconds
                // of now.
                Assert.True(PumpUntil(() => bar.clockLable.Text != "", 3000));
                DateTime shown = DateTime.Parse(bar.clockLable.Text);
                Assert.True(Math.Abs((DateTime.Now.TimeOfDay - shown.TimeOfDay).TotalSeconds) < 5);
            }
        }
    }
}
