/*
 * Shows a modal caution dialog before a factory reset and returns the user's choice as a
 * ModalResult. ShowModal gets a functions-manager element from the kernel, asks it to display this
 * dialog by id, and reads the first slot of the returned array. The dialog fills that slot itself:
 * BuildLayout seeds it, ValidateDialog writes 1 and CancelOrCloseDialog writes 0. SetUserData
 * fills the two labels from the caller's data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using CommunicationService;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.Common;
using DD.GL.DIF.Plugin;
using ATV212FactorySettings.Properties;
using ProtocolsManager;

namespace ATV212FactorySettings {
    /// <summary>
    /// This class represents the dialog box for the Factory settings. 
    /// </summary>
    public class ATV212FactorySettingPanel : DeferredCloseDialogBox {
        /// <summary>
        /// The order of these values matters because ShowModal casts the integers written into
        /// Result back to this enum. A 1 from ValidateDialog becomes Ok and a 0 from
        /// CancelOrCloseDialog becomes Cancel, so reordering the values breaks that mapping.
        /// </summary>
        public enum ModalResult { Cancel, Ok, None, Error }
        private bool closedByCross = false;
        
        /// <summary>
        /// Initialize all components of the dialog pannel.
        /// </summary>
        public ATV212FactorySettingPanel() {
            InitializeComponent();
            this.Title = Resources.TITLE_FACTORY_SETTINGS;
        }

        #region public methods

        /// <summary>
        /// Displays the factory settings dialog through the functions manager.
        /// </summary>        
        public static ModalResult ShowModal(IKernel kernel, object[] userData) {
            // This stays None when the element is not found or the display returns a null or empty
            // array.
            ModalResult result = ModalResult.None;
            
            FunctionsManagerBrick functionsManagerBrick = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(Constants._FunctionManagerBrickPath);
            if (null != functionsManagerBrick) {
                object[] dialogResult = functionsManagerBrick.DisplayComplexDialogBox(Constants._FactorySettingsPanelId, userData);              
                if (dialogResult != null && dialogResult.Length > 0) {
                    // Only the first slot is read; for example, the 1 stored on validation comes
                    // back as Ok.
                    result = (ModalResult)dialogResult[0];
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the dialog and sets the result to Ok.
        /// </summary>
        protected override bool ValidateDialog() {           
            ((object[])Result)[0] = (int)ModalResult.Ok;
            return true;
        }

        /// <summary>
        /// Cancels user modifications and exit the dialog.
        /// </summary>
        protected override void CancelOrCloseDialog() {
           ((object[])Result)[0] = (int)ModalResult.Cancel;
        }

        /// <summary>
        /// Sets user data.
        /// </summary>
        /// <param name="userData">user data</param>
        public override void SetUserData(params object[] userData) {
            base.SetUserData(userData);
            Cursor = Cursors.Default;            
            // At least two entries are needed; with fewer, both labels keep the text loaded from
            // resources. Entry 0 sets the danger text, and entry 1 is the warning text, or, when it
            // is a ModalParam, supplies it through its Param, which must be a string or the cast
            // throws.
            if (null != userData && userData.Length > 1) {
                this.lblDanger.Text = userData[0] as String;
                if (userData[1] is ModalParam) {
                    this.modalParam = (ModalParam)userData[1];
                    this.lblWarning.Text = (string)modalParam.Param;
                } else if (userData[1] is String) {
                    this.lblWarning.Text = (String)userData[1];
                }
            }
        }

        public override void BuildLayout(string context) {
            // Initialize the dialog result to 0
            base.BuildLayout(context);
            ((object[])Result)[0] = DialogBoxResult.Cancel;
            this.CanBeClosed = false;
            closedByCross = this.CanBeClosed;
        }

        /// <summary>
        /// Creates the picture box and the two labels, applies their layout and text from the
        /// form's resource file, and shows the Warning bitmap from Resources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV212FactorySettingPanel));
            this.beCarrefulBox = new System.Windows.Forms.PictureBox();
            this.lblDanger = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.beCarrefulBox)).BeginInit();
            this.SuspendLayout();
            this.beCarrefulBox.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beCarrefulBox, "beCarrefulBox");
            this.beCarrefulBox.ErrorImage = null;
            this.beCarrefulBox.Image = global::ATV212FactorySettings.Properties.Resources.Warning;
            this.beCarrefulBox.InitialImage = null;
            this.beCarrefulBox.Name = "beCarrefulBox";
            this.beCarrefulBox.TabStop = false;
            resources.ApplyResources(this.lblDanger, "lblDanger");
            this.lblDanger.Name = "lblDanger";
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DialogBoxStyle = DialogBoxStyle.Complex;
            this.CanBeClosed = false;
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblDanger);
            this.Controls.Add(this.beCarrefulBox);
            this.Name = "ATV212FactorySettingPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.beCarrefulBox, 0);
            this.Controls.SetChildIndex(this.lblDanger, 0);
            this.Controls.SetChildIndex(this.lblWarning, 0);
            ((System.ComponentModel.ISupportInitialize)(this.beCarrefulBox)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Members declaration
        private IContainer components;
        private System.Windows.Forms.PictureBox beCarrefulBox;
        private System.Windows.Forms.Label lblDanger;
        private System.Windows.Forms.Label lblWarning;
        #endregion
    }
}
