/*
 * Builds a read-only page of rows that describe one device, found by its MAC: name, type, system
 * version, OTA and hardware versions, number, MAC and manufacturer. ShowForm sets the title and
 * passes the MAC to InitMiddleFrame. InitMiddleFrame clears the body, looks up the endpoints and
 * the OTA record for that MAC, and adds one non-clickable row per field to a vertical list. Almost
 * every field comes from the first entry in the endpoint list, so the OTA record is added to the
 * list when no endpoint matches. The version and hardware rows appear only when an OTA record is
 * found.
 */
using System.Collections.Generic;
using Shared.Common;

namespace Shared.Phone.UserCenter.Device
{
    public class DeviceGeneralInformationForm : EditorCommonForm
    {

        public void ShowForm(string i_deviceMac)
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.CommonDeviceGeneralInformation));
            InitMiddleFrame(i_deviceMac);
        }

        private void InitMiddleFrame(string i_deviceMac)
        {
            // Clearing first means a repeat call rebuilds the page instead of stacking a second
            // list under the first.
            ClearBodyFrame();

            // All endpoints that share this MAC; index 0 supplies nearly every value shown below.
            List<ZigBee.Device.CommonDevice> listDevice = LocalDevice.Current.GetDevicesByMac(i_deviceMac, true);

            ZigBee.Device.OTADevice ota = LocalDevice.Current.GetOTADevice(i_deviceMac, 200);

            // When no endpoint matches, the OTA record is put in the list so that the
            // listDevice[0] reads below have an entry.
            if (listDevice.Count == 0) { listDevice.Add(ota); }

            VerticalListControl listView = new VerticalListControl(12);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listView);


            DeviceEnumInfo info = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);

            FrameRowControl device = new FrameRowControl(listView.rowSpace / 2);
            // Rows on this page only display values, so click feedback is turned off.
            device.UseClickStatu = false;
            listView.AddChidren(device);

            device.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.DeviceName), 400, true);
            // Mini lights show a fixed localized name instead of the enum text from
            // GetMyDeviceEnumInfo.
            if (LocalDevice.Current.IsMiniLight(listDevice[0]))
            {
                device.AddMostRightView(Language.StringByID(R.MyInternationalizationString.MiniLightText), 600, true);
            }
            else
            {
                device.AddMostRightView(info.ConcreteText, 600, true);
            }
            device.AddBottomLine();


            // A positive DriveCode shows the localized OpenLibraryEditor text; otherwise the model
            // identifier is shown, and an empty identifier falls back to the default text on the
            // next line.
            string typeShow = listDevice[0].DriveCode > 0 ? Language.StringByID(R.MyInternationalizationString.OpenLibraryEditor) : listDevice[0].ModelIdentifier;
            if (typeShow == string.Empty)
            {
                typeShow = Language.StringByID(R.MyInternationalizationString.ViewDefaultTextID);
            }
            FrameRowControl deviceType = new FrameRowControl(listView.rowSpace / 2);
            deviceType.UseClickStatu = false;
            listView.AddChidren(deviceType);

            deviceType.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.DeviceType), 400, true);
            deviceType.AddMostRightView(typeShow, 600, true);
            deviceType.AddBottomLine();
            // A second OTA lookup, this time by the first endpoint's DeviceAddr rather than the
            // MAC argument, fills the system version row from ImgTypeId.
            var otaDevice = LocalDevice.Current.GetOTADevice(listDevice[0].DeviceAddr, 200);
            if (otaDevice != null)
            {
                FrameRowControl imageType = new FrameRowControl(listView.rowSpace / 2);
                imageType.UseClickStatu = false;
                listView.AddChidren(imageType);

                imageType.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.SystemVersion), 400, true);
                imageType.AddMostRightView(otaDevice.ImgTypeId.ToString(), 400, true);
                imageType.AddBottomLine();
            }



            // Uses the OTA record found by MAC; without it, the OTA version and hardware rows are
            // left out.
            if (ota != null)
            {
                FrameRowControl imageVesion = new FrameRowControl(listView.rowSpace / 2);
                imageVesion.UseClickStatu = false;
                listView.AddChidren(imageVesion);

                imageVesion.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.OTAVersion), 400, true);
                // The raw ImgVersion goes through AppendVersion before it is shown.
                imageVesion.AddMostRightView(LocalDevice.Current.AppendVersion(ota.ImgVersion), 600, true);
                imageVesion.AddBottomLine();

                FrameRowControl hardWare = new FrameRowControl(listView.rowSpace / 2);
                hardWare.UseClickStatu = false;
                listView.AddChidren(hardWare);

                hardWare.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.DeviceHardWare), 400, true);
                hardWare.AddMostRightView(ota.HwVersion.ToString(), 600, true);
                hardWare.AddBottomLine();
            }

            FrameRowControl clusterID = new FrameRowControl(listView.rowSpace / 2);
            clusterID.UseClickStatu = false;
            listView.AddChidren(clusterID);

            clusterID.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.DeviceNumber), 400, true);
            // Renveto devices show their serial number when they have one and fall back to the
            // address. Other devices always show the address.
            if (LocalDevice.Current.IsRenvetoDevice(listDevice[0]) == false)
            {
                clusterID.AddMostRightView(listDevice[0].DeviceAddr, 600, true);
            }
            else
            {
                clusterID.AddMostRightView(listDevice[0].SerialNumber != string.Empty ? listDevice[0].SerialNumber : listDevice[0].DeviceAddr, 600, true);
            }
            clusterID.AddBottomLine();

            FrameRowControl mac = new FrameRowControl(listView.rowSpace / 2);
            mac.UseClickStatu = false;
            listView.AddChidren(mac);

            // The MAC row shows DeviceAddr, the same value the number row shows for devices that
            // are not Renveto devices.
            mac.AddLeftCaption("MAC", 300, true);
            mac.AddMostRightView(listDevice[0].DeviceAddr, 600, true);
            mac.AddBottomLine();


            string factoryName = listDevice[0].ManufacturerName;
            // Devices with a positive DriveCode and Renveto devices show a fixed manufacturer
            // name. All others show the name the device reported.
            if (listDevice[0].DriveCode > 0 || LocalDevice.Current.IsRenvetoDevice(listDevice[0]))
            {
                factoryName = "示例智能设备厂商";
            }

            FrameRowControl factory = new FrameRowControl(listView.rowSpace / 2);
            factory.UseClickStatu = false;
            listView.AddChidren(factory);

            factory.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.FactoryName), 600, true);
            factory.AddMostRightView(factoryName, 600, true);
            // Called once after the last row has been added, with a margin of GetRealHeight(23).
            listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }
    }
}
