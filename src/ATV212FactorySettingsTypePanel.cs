using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Common;
using ArchitectureLayer.Architecture;

using ATV212FactorySettings.Properties;
using DD.FM.Architecture;


namespace ATV212FactorySettings
{
    /// <summary>
    /// Description : This handle Factory Settings for various reset options as Factory Reset,50Hz Reset,60Hz Reset,Communication Time Reset and Elapse Time Reset
    /// </summary>
    public partial class ATV212FactorySettingsTypePanel : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        private enum ModalOnline
        {
            /// <summary>
            /// disable offline option
            /// </summary>
            mrIsOffline,
            /// <summary>
            /// eable online options
            /// </summary>
            mrIsOnline  
        }

        public enum ModalResult
        {
            /// <summary>
            /// cancel the operation
            /// </summary>
            mrCancel,
            /// <summary>
            /// reset to factory setting
            /// </summary>
            mrOktyp3 = 3,
            /// <summary>
            /// reset to 60Hz
            /// </summary>
            mrOktyp2 = 2,
            /// <summary>
            /// reset to 50Hz
            /// </summary>
            mrOktyp1 = 1,
            /// <summary>
            /// clear communication time
            /// </summary>
            mrOktyp5 = 5,
            /// <summary>
            /// reset elapse time
            /// </summary>
            mrOktyp9 = 9,
            /// <summary>
            /// none option
            /// </summary>
            mrNone,
            /// <summary>
            /// error in result
            /// </summary>
            mrError
        }

        /// <summary>
        /// Function manager brick path template
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Factory Settings dialog Id
        /// </summary>
        public const string cAskForFactorySettingsId = "FactorySettingsTypePanelId";

        /// <summary>
        /// For storing the isConnected status
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// For enabling Online Options
        /// </summary>
        private bool onlineYes;
        /// <summary>
        /// This function Shows factory setting dialog
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="kernel"></param>
        /// <returns></returns>
        public static ModalResult ShowModal(object[] userData, IKernel kernel)
        {
            var returnValue = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick brick = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                if (brick != null)
                {
                    object[] brickResult = brick.DisplayComplexDialogBox(cAskForFactorySettingsId, userData);
                    if (brickResult != null && brickResult.Length > 0)
                    {
                        returnValue = (ModalResult)brickResult[0];
                    }

                }
            }
            catch
            {
                returnValue = ModalResult.mrError;
            }

            return returnValue;
        }

        public ATV212FactorySettingsTypePanel()
            : base()
        {
            InitializeComponent();
        
            Title = "Factory Settings";
            pictureAdvancedOpiions.Image = Resources.Advanced_label;
            pictureExpand.Image = Resources.Expand_icon;
            pictureCollapse.Image = Resources.Collapse_2;

            Size = new Size(371, 228);
            gbResetOptions.Size = new Size(328, 150);
        }

        /// <summary>
        /// Set the UserData with mode selected
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            Cursor = Cursors.Default;
            if (null != userData && userData.Length > 0 && userData[0] is ModalResult)
            {
              var previousModalResult = (ModalResult)userData[0];
              radioFactoryReset.Checked = true;

                if (previousModalResult==ModalResult.mrOktyp1)
                {
                    radio50HzReset.Checked = true;
                }
                else if (previousModalResult == ModalResult.mrOktyp2)
                {
                    radio60HzReset.Checked = true;
                }
                else if (previousModalResult == ModalResult.mrOktyp5)
                {
                    radioCommTimeClear.Checked = true;
                }
                else if (previousModalResult == ModalResult.mrOktyp9)
                {
                    radioElapseTimerReset.Checked = true;
                }
                // to see the ON Line state over here
                if ((bool)userData[1])
                {
                    onlineYes = true;
                }
                else
                {
                    onlineYes = false;
                
                }
            }
        }

        /// <summary>
        /// Commit all data and close the dialog box
        /// </summary>
        protected override bool ValidateDialog()
        {
            ((object[])Result)[0] = ModalResult.mrOktyp3;
            if (radioFactoryReset.Checked)
            {
                ((object[])Result)[0] = ModalResult.mrOktyp3;
            }

            if (radio50HzReset.Checked)
            {
                ((object[])Result)[0] = ModalResult.mrOktyp1;
            }
            else if (radio60HzReset.Checked)
            {
                ((object[])Result)[0] = ModalResult.mrOktyp2;
            }
            else if (radioCommTimeClear.Checked)
            {
                ((object[])Result)[0] = ModalResult.mrOktyp5;
            }
            else if (radioElapseTimerReset.Checked)
            {
                ((object[])Result)[0] = ModalResult.mrOktyp9;
            }
            
            return true;
        }

        /// <summary>
        /// Set the result value to cancel
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            ((object[])Result)[0] = ModalResult.mrCancel;
        }

        #region GUIControls clicked Methods
        /// <summary>
        /// Gui control method for collapse Picture box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureCollapse_Click(object sender, EventArgs e)
        {
            pictureExpand.Visible = true;
            pictureCollapse.Visible = false;
            radioCommTimeClear.Visible = false;
            radioElapseTimerReset.Visible = false;
            Size = new Size(333, 232);
            gbResetOptions.Size = new Size(298, 152);
            
                if (radioCommTimeClear.Checked || radioElapseTimerReset.Checked)
                {
                    radioFactoryReset.Checked = true;
                    radioCommTimeClear.Checked = false;
                    radioElapseTimerReset.Checked = false;
                }
            
        }

        /// <summary>
        /// Gui control method for expand Picture box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureExpand_Click(object sender, EventArgs e)
        {
            pictureExpand.Visible = false;
            pictureCollapse.Visible = true;
            radioCommTimeClear.Visible = true ;
            radioElapseTimerReset.Visible = true;
            Size = new Size(333, 310);
            gbResetOptions.Size = new Size(298, 228);
            if (onlineYes)
            {
                radioCommTimeClear.Enabled = true;
                radioElapseTimerReset.Enabled = true;
            }
            else
            {
                radioCommTimeClear.Enabled = false;
                radioElapseTimerReset.Enabled = false;
            }
        }


        #endregion       

        #region Overriden Methods
        /// <summary>
        /// Show help of the presented panel
        /// </summary>
        protected override void HelpDialog()
        {
            if (this.Tag != null)
            {
                ShowHelp(this.Tag.ToString());
            }
        }

       
        #endregion
    }
}
