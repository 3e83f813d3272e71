/*
 * Stand-in for the host's GUI library (not to be had): the standard dialog box, a UserControl with
 * its own OK / Cancel / Help buttons, and the generic safety dialog box that shows its statements.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DD.FM.Architecture;
using DD.FM.Architecture.SafetyParams;
using DD.GL.DIF.Plugin;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

namespace GUILibraryInterfaces
{
    /// <summary>The button that was clicked, as OnButtonClicked gets it.</summary>
    public enum DialogButtonType { Cancel, Ok, Help }
}

namespace GUILibraryInterfaces.Common.PropertyModel
{
    public enum OperationValue { None }
}

namespace GUILibraryInterfaces.Common
{
    /// <summary>A widget property bound to a host attribute.</summary>
    public class WidgetProperty
    {
        public string AttributeName { get; set; }
        public string AttributeType { get; set; }
        public OperationValue Operation { get; set; }
    }

    public class PSUserControl : UserControl
    {
        public WidgetProperty PSBackColor { get; } = new WidgetProperty();
        public WidgetProperty PSVisible { get; } = new WidgetProperty();
        public WidgetProperty PSWidgetIdentifer { get; } = new WidgetProperty();
    }
}

namespace DD.GL.DIF.Plugin
{
    public enum DialogBoxResult { Cancel, Ok }
}

namespace GUILibraryInterfaces.DialogBox
{
    public enum DialogBoxStyle { Complex, eSafety }

    /// <summary>
    /// A dialog that the functions manager shows in a window. Its buttons call OnButtonClicked;
    /// closing the window otherwise (its cross) counts as cancel. Result is the array handed back.
    /// </summary>
    public class PSDialogBoxStandard : PSUserControl
    {
        private bool closeRequested;
        private bool closing;

        public PSDialogBoxStandard()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "Buttons", Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            foreach (DialogButtonType type in new[] { DialogButtonType.Ok, DialogButtonType.Cancel, DialogButtonType.Help })
            {
                Button button = new Button { Name = type.ToString(), Text = type == DialogButtonType.Ok ? "OK" : type.ToString() };
                button.Click += (sender, e) => OnButtonClicked(sender, (int)type);
                buttons.Controls.Add(button);
            }
            Controls.Add(buttons);
        }

        public string Title { get; set; }
        public object Result { get; set; } = new object[] { DialogBoxResult.Cancel };
        public bool CanBeClosed { get; set; } = true;
        public DialogBoxStyle DialogBoxStyle { get; set; }

        public virtual void SetUserData(params object[] userData) { }
        public virtual void BuildLayout(string context) { }
        protected virtual bool ValidateDialog() { return true; }
        protected virtual void CancelOrCloseDialog() { }
        protected virtual void HelpDialog() { }

        protected virtual void OnButtonClicked(object sender, int result)
        {
            switch ((DialogButtonType)result)
            {
                case DialogButtonType.Ok:
                    if (ValidateDialog())
                    {
                        CloseDialogBox();
                    }
                    break;
                case DialogButtonType.Cancel:
                    CancelOrCloseDialog();
                    CloseDialogBox();
                    break;
                case DialogButtonType.Help:
                    HelpDialog();
                    break;
            }
        }

        /// <summary>Called as the window closes; a close that the dialog did not ask for cancels.</summary>
        public virtual bool BeforeClosing()
        {
            if (!closeRequested)
            {
                CancelOrCloseDialog();
            }
            return true;
        }

        public void CloseDialogBox()
        {
            closeRequested = true;
            Form window = FindForm();
            if (!closing && window != null)
            {
                window.Close();
            }
        }

        /// <summary>Shows the help topic in a window of its own.</summary>
        protected void ShowHelp(string topic)
        {
            Form help = new Form { Text = "Help", ClientSize = new Size(300, 80) };
            help.Controls.Add(new Label { Name = "Topic", Text = topic, Dock = DockStyle.Fill });
            FunctionsManagerBrick.ShowWindow(help);
        }

        /// <summary>The window is closing: while it does, CloseDialogBox does not close it again.</summary>
        internal bool HostClosing()
        {
            closing = true;
            closing = BeforeClosing();
            return closing;
        }
    }
}

namespace DD.FM.Architecture.SafetyParams
{
    public enum eSafetyType { Message }
    public enum ePopupButtonType { eOk }
}

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>The safety message: signal word and the hazard, avoidance and consequence statements.</summary>
    public class SafetyPopupControl : PSUserControl
    {
        internal readonly Label Signal = new Label { Name = "Signal", Dock = DockStyle.Top, Height = 24, Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold) };
        internal readonly Label Hazard = new Label { Name = "Hazard", Dock = DockStyle.Top, Height = 24 };
        internal readonly Label Avoidance = new Label { Name = "Avoidance", Dock = DockStyle.Top, Height = 48 };
        internal readonly Label Consequence = new Label { Name = "Consequence", Dock = DockStyle.Top, Height = 40 };

        public SafetyPopupControl()
        {
            Controls.AddRange(new Control[] { Consequence, Avoidance, Hazard, Signal });
        }
    }

    /// <summary>A safety dialog: OK writes 1 into the result, cancel 0.</summary>
    public class GenericSafetyDialogBox : PSDialogBoxStandard
    {
        protected SafetyPopupControl safetyPopupControl = new SafetyPopupControl { Name = "safetyPopupControl", Dock = DockStyle.Fill };

        public GenericSafetyDialogBox(eSafetyType safetyType, string signalWord, ePopupButtonType buttons)
        {
            safetyPopupControl.Signal.Text = signalWord;
            Size = new Size(420, 180);
            Controls.Add(safetyPopupControl);
            safetyPopupControl.BringToFront();
        }

        public string StatementOfHazard { get { return safetyPopupControl.Hazard.Text; } set { safetyPopupControl.Hazard.Text = value; } }
        public string StatementOfAvoidance { get { return safetyPopupControl.Avoidance.Text; } set { safetyPopupControl.Avoidance.Text = value; } }
        public string StatementOfConsequence { get { return safetyPopupControl.Consequence.Text; } set { safetyPopupControl.Consequence.Text = value; } }
        public bool ShowTitleBar { get; set; } = true;

        public virtual void ChangeUICulture(CultureInfo newCulture) { }

        protected override bool ValidateDialog()
        {
            ((object[])Result)[0] = 1;
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            ((object[])Result)[0] = 0;
        }
    }
}
