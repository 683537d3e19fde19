/*
 * Panel settings kept as template records: vibration feedback, brightness levels, energy-saving
 * mode and key indicator colours. Each record holds the values to apply, hands them to
 * RenvetoDevicePanelLogic to build one command text, and supplies a wait time and one localized
 * failure message. All four build their command from DeviceMac alone, so DeviceEpoint plays no
 * part in what is sent.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using static ZigBee.Device.Panel;
namespace Shared.Phone.TemplateData
{
    public class ModelPanelVibrationInfo : TemplateDeviceDataCommon
    {
        /// <summary>
        /// Starts as a fresh default object, so the builder gets a non-null value unless a caller
        /// replaces it with null.
        /// </summary>
        public RenvetoDevicePanelLogic.PanelVibrationInfo vibrationInfo = new RenvetoDevicePanelLogic.PanelVibrationInfo();

        public override List<string> GetSendGatewayValue()
        {
            string panelVibrationText = RenvetoDevicePanelLogic.Current.GetPanelVibrationCommandText(DeviceMac, vibrationInfo);
            List<string> listSend = new List<string>();
            listSend.Add(panelVibrationText);
            return listSend;

        }
        public override int GetSendTime()
        {
            // Vibration returns 5, while the other panel records in this file return 3.
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uSetVibrationFeedbackSettionFail ));
            return listFail;
        }
    }

    public class ModelPanelBrightnessAdjustInfo : TemplateDeviceDataCommon
    {
        /// <summary>
        /// Both levels start at -1 and are passed on unchanged if they are never set.
        /// </summary>
        public int panelDirectionsLevel = -1;
        public int panelBacklightLevel = -1;
        public override List<string> GetSendGatewayValue()
        {
            string panelBrightnessAdjustText = RenvetoDevicePanelLogic.Current.GetPanelLevelCommadText(this.DeviceMac, this.panelDirectionsLevel, this.panelBacklightLevel);
            List<string> listSend = new List<string>();
            listSend.Add(panelBrightnessAdjustText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 3;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID( R.MyInternationalizationString.uSetLightRegulationFail));
            return listFail;
        }
    }

    public class ModelPanelEnergyModeInfo : TemplateDeviceDataCommon
    {
        public ZigBee.Device.Panel.PanelSaveEnergyModeInfo energyModeInfo = new ZigBee.Device.Panel.PanelSaveEnergyModeInfo();
        public override List<string> GetSendGatewayValue()
        {
            // Only enable, time and level are read from energyModeInfo, which is flattened into
            // three arguments.
            string panelEnergyModeText = RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationModeCommandText(this.DeviceMac, this.energyModeInfo.enable, this.energyModeInfo.time, this.energyModeInfo.level);
            List<string> listSend = new List<string>();
            listSend.Add(panelEnergyModeText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 3;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add( Language.StringByID( R.MyInternationalizationString.uSetEnergyConservationFail));
            return listFail;
        }
    }

    public class ModelPanelIndicatorLightInfo : TemplateDeviceDataCommon
    {

        /// <summary>
        /// Both start as fresh defaults and are passed together to GetPanelColorCommandText, colour
        /// data before key status.
        /// </summary>
        public KeyNumStatus KeyNum = new KeyNumStatus();
        public KeyColorData keyColorData = new KeyColorData();
        public override List<string> GetSendGatewayValue()
        {
            string panelIndicatorLightText = RenvetoDevicePanelLogic.Current.GetPanelColorCommandText(this.DeviceMac, keyColorData, this.KeyNum);
            List<string> listSend = new List<string>();
            listSend.Add(panelIndicatorLightText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 3;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add( Language.StringByID( R.MyInternationalizationString.uSetPanelPilolightSettionFail));
            return listFail;
        }
    }
}
