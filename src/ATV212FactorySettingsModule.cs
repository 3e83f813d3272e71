using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using DD.SysDev.Architecture;

namespace ATV212FactorySettings
{
    /// <summary>
    /// What the host calls for a device: creates the factory settings service, registers it as a
    /// service and its dialogs with the functions manager.
    /// </summary>
    public static class ATV212FactorySettingsModule
    {
        public static ATV212FactorySettings Load(IDeviceBrick device)
        {
            IKernel kernel = ((IArchitectureElement)device).Kernel;
            FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(Constants._FunctionManagerBrickPath);
            functionsManager.RegisterDialogBox(ATV212FactorySettingsTypePanel.cAskForFactorySettingsId, typeof(ATV212FactorySettingsTypePanel), Constants._FunctionModelId);
            functionsManager.RegisterDialogBox("SafetyScreenId", typeof(SafetyWarning));
            functionsManager.RegisterDialogBox(Constants._FactorySettingsPanelId, typeof(ATV212FactorySettingPanel));
            functionsManager.RegisterDialogBox(Constants._FactorySettingsResultId, typeof(ATV212FactorySettingsResult));
            ATV212FactorySettings service = new ATV212FactorySettings((IArchitectureElement)device);
            kernel.ServicesManager.RegisterSynchronousService(Constants._ServiceId, service.Execute);
            return service;
        }
    }
}
