using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SELBERO.PF.BaseUi.UI.Forms
{
    /// <summary>
    /// Borderless dialog that hosts a single display control.
    /// </summary>
    public class frmDisplayContainer : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Factories the show dialog.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="childcontrol">The childcontrol.</param>
        /// <param name="startuplocation">The startuplocation.</param>
        public static void FactoryShowDialog(
            BaseControl parent,
             Display.ctrlBaseDisplayExtendedFunctions childcontrol,
             Point? startuplocation = null)
        {
            // The using block disposes the form after ShowDialog returns. Close on a modal form
            // only hides it and does not dispose it.
            using (frmDisplayContainer dlg = new frmDisplayContainer(parent, childcontrol, startuplocation))
            {
                // Blocks until the child raises HideControl or the dialog is closed some other
                // way.
                dlg.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmDisplayContainer"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="childcontrol">The childcontrol.</param>
        /// <param name="startuplocation">The startuplocation.</param>
        private frmDisplayContainer(
            BaseControl parent,
            Display.ctrlBaseDisplayExtendedFunctions childcontrol,
            Point? startuplocation = null)
        {
            // The designer sets CenterParent. That start position applies unless a location is
            // passed in.
            InitializeComponent();

            // Set size
            this.Size = childcontrol.Size;
            // Custom startup
            if (startuplocation != null)
            {
                // Location is only honoured at show time when StartPosition is Manual.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = startuplocation.Value;
            }

            // The form is already sized to the child and has no border, so fill docking keeps the
            // child at its own size.
            childcontrol.Dock = DockStyle.Fill;
            // Fill an add childcontrol
            this.Controls.Add(childcontrol);
            // Closing the form from this handler makes ShowDialog return in FactoryShowDialog.
            childcontrol.HideControl += new EventHandler<EventArgs>(ChildControl_HideControl);


            // Init flags if we can
            if (childcontrol is IBaseVariableManager)
            {
                IBaseVariableManager vm = childcontrol as IBaseVariableManager;
                // The managers are handed over before the status is pushed, so the child sees the
                // parent's current connection state immediately rather than at the next change.
                vm.InitializeControl(
                    parent.ComponentManager,
                    parent.DisplayManager);

                vm.OnConnectionStatusChange(
                    parent.ConnectionStatus);
            }
        }

        /// <summary>
        /// Handles the HideControl event of the ChildControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ChildControl_HideControl(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // frmDisplayContainer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 229);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmDisplayContainer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmDisplayContainer";

            this.ResumeLayout(false);
        }

        #endregion
    }
}
