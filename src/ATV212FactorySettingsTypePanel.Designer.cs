using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces;
using GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Common;

namespace ATV212FactorySettings
{
    public partial class ATV212FactorySettingsTypePanel
    {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV212FactorySettingsTypePanel));
            this.gbResetOptions = new System.Windows.Forms.GroupBox();
            this.radioElapseTimerReset = new System.Windows.Forms.RadioButton();
            this.radioCommTimeClear = new System.Windows.Forms.RadioButton();
            this.pictureExpand = new System.Windows.Forms.PictureBox();
            this.pictureAdvancedOpiions = new System.Windows.Forms.PictureBox();
            this.radio60HzReset = new System.Windows.Forms.RadioButton();
            this.radio50HzReset = new System.Windows.Forms.RadioButton();
            this.radioFactoryReset = new System.Windows.Forms.RadioButton();
            this.pictureCollapse = new System.Windows.Forms.PictureBox();
            this.gbResetOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExpand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAdvancedOpiions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCollapse)).BeginInit();
            this.SuspendLayout();
            // 
            // gbResetOptions
            // 
            this.gbResetOptions.Controls.Add(this.radioElapseTimerReset);
            this.gbResetOptions.Controls.Add(this.radioCommTimeClear);
            this.gbResetOptions.Controls.Add(this.pictureExpand);
            this.gbResetOptions.Controls.Add(this.pictureAdvancedOpiions);
            this.gbResetOptions.Controls.Add(this.radio60HzReset);
            this.gbResetOptions.Controls.Add(this.radio50HzReset);
            this.gbResetOptions.Controls.Add(this.radioFactoryReset);
            this.gbResetOptions.Controls.Add(this.pictureCollapse);
            resources.ApplyResources(this.gbResetOptions, "gbResetOptions");
            this.gbResetOptions.Name = "gbResetOptions";
            this.gbResetOptions.TabStop = false;
            // 
            // radioElapseTimerReset
            // 
            resources.ApplyResources(this.radioElapseTimerReset, "radioElapseTimerReset");
            this.radioElapseTimerReset.Name = "radioElapseTimerReset";
            this.radioElapseTimerReset.UseVisualStyleBackColor = true;
            // 
            // radioCommTimeClear
            // 
            resources.ApplyResources(this.radioCommTimeClear, "radioCommTimeClear");
            this.radioCommTimeClear.Name = "radioCommTimeClear";
            this.radioCommTimeClear.UseVisualStyleBackColor = true;
            // 
            // pictureExpand
            // 
            resources.ApplyResources(this.pictureExpand, "pictureExpand");
            this.pictureExpand.Name = "pictureExpand";
            this.pictureExpand.TabStop = false;
            this.pictureExpand.Click += new System.EventHandler(this.pictureExpand_Click);
            // 
            // pictureAdvancedOpiions
            // 
            resources.ApplyResources(this.pictureAdvancedOpiions, "pictureAdvancedOpiions");
            this.pictureAdvancedOpiions.Name = "pictureAdvancedOpiions";
            this.pictureAdvancedOpiions.TabStop = false;
            // 
            // radio60HzReset
            // 
            resources.ApplyResources(this.radio60HzReset, "radio60HzReset");
            this.radio60HzReset.Name = "radio60HzReset";
            this.radio60HzReset.UseVisualStyleBackColor = true;
            // 
            // radio50HzReset
            // 
            resources.ApplyResources(this.radio50HzReset, "radio50HzReset");
            this.radio50HzReset.Name = "radio50HzReset";
            this.radio50HzReset.UseVisualStyleBackColor = true;
            // 
            // radioFactoryReset
            // 
            resources.ApplyResources(this.radioFactoryReset, "radioFactoryReset");
            this.radioFactoryReset.Checked = true;
            this.radioFactoryReset.Name = "radioFactoryReset";
            this.radioFactoryReset.TabStop = true;
            this.radioFactoryReset.UseVisualStyleBackColor = true;
            // 
            // pictureCollapse
            // 
            resources.ApplyResources(this.pictureCollapse, "pictureCollapse");
            this.pictureCollapse.Name = "pictureCollapse";
            this.pictureCollapse.TabStop = false;
            this.pictureCollapse.Click += new System.EventHandler(this.pictureCollapse_Click);
            // 
            // ATV212FactorySettingsTypePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbResetOptions);
            this.MaximumSize = new System.Drawing.Size(463, 350);
            this.Name = "ATV212FactorySettingsTypePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.gbResetOptions, 0);
            this.gbResetOptions.ResumeLayout(false);
            this.gbResetOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExpand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAdvancedOpiions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCollapse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #region Private Members

        private System.Windows.Forms.GroupBox gbResetOptions;
        private System.Windows.Forms.RadioButton radio60HzReset;
        private System.Windows.Forms.RadioButton radio50HzReset;
        private System.Windows.Forms.RadioButton radioFactoryReset;
        private System.Windows.Forms.PictureBox pictureExpand;
        private System.Windows.Forms.RadioButton radioElapseTimerReset;
        private System.Windows.Forms.RadioButton radioCommTimeClear;
        private System.Windows.Forms.PictureBox pictureAdvancedOpiions;
        private System.Windows.Forms.PictureBox pictureCollapse;

        #endregion
    }
}
