using System.Globalization;

using GUIDeviceLibrary.SafetyPopup;
using DD.FM.Architecture.SafetyParams;
using ATV212FactorySettings.Properties;

namespace ATV212FactorySettings
{
  /// <summary>
  /// Description : This class contains all the functions related to Safety PopUPs
  /// </summary>
  public partial class SafetyWarning : GenericSafetyDialogBox
  {
    public SafetyWarning() : base(eSafetyType.Message, Resources.MESSAGE_DANGER, ePopupButtonType.eOk)
    {
      this.Title = " "; // to avoid loading error
      this.StatementOfHazard = Resources.Message_DangerDialogHeader;
      this.StatementOfAvoidance = Resources.Message_DangerDialogBody;
      this.StatementOfConsequence = Resources.Message_DangerDialogFailure;
      // TO remove close button
      this.ShowTitleBar = false;
    }

    public override void ChangeUICulture(CultureInfo newCulture)
    {
      this.StatementOfHazard = Resources.Message_DangerDialogHeader;
      this.StatementOfAvoidance = Resources.Message_DangerDialogBody;
      this.StatementOfConsequence = Resources.Message_DangerDialogFailure;
    }
  }


}
