using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Common;
using ArchitectureLayer.Architecture;



namespace ATV212FactorySettings
{
    /// <summary>
    /// Description : This handle whole Factory Settings result dialog
    /// </summary>
    public partial class ATV212FactorySettingsResult : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {

        /// <summary>
        /// Return code from Factory Settings result dialog;
        /// </summary>
        public enum ModalResult
        {
            /// <summary>
            /// Return the cancel value
            /// </summary>
            Cancel,
            /// <summary>
            /// Retrun the Ok value
            /// </summary>
            Ok,
            /// <summary>
            /// Return the none value
            /// </summary>
            None,
            /// <summary>
            /// Return the error
            /// </summary>
            Error
        }

        /// <summary>
        /// This function Show modal for Factory Settings Result Dialog
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        public static ModalResult ShowModal(IKernel kernel, object[] userData)
        {
            ModalResult returnValue = ModalResult.None;
            DD.FM.Architecture.FunctionsManagerBrick functionManagerBrick = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(Constants._FunctionManagerBrickPath);
            if (functionManagerBrick != null)
            {
                object[] brickResult = functionManagerBrick.DisplayComplexDialogBox(Constants._FactorySettingsResultId, userData);
                if (brickResult != null && brickResult.Length > 0)
                {
                    returnValue = (ModalResult)brickResult[0];
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Default constructor for class ATV212FactorySettingsResult
        /// </summary>
        public ATV212FactorySettingsResult()
            : base()
        {
            InitializeComponent();
            Title = Properties.Resources.TITLE_FACTORY_SETTINGS;
           
        }

        /// <summary>
        /// This function set user defined data
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            if (null != userData && userData.Length > 0 && userData[0] is string)
            {
                lblMessage.Text = userData[0] as string;
                pbStatusImage.Image = userData[1] as Image;
            }
        }

        /// <summary>
        /// This function change the result in dialog and validates it.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateDialog()
        {
            ((object[])Result)[0] = ModalResult.Ok;

            return true;
        }

        /// <summary>
        /// This function change the result code in dialog
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            ((object[])Result)[0] = ModalResult.Ok;
        }
     
         


    }
}
