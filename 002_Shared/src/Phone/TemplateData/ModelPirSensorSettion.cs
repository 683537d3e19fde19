/*
 * PIR sensor settings as a template record. The ConfigureParamates object is handed whole to
 * RenvetoDevicePirSensorLogic to build one command addressed by DeviceMac only, with a wait of 5
 * and one localized failure message.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using static ZigBee.Device.IASZone;
namespace Shared.Phone.TemplateData
{
    public class ModelPirSensorSettion : TemplateDeviceDataCommon
    {
        /// <summary>
        /// Begins as a default instance, so an unloaded record sends default parameters rather than
        /// null.
        /// </summary>
        public ConfigureParamates pirConfigure = new ConfigureParamates();
        public override List<string> GetSendGatewayValue()
        {
            string panelPirSensorSettion = RenvetoDevicePirSensorLogic.Current.GetPirSensorSettionCommandText(DeviceMac, pirConfigure);
            List<string> listSend = new List<string>();
            listSend.Add(panelPirSensorSettion);
            return listSend;

        }
        public override int GetSendTime()
        {
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID( R.MyInternationalizationString.uSetPirSensorSettionFail));

            return listFail;
        }
    }
}
