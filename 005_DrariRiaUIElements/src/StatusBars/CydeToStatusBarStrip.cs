/*
 * Builds a status strip from a fixed row of labels and keeps it updated. Initialize appends the
 * labels and separators in display order, sets the starting signal image and wires the queue
 * label's double-click to a public event. A one-second timer writes the current time into the
 * clock label. Show and ShowStatusInformation may be called from any thread, because each re-runs
 * itself on the strip's UI thread through Invoke before touching a label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DrariRia.UIElements.Signals;

namespace DrariRia.UIElements.StatusBars
{
    /// <summary>
    /// CydeToStatusBarStrip is a status strip with fixed slots in this order: signal icon, active
    /// text, description (which springs to fill spare width), message, queue, user and clock.
    /// Separators go between the groups.
    /// </summary>
    public class CydeToStatusBarStrip : StatusBarStrip
    {

        public ToolStripStatusLabel signalLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel activeLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel descriptionLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel queueLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel messageLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel userLable = new ToolStripStatusLabel();
        public ToolStripStatusLabel clockLable = new ToolStripStatusLabel();
        /// <summary>
        /// Created and started in CreateClock and disposed by the strip's Disposed handler, so it
        /// needs no separate cleanup.
        /// </summary>
        private Timer clockTime;

        public CydeToStatusBarStrip()
            : base()
        { }
        /// <summary>
        /// base.Initialize runs first, then the items are appended one by one, so the order of
        /// these calls is the left-to-right order on screen.
        /// </summary>
        protected override void Initialize(DrariRia.UIElements.Themes.Styles.IStyle style)
        {
            base.Initialize(style);
            CreateItem(signalLable);
            CreateItem(activeLable);
            this.AddSeparator();
            CreateItem(descriptionLable, true);
            this.AddSeparator();
            CreateItem(messageLable);
            this.AddSeparator();
            CreateItem(queueLable);
            this.AddSeparator();
            CreateItem(userLable);
            this.AddSeparator();
            CreateItem(clockLable);
            // The clock label stays blank until the first tick, about one second after the timer
            // starts, because CreateItem clears its text.
            this.CreateClock();

            this.signalLable.Image = SignalTool.GetSignalImage(this.GetType(), Signal.Green);
            // The label's own event is forwarded so that subscribers see the strip as the sender
            // rather than the inner label.
            queueLable.DoubleClick += new EventHandler(queueLable_DoubleClick);

        }

        public event EventHandler OnQueueDoubleClick;

        void queueLable_DoubleClick(object sender, EventArgs e)
        {
            // The event is raised only when it has at least one subscriber, which avoids invoking
            // a null delegate.
            if(this.OnQueueDoubleClick!=null)
            this.OnQueueDoubleClick(this, e);

        }

        private void CreateClock()
        {
            // Only System.Windows.Forms is imported among the namespaces that define Timer, so
            // Tick runs on the UI thread and the handler can set label text directly.
            clockTime = new Timer();
            clockTime.Interval = 1000;
            clockTime.Tick += new EventHandler(clockTime_Tick);
            clockTime.Start();
            // The clock goes with the strip.
            this.Disposed += (sender, e) => clockTime.Dispose();
        }

        private void clockTime_Tick(object sender, EventArgs e)
        {
            if (clockLable != null)
            {
                // The text follows the current culture's long time pattern.
                clockLable.Text = DateTime.Now.ToLongTimeString();
            }
        }
        private void CreateItem(ToolStripStatusLabel lable)
        {
            this.CreateItem(lable, false);
        }
        /// <summary>
        /// Spring is true only for the description label, which makes it take the width the other
        /// items leave free. Every label starts with empty, left-aligned text.
        /// </summary>
        private void CreateItem(ToolStripStatusLabel lable, Boolean spring)
        {
            lable.Spring = spring;
            lable.Text = "";
            lable.TextAlign = ContentAlignment.MiddleLeft;
            this.Items.Add(lable);
        }
        public void AddSeparator()
        {
            ToolStripSeparator spp = new ToolStripSeparator();
            this.Items.Add(spp);
        }

        /// <summary>
        /// These delegates let Show and ShowStatusInformation call themselves again on the UI
        /// thread.
        /// </summary>
        private delegate void SetShowCallBack(StatusMessage message);
        private delegate void SetShowStatusInformationCallBack(Signal signal, String Information);
        /// <summary>
        /// Invoke blocks until the UI thread has run this same method with the same message. The
        /// message and its strings are read without null checks, so they must not be null. PadLeft
        /// only lengthens short text: "Ready" becomes ten spaces plus "Ready", and a 20-character
        /// string is left as it is.
        /// </summary>
        public void Show(StatusMessage message)
        {
            if (this.InvokeRequired)
            {
                SetShowCallBack cb = new SetShowCallBack(this.Show);
                this.Invoke(cb, new object[] { message });
            }
            else
            {
                this.signalLable.Image = SignalTool.GetSignalImage(this.GetType(), message.Signal);
                this.activeLable.Text = message.ActiveString.PadLeft(15);
                this.descriptionLable.Text = message.DescriptionString;
                this.messageLable.Text = message.MesssageString.PadLeft(30);

            }
        }
        /// <summary>
        /// There is no InvokeRequired check here, so this method must be called on the UI thread.
        /// </summary>
        public void ShowUserInformation(String userInfo)
        {
            this.userLable.Text = userInfo;
        }
        /// <summary>
        /// Sets the queue label's signal image and pads its text to at least 10 characters.
        /// Information must not be null.
        /// </summary>
        public void ShowStatusInformation(Signal Signal, String Information)
        {
            if (this.InvokeRequired)
            {
                SetShowStatusInformationCallBack cb = new SetShowStatusInformationCallBack(this.ShowStatusInformation);
                this.Invoke(cb, new object[] { Signal, Information });
            }
            else
            {
                this.queueLable.Image = SignalTool.GetSignalImage(this.GetType(), Signal);
                this.queueLable.Text = Information.PadLeft(10);

            }
        }
    }

}
