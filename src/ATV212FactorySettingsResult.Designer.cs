using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces;
using GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Common;

namespace ATV212FactorySettings
{
    public partial class ATV212FactorySettingsResult
    {

        #region Variable

        /// <summary>
        /// Picture Box showing the status image of the Factory Settings result
        /// </summary>
        private System.Windows.Forms.PictureBox pbStatusImage;
        /// <summary>
        /// label to show the Danger Image for the Factory Settings Reult
        /// </summary>
        private System.Windows.Forms.Label lblDanger;
        /// <summary>
        /// Label to show the factory settings result
        /// </summary>
        private System.Windows.Forms.Label lblMessage;
      
        #endregion Variable
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV212FactorySettingsResult));
            this.pbStatusImage = new System.Windows.Forms.PictureBox();
            this.lblDanger = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbStatusImage
            // 
            this.pbStatusImage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbStatusImage, "pbStatusImage");
            this.pbStatusImage.ErrorImage = null;
            this.pbStatusImage.Image = global::ATV212FactorySettings.Properties.Resources.info;
            this.pbStatusImage.InitialImage = null;
            this.pbStatusImage.Name = "pbStatusImage";
            this.pbStatusImage.TabStop = false;
            // 
            // lblDanger
            // 
            resources.ApplyResources(this.lblDanger, "lblDanger");
            this.lblDanger.Name = "lblDanger";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // ATV212FactorySettingsResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblDanger);
            this.Controls.Add(this.pbStatusImage);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.eSafety;
            this.Name = "ATS48FactorySettingsResult";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.pbStatusImage, 0);
            this.Controls.SetChildIndex(this.lblDanger, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
