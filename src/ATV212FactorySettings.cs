/*
 * Runs a factory reset of a drive's parameters, either in the device model alone or also on the
 * connected device. ExecuteFunction refuses to run if the lock parameter or the motor-running flag
 * is set. Otherwise it asks the user for a reset type and a safety confirmation, then marks
 * FCSState around the work. ExecuteFactorySettings writes the chosen code to the drive's tyP
 * parameter when online, then applies the matching offline reset over the parameter groups. The
 * tyP attribute, lock attribute and tyP parameter are resolved once in the constructor, and the
 * offline group resets pass a success flag from one to the next.
 */
using System;
using System.Collections.Generic;
using DD.FM;
using DD.FM.Architecture;
using DD.SysDev.Device;
using DD.SysDev.Architecture;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ATV212ParameterManager;
using ATV212DriveV1Services.Command;
using ATV212DriveV1Services.Common;
using ATV212FunctionTools;

namespace ATV212FactorySettings
{
	/// <summary>
	/// This function allow to factory settings the ATV212 !
	/// </summary>
	public class ATV212FactorySettings : FunctionService
	{
		#region Local Elements
		/// <summary>
		/// The owning device brick, assigned first in the constructor because GetRootDevice walks
		/// up from it.
		/// </summary>
		private readonly IDeviceBrick deviceBrick;
		private DeviceBrick rootDevice;
		private TransfertTool transfertTool;
		private ServiceTool serviceTool;
		private IAttribute connexionAttribute;
		private IAttribute motorRunningAttribute;
		/// <summary>
		/// FCSState flag, looked up lazily by BeforeFactorySettings or AfterFactorySettings and set
		/// true or false around the reset.
		/// </summary>
		private BooleanAttribute parameterStopAttribute;
		private BooleanAttribute parameterFCSInProgress;
		private IATV212ParameterManagerPort ATV212ParamMng;
		private FunctionsManagerBrick functionManager;
		private StringAttribute warningLabelAttribute;
		private StringAttribute currentOperationLabelAttribute;
		private Int16Attribute progressBarValueAttribute;
		private IAttribute isCommandActive;
		/// <summary>
		/// The FactoryValue1 attribute of the DeviceIdentificationData configuration; receives the
		/// chosen reset code during an offline reset and is set back to "0" for codes 1, 2 and 3.
		/// </summary>
		private IAttribute tyPAttrib;
		/// <summary>
		/// Value attribute of RAM parameter F700; CheckForDeviceLockStatus treats hex "1" as
		/// locked.
		/// </summary>
		private IAttribute lockAttrib;
		/// <summary>
		/// Parameter found by the mnemonic "tyP"; OnlineFactorySettings writes the reset code to it
		/// and reads it back.
		/// </summary>
		private IParameter tyPParameter;
		private bool onlineStatus;
		private List<IParameter> paramList = new List<IParameter>(5);
		#endregion
		public enum ModalResult {mrCancel, mrOk, mrHelp, mrNone, mrError, mrCancelConfirm};
		/// <summary>
		/// Reset codes that OfflineFactorySettings compares against; only 3, 1 and 2 select a group
		/// reset there.
		/// </summary>
		public enum FactoryResetType { typ3 = 0x03, typ2 = 0x02, typ1 = 0x01, typ5 = 0x05 , typ9 = 0x09};
		#region constructor
		public ATV212FactorySettings(IArchitectureElement serviceOwner)
			: base("ATV212FactorySettings", "ATV212FactorySettings", serviceOwner)
		{
			deviceBrick = (IDeviceBrick)serviceOwner;
			// Relies on deviceBrick already being set, since GetRootDevice starts its walk from
			// that field.
			rootDevice = (DeviceBrick)GetRootDevice();
			functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(Constants._FunctionManagerBrickPath);
			transfertTool = new TransfertTool(deviceBrick);
			serviceTool = new ServiceTool(deviceBrick);
			// Must be created before InitializeDriveParameters runs, which skips the tyP lookup
			// when this manager is null.
			ATV212ParamMng = new ATV212ParameterManagerPort(deviceBrick);
			isCommandActive = rootDevice.ExtraDataParametersManager.GetAttribute(Constants.COMMAND_PANELDEACTIVE);
			parameterFCSInProgress = (BooleanAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(Constants.FCSInProgress);
			InitializeDriveParameters();
		}
		#endregion

		#region Elementary tools

		#region ExecuteFunction
		/// <summary>
		/// Performs Factory Settings.
		/// This function actually performs action such as dialog box popping, connection status detection,
		/// factory setting request in online or offline mode according to the results.
		/// </summary>
		/// <returns>True, in case of success.</returns>
		/// <remarks></remarks>
		protected override bool ExecuteFunction()
		{
			
			bool operationResult = false;
			bool updateRequired = false;
			// Initial choice handed to the type panel together with the connection status; it is
			// replaced by whatever the panel returns.
			ATV212FactorySettingsTypePanel.ModalResult modalResult = ATV212FactorySettingsTypePanel.ModalResult.mrOktyp3 ;
			
			try
			{
				bool safetyDialogBoxClosingStatus = false;
				{
					// The single | evaluates both checks, so the motor-running attribute is always
					// fetched and cached even when the device is locked.
					if (this.CheckForDeviceLockStatus() | this.CheckForMotorRunningCondition())
					{
						functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.mIErr, MsgStyle.mSabort, MsgBt.mOk, global::ATV212FactorySettings.Properties.Resources.AUTHORIZED_OPERATION_HEADER), new List<string>() { global::ATV212FactorySettings.Properties.Resources.AUTHORIZED_OPERATION_TEXT });
					}
					else
					{
						// Setting Current operation in status bar
						currentOperationLabelAttribute = (StringAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(Constants.CURRENTOPERATION_LABEL);
						warningLabelAttribute = (StringAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(Constants.WARNINGLABEL_PATH);
						// Status bar labels are set before the dialogs appear and cleared again by
						// SetMessage, or by the cancel branch below.
						currentOperationLabelAttribute.ChangeFromString(this, global::ATV212FactorySettings.Properties.Resources.FacotrySettingOp);
						warningLabelAttribute.ChangeFromString(this, global::ATV212FactorySettings.Properties.Resources.FCSWarning);
                        
						// Creating object modal for the Factory Settings
						modalResult = ATV212FactorySettingsTypePanel.ShowModal(new object[] { modalResult, GetConnectionStatus() }, kernel);
						
                        // Any of the five OK variants counts as a confirmed type; every other
                        // panel result leads to the cancel branch.
                        if (modalResult == ATV212FactorySettingsTypePanel.ModalResult.mrOktyp3 || modalResult == ATV212FactorySettingsTypePanel.ModalResult.mrOktyp2 || modalResult == ATV212FactorySettingsTypePanel.ModalResult.mrOktyp1 || modalResult == ATV212FactorySettingsTypePanel.ModalResult.mrOktyp5 || modalResult == ATV212FactorySettingsTypePanel.ModalResult.mrOktyp9)
						{
							updateRequired = true;
						}

						if (updateRequired)
						{
							// A declined safety screen leaves the method with operationResult
							// still false and nothing written.
							safetyDialogBoxClosingStatus = this.ShowSafetyDialogBox(safetyDialogBoxClosingStatus);
							if (safetyDialogBoxClosingStatus)
							{
							 	// FCSInProgress is raised only when the COMMAND_PANELDEACTIVE
							 	// attribute reads true.
							 	if( isCommandActive.AsBoolean() )
								{	
									// Activate the Factory value clic
									this.parameterFCSInProgress.ChangeFrom(this,true  );
						 		}
								
							    // Show infobox until operation done
							    PleaseDialogBoxManager progressBarWaitDialogBox = new PleaseDialogBoxManager((DeviceBrick)this.deviceBrick);
								// The wait dialog is closed in the inner finally, so it is gone
								// before the result dialog from SetMessage opens, even if the
								// reset throws.
								progressBarWaitDialogBox.LaunchWaitDialogBox();
								try
								{
									try
									{
										this.BeforeFactorySettings();
										// The panel result's integer value is used directly as the
										// reset code written to tyP and compared in
										// OfflineFactorySettings.
										operationResult = this.ExecuteFactorySettings((Int32)modalResult);
									}
									finally
									{
										progressBarWaitDialogBox.CloseWaitDialogBox();
									}
									this.SetMessage(operationResult);
								}
								finally
								{
									// Runs even when the reset or SetMessage throws, so FCSState
									// is always set back to false after BeforeFactorySettings.
									this.AfterFactorySettings();
								}
							}
						}
						else
						{
							this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
							this.warningLabelAttribute.ChangeFromString(this, string.Empty);
							// This early return still passes through the outer finally, so the
							// transfer tool is disconnected here too.
							return false;
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception from the dialogs or the reset is shown with its message, and the
				// method then returns the current operationResult, which is false if the exception
				// came before ExecuteFactorySettings returned.
				functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.mIErr, MsgStyle.mSabort, MsgBt.mOk, global::ATV212FactorySettings.Properties.Resources.TITLE_FACTORY_SETTINGS), new List<string>() { global::ATV212FactorySettings.Properties.Resources.MESSAGE_UNSUCCESSFUL, exception.Message });
			}
			finally
			{
				if(this.transfertTool.CommunicationService != null)
				{
					this.transfertTool.Disconnect();
				}
			}
			return operationResult;
		}
		#endregion

		/// <summary>
		/// Returns true only when the MOTOR_RUNNING_STATE attribute exists and reads true; a
		/// missing attribute counts as not running.
		/// </summary>
		private bool CheckForMotorRunningCondition()
		{
			DeviceBrick deviceBrick =(DeviceBrick)this.GetRootDevice();
			this.motorRunningAttribute = deviceBrick.ExtraDataParametersManager.GetAttribute(Constants.MOTOR_RUNNING_STATE);
			if (this.motorRunningAttribute != null &&this.motorRunningAttribute.AsBoolean())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A missing lock attribute counts as unlocked; only the exact hex string "1" counts as
		/// locked.
		/// </summary>
		private bool CheckForDeviceLockStatus()
		{
			bool lockStatus = false;
			if (this.lockAttrib != null)
			{
				if (this.lockAttrib.AsHexString().Equals("1"))
				{
					lockStatus = true;
				}
			}
			return lockStatus;
		}

		/// <summary>
		/// The caller passes false, so the result is true only when the safety screen returns an
		/// array whose first element prints as "1"; a null array keeps the value passed in.
		/// </summary>
		private bool ShowSafetyDialogBox(bool result)
		{
            object[] securityMessagePanelOut = functionManager.DisplayComplexDialogBoxNoBorder("SafetyScreenId", new object[] { false });

            if (securityMessagePanelOut != null && securityMessagePanelOut[0].ToString().Equals("1"))
            {
                result = true;

            }
			return result;
		}
		/// <summary>
		/// This is command for updating the device with factory settings.
		/// </summary>
		/// <param name="factoryTypeValue">Device Values update type</param>
		/// <returns>True, if success</returns>
		/// <remarks></remarks>
        private bool ExecuteFactorySettings(Int32 factoryTypeValue)
		{
			bool status = false;

            // Online, the device write comes first and the model is reset only if that write
            // succeeded, so a failed online write leaves the model untouched and returns false.
            // Offline, only the model is reset.
            if (GetConnectionStatus())
            {
                    status = OnlineFactorySettings(factoryTypeValue);
                    if (status)
                    {
                        status &= this.OfflineFactorySettings(factoryTypeValue);
                    }
            }
            else
            {
                // update the factory setting in offline mode
                status = this.OfflineFactorySettings(factoryTypeValue);
            }	
            return status;
        }
		/// <summary>
		///  This function will display the factory settings panel
		/// </summary>
		/// <param name="param">Param to show</param>
		/// <remarks></remarks>
		private void ShowFactorySettingsPanel(object param)
		{
			object[] panelParam = new object[] { global::ATV212FactorySettings.Properties.Resources.MESSAGE_DANGER, param };
				ATV212FactorySettingPanel.ShowModal(kernel,panelParam);
		}
		  
        /// <summary>
        /// The code is stored in tyPAttrib before the group resets. Code 3 runs, in order, the
        /// Typ3, TypRef, Typ1 and common resets. Code 1 runs the Typ1 reset and code 2 the Typ2
        /// reset, and tyPAttrib goes back to "0" after each of these three. Any other code, such as
        /// 5 or 9, only stores the code in tyPAttrib and returns true.
        /// </summary>
        private bool OfflineFactorySettings(Int32 factoryValue)
		{
           // "Reset of Offline factory type
            bool result = true;

            if (tyPAttrib != null)
            {
                tyPAttrib.ChangeFromString(this, factoryValue.ToString());
            }

            // In this sequence Typ1BasedParametersReset runs after Typ3BasedParametersReset on the
            // same group, so every parameter in that group that has a Value attribute ends with
            // the "5000" written into FactoryValue.
            if (factoryValue.Equals((Int32)FactoryResetType.typ3))
			{
                result = this.Typ3BasedParametersReset(result);
                result = this.TypRefBasedParametersReset(result);
                result = this.Typ1BasedParametersReset(result);
                result = this.CommonParametersReset(result);
            
                if (tyPAttrib != null)
                {
                    tyPAttrib.ChangeFromString(this, "0");
                }
            }
            else if (factoryValue.Equals((Int32)FactoryResetType.typ1))
            {
                result = this.Typ1BasedParametersReset(result);

                if (tyPAttrib != null)
                {
                    tyPAttrib.ChangeFromString(this, "0");
                }
            }
            else if (factoryValue.Equals((Int32)FactoryResetType.typ2))
			{
                result = this.Typ2BasedParametersReset(result);

                if (tyPAttrib != null)
                {
                    tyPAttrib.ChangeFromString(this, "0");
                }
            }
            
			return result;
		}

        /// <summary>
        /// Writes "6000" into FactoryValue of each parameter in the group that has both attributes,
        /// then copies it to Value with no comparison. The ChangeFrom result is not combined, so
        /// the incoming flag is returned unchanged.
        /// </summary>
        private bool Typ2BasedParametersReset(bool result)
        {
            IGroup factoryResetGroupModels = GetFactorySettingsGroup("ModbusSL_TypBasedFactorySettings");

            if (factoryResetGroupModels != null)
            {
                foreach (IParameter parameter in factoryResetGroupModels.GetParameters())
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                    if (valueAttribute != null && factoryValueAttribute != null)
                    {
                        // Example: a parameter whose Value is 5000 gets FactoryValue "6000" and
                        // then Value 6000.
                        factoryValueAttribute.ChangeFromString(this, "6000");
                        valueAttribute.ChangeFrom(this, factoryValueAttribute.AsObject());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Overwrites FactoryValue with "5000" for every parameter that has a Value attribute, then
        /// copies it to Value only when the string forms differ. Each copy is ANDed into result and
        /// clears the ModifiedFS property on Value.
        /// </summary>
        private bool Typ1BasedParametersReset(bool result)
        {
            IGroup factoryResetGroupModels = GetFactorySettingsGroup("ModbusSL_TypBasedFactorySettings");

            if (factoryResetGroupModels != null)
            {
                foreach (IParameter parameter in factoryResetGroupModels.GetParameters())
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                    if (valueAttribute != null)
                    {
                        factoryValueAttribute.ChangeFromString(this, "5000");

                        // Comparison is on string forms, so a parameter already at "5000" is
                        // skipped and keeps its ModifiedFS state.
                        if (!valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
                        {
                            result&=valueAttribute.ChangeFrom(this, factoryValueAttribute.AsObject());
                            
                            parameter.GetAttribute("Value").GetProperty("ModifiedFS").ChangeFrom(this, false);
                        }
                        
                    }
                }
            }

            return result;

        }
              
        /// <summary>
        /// Copies FactoryValue into Value for each parameter in the group whose string forms
        /// differ, ANDs each ChangeFrom result into result and clears ModifiedFS on the changed
        /// ones. Example: result true, one write returns false, so the method returns false even if
        /// later writes succeed.
        /// </summary>
        private bool Typ3BasedParametersReset(bool result)
        {
            IGroup factoryResetGroupModels = GetFactorySettingsGroup("ModbusSL_TypBasedFactorySettings");

            if (factoryResetGroupModels != null)
            {
                
                  foreach (IParameter parameter in factoryResetGroupModels.GetParameters())
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                    if (valueAttribute != null)
                    {
                        if (!valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
                        {
                          result &= valueAttribute.ChangeFrom(this, factoryValueAttribute.AsObject());

                          parameter.GetAttribute("Value").GetProperty("ModifiedFS").ChangeFrom(this, false); 
                        }
                    }
                }
            }

            return result;

        }


        /// <summary>
        /// Same compare-and-copy as the Typ3 reset, but over the reference-based group and without
        /// touching ModifiedFS.
        /// </summary>
        private bool TypRefBasedParametersReset(bool result)
        {
            IGroup factoryResetGroupModels = GetFactorySettingsGroup("ModbusSL_TypBased_ReferenceBased_FactorySettings");

            if (factoryResetGroupModels != null)
            {
                foreach (IParameter parameter in factoryResetGroupModels.GetParameters())
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                    if (valueAttribute != null)
                    {
                        if (!valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
                        {
                            result &= valueAttribute.ChangeFrom(this, factoryValueAttribute.AsObject());
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compare-and-copy over the common factory settings group; a parameter without a Value
        /// attribute is skipped by the &amp;&amp; short-circuit.
        /// </summary>
        private bool CommonParametersReset(bool result)
        {
            
            IGroup factoryResetGroupModels = GetFactorySettingsGroup("ModbusSL_FactorySettings");

            if (factoryResetGroupModels != null)
            {
                foreach (IParameter parameter in factoryResetGroupModels.GetParameters())
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
                    if (valueAttribute != null && !valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
                    {
                        result &= valueAttribute.ChangeFrom(this, factoryValueAttribute.AsObject());
                    }
                }
            }
            return result;
        }

		/// <summary>
		/// Removes from the ModifiedAll and Modified5 subgroups each parameter whose Value still
		/// differs from FactoryValue, comparing their string forms.
		/// </summary>
		private void UpdateModifiedGroups()
		{
			IGroup modifiedGroups = GetFactorySettingsGroup("ParametersListDataSources.TVMenu.ModifiedNode");
			if (modifiedGroups != null)
			{
				IGroup allGroup = modifiedGroups.GetSubgroup("ParametersListDataSources.TVMenu.ModifiedAll");
				if (allGroup != null)
				{
					foreach (IParameter parameter in allGroup.GetParameters())
					{
						IAttribute valueAttribute = parameter.GetAttribute("Value");
						IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");
						if (valueAttribute != null && factoryValueAttribute != null && !valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
						{
							allGroup.RemoveParameter(parameter.Id);
						}
					}
				}
			}
			IGroup changedGroup = modifiedGroups.GetSubgroup("ParametersListDataSources.TVMenu.Modified5");
			if (changedGroup != null)
			{
				foreach (IParameter parameter in changedGroup.GetParameters())
				{
					IAttribute valueAttribute = parameter.GetAttribute("Value");
					IAttribute factoryValueAttribute = parameter.GetAttribute("FactoryValue");

					if (valueAttribute != null && factoryValueAttribute != null && !valueAttribute.AsString().Equals(factoryValueAttribute.AsString()))
					{
						changedGroup.RemoveParameter(parameter.Id);
					}
				}
			}
		}

		/// <summary>
		/// PauseConnect reports whether a connection is active. Only then does the method connect
		/// and write the code to tyP. It then waits 100 ms and reads tyP back, and on a successful
		/// read resets the protocol timeout. The ContinueConnect result is ANDed in, and the
		/// service tool is always disconnected.
		/// </summary>
		private bool OnlineFactorySettings(Int32 factoryValue)
		{
			bool result = false;
			bool connected = false;
			// Receives the tyP value read back from the device; the read value itself is not
			// compared with the written code.
			ushort value=0;

			if (kernel.ServicesManager.SynchronousServiceRegistered("PauseConnect"))
			{
				object[] currentConnectionStatus = (object[])kernel.ServicesManager.ExecuteInternalService("PauseConnect", new object[0]);
				if (currentConnectionStatus != null && currentConnectionStatus.Length != 0)
				{
					connected = (bool)currentConnectionStatus[0];
				}
			}
			try
			{
				// If PauseConnect is not registered or returns an empty array, connected stays
				// false, nothing is written and result stays false.
				if ( connected )
				{
	                serviceTool.Connect();
	                result = this.serviceTool.WriteParameter(this.tyPParameter, (ushort)factoryValue);
				}
				System.Threading.Thread.Sleep(100);
	            connected = this.serviceTool.ReadParameters(this.tyPParameter,ref value);

	            if (connected)
	            {
	                this.serviceTool.ResetProtocolTimeout();
	            }
			}
			finally
			{
				if ( kernel.ServicesManager.SynchronousServiceRegistered("ContinueConnect"))
				{
					object[] currentConnectionStatus = (object[])kernel.ServicesManager.ExecuteInternalService("ContinueConnect", new object[0]);
					if (currentConnectionStatus != null && currentConnectionStatus.Length != 0)
					{
						// Example: the write returns true but ContinueConnect returns [false], so
						// the method reports failure.
						result &= (bool)currentConnectionStatus[0];
					}
				}
				this.serviceTool.Disconnect();
			}
            return result;
		}

		public bool GetConnectionStatus()
		{
			DeviceBrick rootDevice = (DeviceBrick)this.GetRootDevice();
			this.connexionAttribute = rootDevice.ExtraDataParametersManager.GetAttribute(Constants.PARAM_CONNECTION_STATUS);
			// Exact, case-sensitive match on "ONLINE"; any other status string counts as offline.
			return this.connexionAttribute.AsString().Equals("ONLINE");
		}
		private IDeviceBrick GetRootDevice()
		{
			IDeviceBrick root = this.deviceBrick;
			// Stops at a device with no parent or one that is its own parent, so a
			// self-referencing root does not loop forever.
			while (root.ParentDevice != null && root.ParentDevice != root)
			{
				root = root.ParentDevice;
			}
			return root;
		}
		private void BeforeFactorySettings()
		{
			if (this.parameterStopAttribute == null)
			{
				// Cast to BooleanAttribute; if the lookup returns null, the null check below skips
				// the write.
				this.parameterStopAttribute = (BooleanAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(Constants.FCSState);
			}
			if (this.parameterStopAttribute != null)
			{
				this.parameterStopAttribute.ChangeFrom(this, true);
			}
		}
		private void AfterFactorySettings()
		{
			if (this.parameterStopAttribute == null)
			{
				this.parameterStopAttribute = (BooleanAttribute)rootDevice.ExtraDataParametersManager.GetAttribute(Constants.FCSState);
			}
			if (this.parameterStopAttribute != null)
			{
				this.parameterStopAttribute.ChangeFrom(this, false);
			}
		}
		private bool IsOnlineMode()
		{
			// Compares the active physical protocol with the Modbus identifier.
			return this.deviceBrick.ProtocolsManager.GetWorkingPhysicalProtocol() == Constants.MODBUS_ID;
		}

		/// <summary>
		/// Searches the models in the order GetModels returns them and takes the first one holding
		/// the group; it returns null when no model has it.
		/// </summary>
		private IGroup GetFactorySettingsGroup(string groupID)
		{
			IList<IModel> models = this.deviceBrick.ParametersManager.GetModels();
			IGroup group = null;
			foreach (IModel model in models)
			{
				group = model.GetGroup(groupID);
				if (group != null)
				{
					break;
				}
			}
			return group;
		}
		private void SetMessage(bool success)
		{
			string message;
			System.Drawing.Image img;
			// The success or failure text and icon are chosen from resources and shown modally;
			// the status labels are cleared only after that dialog returns.
			if (success)
			{
				message = global::ATV212FactorySettings.Properties.Resources.MESSAGE_SUCCESSFUL;
				img = global::ATV212FactorySettings.Properties.Resources.info;
            }
			else
			{
				message = global::ATV212FactorySettings.Properties.Resources.MESSAGE_UNSUCCESSFUL;
				img = global::ATV212FactorySettings.Properties.Resources.Warning;
            }
			ATV212FactorySettingsResult.ShowModal(kernel, new object[] { message, img });

			this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
			this.warningLabelAttribute.ChangeFromString(this, string.Empty);
		}
		/// <summary>
		/// Returns false without reading when offline; otherwise it uploads the
		/// ModbusSL_UploadDevice group from the device and sets the progress bar value back to "0".
		/// </summary>
		private bool ResetParameters()
		{
			if (!this.GetConnectionStatus())
			{
				return false;
			}
			bool resetOperationResult = this.ReadParametersFromDevice();
			this.EndNotifications();
			return resetOperationResult;
		}
		private bool ReadParametersFromDevice()
		{
			IGroup updateFromDeviceGroup = this.ATV212ParamMng.GetGroup("ModbusSL_UploadDevice");
			return this.transfertTool.LaunchUploadFromGroup(updateFromDeviceGroup);
        }
		private void EndNotifications()
		{
			this.progressBarValueAttribute.ChangeFromString(this, "0");
		}
		/// <summary>
		/// Paths are fixed: FactoryValue1 in the DeviceIdentificationData configuration, and the
		/// Value of RAM parameter F700, both in the DeviceParameters model. These chained lookups
		/// need each level to exist.
		/// </summary>
		private void InitializeDriveParameters()
		{
			if (this.deviceBrick != null)
			{
                tyPAttrib = this.deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DeviceIdentificationData").GetAttribute("FactoryValue1");
				lockAttrib = this.deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("F700").GetAttribute("Value");

				if (this.ATV212ParamMng != null)
				{
					// The tyP parameter is found by its mnemonic through the parameter manager
					// port, not through the model path used above.
					tyPParameter = (IParameter)this.ATV212ParamMng.GetElementByMnemo("tyP");
                }
			}
		}
		#endregion
	}
}
