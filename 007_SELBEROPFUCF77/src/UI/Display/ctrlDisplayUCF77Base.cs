/*
 * Common base for the UCF77 display pages: it forwards its constructor arguments to
 * ctrlBaseDisplayControl, then applies shared settings of DPI autoscaling at 96 dpi, Arial 9.75 pt
 * and ShowHeadline set to true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Class contains UI control methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayUCF77Base : SELBERO.PF.BaseUi.UI.Display.ctrlBaseDisplayControl
    {
        #region Variables

        private System.ComponentModel.IContainer components;

        #endregion

        #region Contructors

        /// <summary>
        /// Private, so only code inside this class can call it; it passes an empty display name and
        /// true to the two-argument base constructor.
        /// </summary>
        private ctrlDisplayUCF77Base() :
            base("", true)
        {
            InitializeComponent();
        }

        public ctrlDisplayUCF77Base(string displayname, bool showlogo, bool showheadline, string headervariablename) :
            base(displayname, showlogo, showheadline, headervariablename)
        {
            InitializeComponent();
        }

        #endregion

        #region UI methods

        /// <summary>
        /// Overridden to dispose of the components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctrlDisplayUCF77Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctrlDisplayUCF77Base";
            this.ShowHeadline = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
