using System;
using ArchitectureLayer.Architecture;

namespace ATV212FactorySettings
{
    /// <summary>
    /// Class for holding the constant fields
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Function model unique identifier
        /// </summary>
        internal const string _FunctionModelId = "ATV212FactorySettings";

        /// <summary>
        /// ATV212FactorySettings service unique identifier
        /// </summary>
        internal const string _ServiceId = "ATV212FactorySettings";


        internal const string _FactorySettingsResultId = "FactorySettingsResultId";
      

        /// <summary>
        /// ATV212FactorySettings dialog Id
        /// </summary>
        internal const string _FactorySettingsPanelId = "FactorySettingsPanelId";
      

        /// <summary>
        /// Function manager brick path
        /// </summary>
        internal const string _FunctionManagerBrickPath = "ATV212#FunctionModule#FunctionModule.DD.UserFunctions";


        /// <summary>
        /// To get information about connection status
        /// </summary>
        internal const string PARAM_CONNECTION_STATUS = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        internal const string COMMAND_PANELDEACTIVE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state";

        internal const string COMMAND_ISCONNECTED = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";

        #region ATVCommandState node parameters
        /// <summary>
        /// Path of warning label area
        /// </summary>
        internal const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";

        /// <summary>
        /// Path of CurrentOperation_Area
        /// </summary>
        internal const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";

        /// <summary>
        /// Path of monitoring progress bar
        /// </summary>
        internal const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";

        #endregion      

        internal const string FCSState = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS|ATB#value";
        internal const string FCSInProgress = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#FCSInProgress|ATB#value";
        internal const string MOTOR_RUNNING_STATE = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";

        /// <summary>
        /// InventoryModel ID use for Connection
        /// </summary>
        internal const string MODBUS_ID = "59629a40-285f-11db-a98b-0800200c9a66";
    }
}
