/*
 * Keeps a per-device, per-endpoint record of settings and answers later reads from that record
 * instead of from the device. The settings cover curtain direction and limits, air conditioner
 * mode flags, panel binds and key mode, PIR, vibration, brightness, energy saving, indicator
 * colours and names. Most methods fetch a typed model from TemplateCommonLogic by device address,
 * endpoint and a ModelDeviceSaveEnum value, passing a fresh instance of the expected type
 * alongside. Setters change the model's fields and write the send topic, receive topic and receive
 * result text into matching slots of three parallel lists. They then call SaveDeviceMemmoryData
 * for the same address and endpoint. Getters read the same model back into the response objects
 * callers expect, putting 0 in place of -1 or empty values in several cases.
 */
using Android.Util;
using Shared.Common;
using Shared.Phone.UserCenter;
using static Shared.Phone.UserCenter.RenvetoDevicePanelLogic;
using System;
using System.Collections.Generic;
using ZigBee.Device;
using static ZigBee.Device.BindObj;
using static ZigBee.Device.CommonDevice;
using static ZigBee.Device.IASZone;
using static ZigBee.Device.Panel;

namespace Shared.Phone.TemplateData
{
    public class TemplateDeviceDataLogic
    {
        /// <summary>
        /// Backing field for the shared instance; stays null until Current is first read.
        /// </summary>
        private static TemplateDeviceDataLogic m_Current = null;
        /// <summary>
        /// Lazily created shared instance; the class keeps no other state, so every value it
        /// returns comes from the models held by TemplateCommonLogic.
        /// </summary>
        public static TemplateDeviceDataLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new TemplateDeviceDataLogic();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// Stores the hand-pull flag in the curtain hand-pull model and records the
        /// SetWritableValue exchange with the caller's receiveResult in slot 0, so the model
        /// carries both the value and its reply text. GetCurtainHandPullControl reads the flag
        /// back.
        /// </summary>
        public void SetCurtainHandPullControl(CommonDevice device, bool bolStatu, string receiveResult)
        {
            ModelCurtainHandPullControl modelNew = new ModelCurtainHandPullControl();
            ModelCurtainHandPullControl modelCurtainHandPullControl = (ModelCurtainHandPullControl)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A窗帘手拉控制, modelNew);
            modelCurtainHandPullControl.Statu = bolStatu;
            // Slot 0 of the three parallel lists holds the send topic, receive topic and receive
            // result for this setting; the lists must already hold at least one entry or the
            // indexer fails.
            modelCurtainHandPullControl.ListSendTopic[0] = "SetWritableValue";
            modelCurtainHandPullControl.ListReceiveTopic[0] = "SetWritableValue_Respon";
            modelCurtainHandPullControl.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
        }

        /// <summary>
        /// Returns the flag last stored by SetCurtainHandPullControl for this address and endpoint.
        /// </summary>
        public bool GetCurtainHandPullControl(CommonDevice device)
        {
            ModelCurtainHandPullControl modelNew = new ModelCurtainHandPullControl();
            ModelCurtainHandPullControl modelCurtainHandPullControl = (ModelCurtainHandPullControl)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A窗帘手拉控制, modelNew);
            return modelCurtainHandPullControl.Statu;
        }

        /// <summary>
        /// Shares the direction-and-limit model with SetCurtainLimitPoint, so both write slot 0 of
        /// the same lists and whichever runs last leaves its receiveResult there. Direction keeps
        /// the reversed flag as given, and the returned response always reports Status 0 without
        /// waiting for any device reply.
        /// </summary>
        public SetWritableValueResponAllData SetCurtainDirection(CommonDevice device, bool isDirectionReversed, string receiveResult)
        {
            ModelCurtainDirectionAndLimite curtainDirectionAndLimite = new ModelCurtainDirectionAndLimite();
            ModelCurtainDirectionAndLimite curtainDirectionAndLimiteTest = (ModelCurtainDirectionAndLimite)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A窗帘方向及限位, curtainDirectionAndLimite);
            curtainDirectionAndLimiteTest.Direction = isDirectionReversed;
            curtainDirectionAndLimiteTest.ListSendTopic[0] = "SetWritableValue";
            curtainDirectionAndLimiteTest.ListReceiveTopic[0] = "SetWritableValue_Respon";
            curtainDirectionAndLimiteTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return new SetWritableValueResponAllData
            {
                setWritableValueResponData = new SetWritableValueResponData
                {
                    Status = 0
                }
            };
        }

        /// <summary>
        /// Stores up limit, down limit and curtain length on the same model as SetCurtainDirection,
        /// leaving Direction as it was, and returns true once the model is saved.
        /// </summary>
        public bool SetCurtainLimitPoint(CommonDevice rollershade, int upLimit, int downLimit, int curtainLength, string receiveResult)
        {

            ModelCurtainDirectionAndLimite curtainDirectionAndLimite = new ModelCurtainDirectionAndLimite();
            ModelCurtainDirectionAndLimite curtainDirectionAndLimiteTest = (ModelCurtainDirectionAndLimite)GetDeviceModelDataClass(rollershade.DeviceAddr, rollershade.DeviceEpoint, ModelDeviceSaveEnum.A窗帘方向及限位, curtainDirectionAndLimite);

            curtainDirectionAndLimiteTest.curtainLength = curtainLength;
            curtainDirectionAndLimiteTest.downLimit = downLimit;
            curtainDirectionAndLimiteTest.upLimit = upLimit;

            curtainDirectionAndLimiteTest.ListSendTopic[0] = "SetWritableValue";
            curtainDirectionAndLimiteTest.ListReceiveTopic[0] = "SetWritableValue_Respon";
            curtainDirectionAndLimiteTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(rollershade.DeviceAddr, rollershade.DeviceEpoint);
            return true;
        }

        /// <summary>
        /// Unlike the other getters, returns the model object itself rather than building a
        /// separate response, so the caller sees direction, limits, length and topic lists
        /// together.
        /// </summary>
        public ModelCurtainDirectionAndLimite GetCurtainLimitPoint(CommonDevice rollershade)
        {
            ModelCurtainDirectionAndLimite curtainDirectionAndLimite = new ModelCurtainDirectionAndLimite();
            ModelCurtainDirectionAndLimite curtainDirectionAndLimiteTest = (ModelCurtainDirectionAndLimite)GetDeviceModelDataClass(rollershade.DeviceAddr, rollershade.DeviceEpoint, ModelDeviceSaveEnum.A窗帘方向及限位, curtainDirectionAndLimite);
            return curtainDirectionAndLimiteTest;
        }

        /// <summary>
        /// Stores the air conditioner mode value as an int without change, with the
        /// SetWritableValue exchange in slot 0; GetAcModeSupport returns it.
        /// </summary>
        public void SetAcModeSupport(CommonDevice device, int data, string receiveResult)
        {
            ModelAcModeSupport modelNew = new ModelAcModeSupport();
            ModelAcModeSupport modelAcModeSupport = (ModelAcModeSupport)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A空调自定义模式, modelNew);
            modelAcModeSupport.data = data;
            modelAcModeSupport.ListSendTopic[0] = "SetWritableValue";
            modelAcModeSupport.ListReceiveTopic[0] = "SetWritableValue_Respon";
            modelAcModeSupport.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
        }

        /// <summary>
        /// Returns the int stored by SetAcModeSupport for this address and endpoint.
        /// </summary>
        public int GetAcModeSupport(CommonDevice device)
        {
            ModelAcModeSupport modelNew = new ModelAcModeSupport();
            ModelAcModeSupport modelAcModeSupport = (ModelAcModeSupport)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A空调自定义模式, modelNew);
            return modelAcModeSupport.data;
        }
        /// <summary>
        /// Same pattern as SetAcModeSupport, but on the swing-mode model, so the two values are
        /// kept apart only by their save enum.
        /// </summary>
        public void SetAcSwingModeSupport(CommonDevice device, int data, string receiveResult)
        {
            ModelAcSwingModeSupport modelNew = new ModelAcSwingModeSupport();
            ModelAcSwingModeSupport modelAcSwingModeSupport = (ModelAcSwingModeSupport)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A空调摆风功能, modelNew);
            modelAcSwingModeSupport.data = data;
            modelAcSwingModeSupport.ListSendTopic[0] = "SetWritableValue";
            modelAcSwingModeSupport.ListReceiveTopic[0] = "SetWritableValue_Respon";
            modelAcSwingModeSupport.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
        }

        /// <summary>
        /// Returns the int stored by SetAcSwingModeSupport.
        /// </summary>
        public int GetAcSwingModeSupport(CommonDevice device)
        {
            ModelAcSwingModeSupport modelNew = new ModelAcSwingModeSupport();
            ModelAcSwingModeSupport modelAcSwingModeSupport = (ModelAcSwingModeSupport)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A空调摆风功能, modelNew);
            return modelAcSwingModeSupport.data;
        }
        /// <summary>
        /// Returns the bind entries kept by AddDeviceBindList and DeleteDeviceBindList; as those
        /// methods store them, type 0 entries are device binds and type 2 entries scene binds.
        /// </summary>
        public List<BindListResponseObj> GetDeviceBindList(CommonDevice device)
        {
            ModelDeviceBindData modelNew = new ModelDeviceBindData();
            ModelDeviceBindData modelCurtainHandPullControl = (ModelDeviceBindData)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备绑定列表, modelNew);
            return modelCurtainHandPullControl.BindList;
        }
        /// <summary>
        /// Merges the requested binds into the stored bind list and prepares the bind model's three
        /// topic slots. Slot 0 holds the clear-bind exchange, slot 1 the key mode exchange from
        /// ConfigurePanelKeyModel, and slot 2 the set-bind exchange with this receiveResult. The
        /// device is looked up from the address and endpoint in addBindData. The response lists, in
        /// request order, either the stored matching entry or the newly added one, always with
        /// Result 0.
        /// </summary>
        public AddedDeviceBindResponseAllData AddDeviceBindList(AddBindData addBindData, string receiveResult)
        {
            CommonDevice device = LocalDevice.Current.GetDevice(addBindData.DeviceAddr, addBindData.Epoint);
            ModelDeviceBindData modelNew = new ModelDeviceBindData();
            ModelDeviceBindData modelCurtainHandPullControl = (ModelDeviceBindData)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备绑定列表, modelNew);

            // Hand-built clear-bind reply. For example address "A1", endpoint 1 and type value 2
            // give {"Device_ID":2,"DeviceAddr":"A1","Epoint":1,"Data_ID":5006,"Data": {"Result":
            // 0,"ResultRemark":"Success"}}.
            String clo_ClearBindInfo = "{" + SetDouMarks("Device_ID") + ":" + (int)device.Type + "," + SetDouMarks("DeviceAddr") + ":" + SetDouMarks(device.DeviceAddr) + "," + SetDouMarks("Epoint") + ":" + device.DeviceEpoint + "," + SetDouMarks("Data_ID") + ":5006," + SetDouMarks("Data") + ": {" + SetDouMarks("Result") + ": 0," + SetDouMarks("ResultRemark") + ":" + SetDouMarks("Success") + "}}";
            // A model that still has a single slot is widened to three: inserting at 0 shifts the
            // old entry to slot 1 and Add creates slot 2, so ["x"] becomes [clear-bind reply, "x",
            // ""]. Otherwise the lists are taken to already have three entries and only slot 0 is
            // overwritten.
            if (modelCurtainHandPullControl.ListReceiveResult.Count == 1)
            {
                modelCurtainHandPullControl.ListReceiveResult.Insert(0, clo_ClearBindInfo);
                modelCurtainHandPullControl.ListReceiveTopic.Insert(0, "Bind/ClearBindInfo_Respon");
                modelCurtainHandPullControl.ListSendTopic.Insert(0, "Bind/ClearBindInfo");
                modelCurtainHandPullControl.ListReceiveResult.Add(string.Empty);
                modelCurtainHandPullControl.ListReceiveTopic.Add(string.Empty);
                modelCurtainHandPullControl.ListSendTopic.Add(string.Empty);
            }
            else
            {
                modelCurtainHandPullControl.ListReceiveResult[0] = clo_ClearBindInfo;
                modelCurtainHandPullControl.ListReceiveTopic[0] = "Bind/ClearBindInfo_Respon";
                modelCurtainHandPullControl.ListSendTopic[0] = "Bind/ClearBindInfo";
            }
            // Slot 2 always receives the set-bind topic pair and this call's receiveResult,
            // replacing whatever an earlier call left there.
            modelCurtainHandPullControl.ListSendTopic[2] = "Bind/SetBind";
            modelCurtainHandPullControl.ListReceiveTopic[2] = "Bind/SetBind_Respon";
            modelCurtainHandPullControl.ListReceiveResult[2] = receiveResult;

            AddedDeviceBindResponseAllData addedDeviceBindResponseAllData = new AddedDeviceBindResponseAllData();
            AddedDeviceBindResponseData addedDeviceBindResponseData = new AddedDeviceBindResponseData();
            addedDeviceBindResponseAllData.addedDeviceBindResponseData = addedDeviceBindResponseData;
            addedDeviceBindResponseData.Result = 0;
            // Each request is compared with every stored entry, including ones added earlier in
            // this same loop, so a request repeated within one call is stored only once.
            foreach (AddBindListObj addBindListObj in addBindData.BindList)
            {
                bool bCanAdd = true;
                for (int i = 0; i < modelCurtainHandPullControl.BindList.Count; i++)
                {
                    BindListResponseObj comApatersBind = modelCurtainHandPullControl.BindList[i];
                    // Device binds, type 0 on both sides, match on MAC address, endpoint and
                    // cluster.
                    if (comApatersBind.BindType == 0 && addBindListObj.BindType == 0)
                    {
                        if (comApatersBind.BindMacAddr == addBindListObj.BindMacAddr && comApatersBind.BindEpoint == addBindListObj.BindEpoint && comApatersBind.BindCluster == addBindListObj.BindCluster)
                        {
                            bCanAdd = false;
                            // A match is reported back as it is stored, and nothing new is added.
                            addedDeviceBindResponseData.BindList.Add(comApatersBind);
                            break;
                        }
                    }
                    else if (comApatersBind.BindType == 2 && addBindListObj.BindType == 1)
                    {
                        // A requested type 1 is compared with stored type 2 entries, because new
                        // scene binds are stored as type 2; they match on scene id and cluster. A
                        // requested type 0 never matches a stored type 2, nor a requested type 1 a
                        // stored type 0.
                        if (comApatersBind.BindScenesId == addBindListObj.BindScenesId && comApatersBind.BindCluster == addBindListObj.BindCluster)
                        {
                            bCanAdd = false;
                            addedDeviceBindResponseData.BindList.Add(comApatersBind);
                            break;
                        }
                    }
                }
                // With no match, a new entry is built from the request. Type 0 stays 0 and any
                // other requested type becomes 2. For example, requesting type 1, scene 5, cluster
                // 6 twice in one call adds one type 2 entry and reports it twice. A requested type
                // other than 0 or 1 is stored as 2 but can never match a later request.
                if (bCanAdd)
                {
                    BindListResponseObj comApatersBind = new BindListResponseObj();
                    modelCurtainHandPullControl.BindList.Add(comApatersBind);
                    comApatersBind.BindCluster = addBindListObj.BindCluster;
                    comApatersBind.BindEpoint = addBindListObj.BindEpoint;
                    comApatersBind.BindMacAddr = addBindListObj.BindMacAddr;
                    comApatersBind.BindScenesId = addBindListObj.BindScenesId;
                    comApatersBind.BindType = addBindListObj.BindType == 0 ? (byte)0 : (byte)2;

                    addedDeviceBindResponseData.BindList.Add(comApatersBind);
                }
            }
            // Saved once after the whole batch rather than per entry.
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return addedDeviceBindResponseAllData;
        }


        /// <summary>
        /// For each request, removes the first stored entry matching under the same rules as
        /// AddDeviceBindList: device binds by MAC, endpoint and cluster, and a requested type 1
        /// against a stored type 2 by scene id and cluster. The topic slots are left as they are.
        /// </summary>
        public DelDeviceBindResponseAllData DeleteDeviceBindList(DelDeviceBindData delDeviceBindData)
        {
            CommonDevice device = LocalDevice.Current.GetDevice(delDeviceBindData.DeviceAddr, delDeviceBindData.Epoint);
            ModelDeviceBindData modelNew = new ModelDeviceBindData();
            ModelDeviceBindData modelCurtainHandPullControl = (ModelDeviceBindData)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备绑定列表, modelNew);
            DelDeviceBindResponseAllData removeBindResultResponseAllData = new DelDeviceBindResponseAllData();
            RemoveBindResultResponseData removeBindResultResponseData = new RemoveBindResultResponseData();
            removeBindResultResponseAllData.removeBindResultResponseData = removeBindResultResponseData;
            removeBindResultResponseData.Result = 0;
            DelDeviceBindResponseData delDeviceBindResponseData = new DelDeviceBindResponseData();
            removeBindResultResponseAllData.delDeviceBindResponseData = delDeviceBindResponseData;
            // Every request gets a response entry with Result 0 whether or not a stored entry was
            // found and removed, and the top-level Result is also 0.
            foreach (RemoveBindListObj removeBindListObj in delDeviceBindData.RemoveBindList)
            {
                for (int i = 0; i < modelCurtainHandPullControl.BindList.Count; i++)
                {
                    BindListResponseObj comApatersBind = modelCurtainHandPullControl.BindList[i];

                    if (comApatersBind.BindType == 0 && removeBindListObj.BindType == 0)
                    {
                        if (comApatersBind.BindMacAddr == removeBindListObj.BindMacAddr && comApatersBind.BindEpoint == removeBindListObj.BindEpoint && comApatersBind.BindCluster == removeBindListObj.BindCluster)
                        {
                            // Breaking right after RemoveAt keeps the index from passing over the
                            // element that shifted into position i, and limits each request to one
                            // removal.
                            modelCurtainHandPullControl.BindList.RemoveAt(i);
                            break;
                        }
                    }
                    else if (comApatersBind.BindType == 2 && removeBindListObj.BindType == 1)
                    {
                        if (comApatersBind.BindScenesId == removeBindListObj.BindScenesId && comApatersBind.BindCluster == removeBindListObj.BindCluster)
                        {
                            modelCurtainHandPullControl.BindList.RemoveAt(i);
                            break;
                        }
                    }
                }
                RemoveBindListResponseObj removeBindListResponseObj = new RemoveBindListResponseObj();
                delDeviceBindResponseData.RemoveBindList.Add(removeBindListResponseObj);
                removeBindListResponseObj.BindCluster = removeBindListObj.BindCluster;
                removeBindListResponseObj.BindEpoint = removeBindListObj.BindEpoint;
                removeBindListResponseObj.BindMacAddr = removeBindListObj.BindMacAddr;
                removeBindListResponseObj.BindScenesId = removeBindListObj.BindScenesId;
                // The echoed type follows the storage mapping, so 0 stays 0 and anything else
                // comes back as 2; a type 1 request is echoed as type 2.
                removeBindListResponseObj.BindType = removeBindListObj.BindType == 0 ? (byte)0 : (byte)2;
                removeBindListResponseObj.Result = 0;
            }
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return removeBindResultResponseAllData;
        }

        /// <summary>
        /// Empties every bind-list model stored under the device's main key. It reads
        /// TemplateCommonLogic's template dictionary directly instead of going through
        /// GetDeviceModelDataClass, so only models already present are touched. Key mode and topic
        /// slots are kept. The save and the Result 0 response happen even when the key is absent.
        /// </summary>
        public ClearBindInfoResponseAllData ClearDeviceAllBind(CommonDevice device)
        {
            //删除数据
            string deviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            if (TemplateCommonLogic.Current.modelData.dicDeviceTemplateData.ContainsKey(deviceKeys))
            {
                List<TemplateDeviceDataCommon> listTemplateDeviceDataCommons = TemplateCommonLogic.Current.modelData.dicDeviceTemplateData[deviceKeys];
                // Every entry under the key is checked, so each bind-list model found there is
                // cleared, not just the first.
                for (int i = 0; i < listTemplateDeviceDataCommons.Count; i++)
                {
                    if (listTemplateDeviceDataCommons[i].DataSaveDiv == ModelDeviceSaveEnum.A设备绑定列表)
                    {
                        ((ModelDeviceBindData)listTemplateDeviceDataCommons[i]).BindList.Clear();
                    }
                }
            }
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return new ClearBindInfoResponseAllData
            {
                clearBindInfoResponseData = new ClearBindInfoResponseData
                {
                    Result = 0
                }
            };
        }

        /// <summary>
        /// Stores the panel key mode and its cluster id on the bind model, the same model that
        /// holds bind entries, and puts the key mode exchange in slot 1. The response always
        /// reports Status 0.
        /// </summary>
        public SetWritableValueResponAllData ConfigurePanelKeyModel(CommonDevice device, KeyMode value, int clusterID, string receiveResult)
        {
            ModelDeviceBindData modelNew = new ModelDeviceBindData();
            ModelDeviceBindData modelCurtainHandPullControl = (ModelDeviceBindData)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备绑定列表, modelNew);
            modelCurtainHandPullControl.keyMode = value;
            modelCurtainHandPullControl.keyModeClusterID = clusterID;
            // A single-slot model is widened to three with empty entries at both ends, so ["x"]
            // becomes ["", "x", ""] before slot 1 is overwritten. Slot 0 stays empty until
            // AddDeviceBindList fills it.
            if (modelCurtainHandPullControl.ListReceiveResult.Count == 1 && modelCurtainHandPullControl.ListReceiveResult.Count == 1)
            {
                modelCurtainHandPullControl.ListReceiveResult.Insert(0, string.Empty);
                modelCurtainHandPullControl.ListReceiveTopic.Insert(0, string.Empty);
                modelCurtainHandPullControl.ListSendTopic.Insert(0, string.Empty);
                modelCurtainHandPullControl.ListReceiveResult.Add(string.Empty);
                modelCurtainHandPullControl.ListReceiveTopic.Add(string.Empty);
                modelCurtainHandPullControl.ListSendTopic.Add(string.Empty);
            }
            modelCurtainHandPullControl.ListSendTopic[1] = "SetWritableValue";
            modelCurtainHandPullControl.ListReceiveTopic[1] = "SetWritableValue_Respon";
            modelCurtainHandPullControl.ListReceiveResult[1] = receiveResult;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return new SetWritableValueResponAllData { setWritableValueResponData = new SetWritableValueResponData { Status = 0 } };
        }

        /// <summary>
        /// Builds a status report from the stored key mode: CluterID takes the stored cluster id,
        /// and a single attribute with id 6533 carries the key mode as its int value.
        /// </summary>
        public PanelConfigureInfoResponAllData ReadPanelConfigureKeyModel(CommonDevice device)
        {
            ModelDeviceBindData modelNew = new ModelDeviceBindData();
            ModelDeviceBindData modelCurtainHandPullControl = (ModelDeviceBindData)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备绑定列表, modelNew);
            PanelConfigureInfoResponAllData panelConfigureInfoResponAllData = new PanelConfigureInfoResponAllData();
            panelConfigureInfoResponAllData.deviceStatusReportData = new DeviceStatusReportData { CluterID = modelCurtainHandPullControl.keyModeClusterID };
            AttributeDataObj attributeData = new AttributeDataObj();
            attributeData.AttributeId = 6533;
            attributeData.AttriButeData = (int)modelCurtainHandPullControl.keyMode;
            panelConfigureInfoResponAllData.deviceStatusReportData.AttriBute.Add(attributeData);
            return panelConfigureInfoResponAllData;
        }

        /// <summary>
        /// Copies the ten stored PIR configuration fields one by one into a new ConfigureParamates
        /// inside a new ParamatesInfo; values pass through as stored, with no substitutes for unset
        /// ones.
        /// </summary>
        public ParamatesInfo GetPirSensorLightSettion(string deviceMac, int deviceEpoint)
        {
            ModelPirSensorSettion modelNew = new ModelPirSensorSettion();
            ModelPirSensorSettion modelTest = (ModelPirSensorSettion)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.APir配置, modelNew);
            ParamatesInfo ParamatesInfo = new ParamatesInfo();
            ParamatesInfo.configureParamates = new ConfigureParamates();
            ParamatesInfo.configureParamates.controlDevEnable = modelTest.pirConfigure.controlDevEnable;
            ParamatesInfo.configureParamates.dimmerLevel = modelTest.pirConfigure.dimmerLevel;
            ParamatesInfo.configureParamates.dimmerOffTime = modelTest.pirConfigure.dimmerOffTime;
            ParamatesInfo.configureParamates.dimmerOnTime = modelTest.pirConfigure.dimmerOnTime;
            ParamatesInfo.configureParamates.iasReportPeriod = modelTest.pirConfigure.iasReportPeriod;
            ParamatesInfo.configureParamates.levelEnable = modelTest.pirConfigure.levelEnable;
            ParamatesInfo.configureParamates.levelSize = modelTest.pirConfigure.levelSize;
            ParamatesInfo.configureParamates.mode = modelTest.pirConfigure.mode;
            ParamatesInfo.configureParamates.transitionTime = modelTest.pirConfigure.transitionTime;
            ParamatesInfo.configureParamates.type = modelTest.pirConfigure.type;

            return ParamatesInfo;
        }

        /// <summary>
        /// Replaces the stored PIR configuration with the passed object as a whole, records the
        /// ClientDataPassthrough and ZbDataPassthrough pair in slot 0, and returns a response with
        /// status 0.
        /// </summary>
        public ResponseAllData SetPirSensorLightSettion(string deviceMac, int deviceEpoint, ConfigureParamates configureParamates, string receiveResult)
        {
            ModelPirSensorSettion modelNew = new ModelPirSensorSettion();
            ModelPirSensorSettion modelTest = (ModelPirSensorSettion)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.APir配置, modelNew);
            modelTest.pirConfigure = configureParamates;
            modelTest.ListSendTopic[0] = "ClientDataPassthrough";
            modelTest.ListReceiveTopic[0] = "ZbDataPassthrough";
            modelTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(deviceMac, deviceEpoint);
            return new ResponseAllData { responseData = new ResponseData { status = 0 } };
        }

        /// <summary>
        /// Copies the three stored vibration fields into a new PanelVibrationInfo; no defaults are
        /// substituted here.
        /// </summary>
        public PanelVibrationInfo GetPanelVibrationInfo(string deviceMac, int deviceEpoint)
        {
            ModelPanelVibrationInfo model = new ModelPanelVibrationInfo();
            ModelPanelVibrationInfo modelTest = (ModelPanelVibrationInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板震动功能, model);
            PanelVibrationInfo panelVibrationInfo = new PanelVibrationInfo();
            panelVibrationInfo.A震动使能 = modelTest.vibrationInfo.A震动使能;
            panelVibrationInfo.A震动强度 = modelTest.vibrationInfo.A震动强度;
            panelVibrationInfo.A震动时间 = modelTest.vibrationInfo.A震动时间;
            return panelVibrationInfo;
        }

        /// <summary>
        /// Replaces the stored vibration info with datainfo as a whole, records the passthrough
        /// pair in slot 0 and returns true.
        /// </summary>
        public bool SetPanelVibrationInfo(string deviceMac, int deviceEpoint, PanelVibrationInfo datainfo, string receiveResult)
        {
            ModelPanelVibrationInfo model = new ModelPanelVibrationInfo();
            ModelPanelVibrationInfo modelTest = (ModelPanelVibrationInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板震动功能, model);
            modelTest.vibrationInfo = datainfo;
            modelTest.ListSendTopic[0] = "ClientDataPassthrough";
            modelTest.ListReceiveTopic[0] = "ZbDataPassthrough";
            modelTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(deviceMac, deviceEpoint);
            return true;
        }

        /// <summary>
        /// Stores the device-level name and builds its own MacRename reply text instead of taking
        /// one from the caller. For example address "A1" and name "Hall" give {"DeviceAddr":
        /// "A1","Data_ID": 100,"Data": {"Result": 0,"MacName":"Hall"}}. The endpoint is not in the
        /// text, although the model is still kept per endpoint.
        /// </summary>
        public RenameDeviceMacNameAllData ReDeviceMacName(CommonDevice device, String macName)
        {
            ModelDeviceMacNameInfo model = new ModelDeviceMacNameInfo();
            ModelDeviceMacNameInfo modelDeviceMacNameInfo = (ModelDeviceMacNameInfo)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A设备名称, model);
            modelDeviceMacNameInfo.deviceMacName = macName;
            String clo_MacNameRespons = "{" + SetDouMarks("DeviceAddr") + ": " + SetDouMarks(device.DeviceAddr) + "," + SetDouMarks("Data_ID") + ": 100," + SetDouMarks("Data") + ": {" + SetDouMarks("Result") + ": 0," + SetDouMarks("MacName") + ":" + SetDouMarks(macName) + "}}";
            modelDeviceMacNameInfo.ListSendTopic[0] = "MacRename";
            modelDeviceMacNameInfo.ListReceiveTopic[0] = "MacRename_Respon";
            modelDeviceMacNameInfo.ListReceiveResult[0] = clo_MacNameRespons;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return new RenameDeviceMacNameAllData
            {
                renameDeviceMacNameData = new RenameDeviceMacNameData
                {
                    Result = 0,
                    MacName = macName
                }
            };
        }

        /// <summary>
        /// Works like ReDeviceMacName but for the endpoint name, and the reply text adds device
        /// type and endpoint. For example type value 2, address "A1", endpoint 1 and name "Lamp"
        /// give {"Device_ID": 2,"DeviceAddr": "A1","Epoint": 1,"Data_ID": 96,"Data": {"Result":
        /// 0,"DeviceName":"Lamp"}}.
        /// </summary>
        public DeviceRenameAllData ReDeviceEpointName(CommonDevice device, String deviceName)
        {
            ModelDeviceEpointNameInfo model = new ModelDeviceEpointNameInfo();
            ModelDeviceEpointNameInfo modelDeviceEpointNameInfo = (ModelDeviceEpointNameInfo)GetDeviceModelDataClass(device.DeviceAddr, device.DeviceEpoint, ModelDeviceSaveEnum.A端点名称, model);
            modelDeviceEpointNameInfo.deviceEpointName = deviceName;

            String clo_DeviceNameRespons = "{" + SetDouMarks("Device_ID") + ": " + (int)device.Type + "," + SetDouMarks("DeviceAddr") + ": " + SetDouMarks(device.DeviceAddr) + "," + SetDouMarks("Epoint") + ": " + device.DeviceEpoint + "," + SetDouMarks("Data_ID") + ": 96," + SetDouMarks("Data") + ": {" + SetDouMarks("Result") + ": 0," + SetDouMarks("DeviceName") + ":" + SetDouMarks(deviceName) + "}}";
            modelDeviceEpointNameInfo.ListSendTopic[0] = "DeviceRename";
            modelDeviceEpointNameInfo.ListReceiveTopic[0] = "DeviceRenameRespon";
            modelDeviceEpointNameInfo.ListReceiveResult[0] = clo_DeviceNameRespons;
            SaveDeviceMemmoryData(device.DeviceAddr, device.DeviceEpoint);
            return new DeviceRenameAllData
            {
                deviceRenameData = new DeviceRenameResponseData
                {
                    Result = 0,
                    DeviceName = deviceName
                }
            };
        }

        /// <summary>
        /// A stored level of -1 is reported as 0, while every other value passes through. For
        /// example stored backlight -1 and directions 40 come back as 0 and 40.
        /// </summary>
        public PanelSwitchLevelInfo GetDeviceLightSettion(string deviceMac, int deviceEpoint)
        {
            ModelPanelBrightnessAdjustInfo model = new ModelPanelBrightnessAdjustInfo();
            ModelPanelBrightnessAdjustInfo modelTest = (ModelPanelBrightnessAdjustInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板亮度调节, model);
            PanelSwitchLevelInfo panelSwitchLevelInfo = new PanelSwitchLevelInfo();
            panelSwitchLevelInfo.panelBacklightLevel = modelTest.panelBacklightLevel==-1? 0: modelTest.panelBacklightLevel;
            panelSwitchLevelInfo.panelDirectionsLevel = modelTest.panelDirectionsLevel == -1 ? 0 : modelTest.panelDirectionsLevel;
            return panelSwitchLevelInfo;
        }

        /// <summary>
        /// Stores both levels exactly as given, so a -1 stored here reads back as 0. Records the
        /// passthrough pair in slot 0 and returns true.
        /// </summary>
        public bool SetDeviceLightSettion(string deviceMac, int deviceEpoint, int directionsLevel, int backlightLevel, string receiveResult)
        {
            ModelPanelBrightnessAdjustInfo model = new ModelPanelBrightnessAdjustInfo();
            ModelPanelBrightnessAdjustInfo modelTest = (ModelPanelBrightnessAdjustInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板亮度调节, model);
            modelTest.panelBacklightLevel = backlightLevel;
            modelTest.panelDirectionsLevel =directionsLevel;
            modelTest.ListSendTopic[0] = "ClientDataPassthrough";
            modelTest.ListReceiveTopic[0] = "ZbDataPassthrough";
            modelTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(deviceMac, deviceEpoint);
            return true;
        }

        /// <summary>
        /// Level and time of -1 read back as 0, and enable is copied as is. For example enable
        /// true, time -1, level 3 comes back as true, 0, 3.
        /// </summary>
        public PanelSaveEnergyModeInfo GetDeviceEnergyConservationMode(string deviceMac, int deviceEpoint)
        {
            ModelPanelEnergyModeInfo model = new ModelPanelEnergyModeInfo();
            ModelPanelEnergyModeInfo modelTest = (ModelPanelEnergyModeInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板节能模式, model);
            PanelSaveEnergyModeInfo panelSaveEnergyModeInfo = new PanelSaveEnergyModeInfo();
            panelSaveEnergyModeInfo.enable = modelTest.energyModeInfo.enable;
            panelSaveEnergyModeInfo.level = modelTest.energyModeInfo.level == -1 ? 0 : modelTest.energyModeInfo.level;
            panelSaveEnergyModeInfo.time = modelTest.energyModeInfo.time == -1 ? 0 : modelTest.energyModeInfo.time;
            return panelSaveEnergyModeInfo;
        }

        /// <summary>
        /// Changes the fields of the stored energyModeInfo in place rather than replacing the
        /// object, then records the passthrough pair in slot 0.
        /// </summary>
        public bool SetDeviceEnergyConservationMode(string deviceMac, int deviceEpoint, bool modeEnable, int modeTime, int level, string receiveResult)
        {
            ModelPanelEnergyModeInfo model = new ModelPanelEnergyModeInfo();
            ModelPanelEnergyModeInfo modelTest = (ModelPanelEnergyModeInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板节能模式, model);
            modelTest.energyModeInfo.enable = modeEnable;
            modelTest.energyModeInfo.time = modeTime;
            modelTest.energyModeInfo.level = level;
            modelTest.ListSendTopic[0] = "ClientDataPassthrough";
            modelTest.ListReceiveTopic[0] = "ZbDataPassthrough";
            modelTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(deviceMac, deviceEpoint);
            return true;
        }

        /// <summary>
        /// Null or empty colour strings read back as "0", and other strings are unchanged. The
        /// result's keyNum is the caller's argument rather than the one stored by
        /// SetPanelColorInfo, and the stored key flags are not returned.
        /// </summary>
        public KeyColorDataResponseAllData GetPanelColorInfo(string deviceMac, int deviceEpoint, KeyNum keyNum)
        {
            ModelPanelIndicatorLightInfo model = new ModelPanelIndicatorLightInfo();
            ModelPanelIndicatorLightInfo modelTest = (ModelPanelIndicatorLightInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板指示灯, model);
            KeyColorDataResponseAllData keyColorDataResponseAllData = new KeyColorDataResponseAllData();
            keyColorDataResponseAllData.keyColorData = new KeyColorData();
            keyColorDataResponseAllData.keyColorData.CloseColorB =string.IsNullOrEmpty(modelTest.keyColorData.CloseColorB) ?"0": modelTest.keyColorData.CloseColorB;
            keyColorDataResponseAllData.keyColorData.CloseColorG =string.IsNullOrEmpty(modelTest.keyColorData.CloseColorG) ?"0": modelTest.keyColorData.CloseColorG;
            keyColorDataResponseAllData.keyColorData.CloseColorR =string.IsNullOrEmpty(modelTest.keyColorData.CloseColorR) ?"0": modelTest.keyColorData.CloseColorR;
            keyColorDataResponseAllData.keyColorData.OpenColorB =string.IsNullOrEmpty(modelTest.keyColorData.OpenColorB) ? "0": modelTest.keyColorData.OpenColorB;
            keyColorDataResponseAllData.keyColorData.OpenColorG =string.IsNullOrEmpty(modelTest.keyColorData.OpenColorG) ?"0": modelTest.keyColorData.OpenColorG;
            keyColorDataResponseAllData.keyColorData.OpenColorR =string.IsNullOrEmpty(modelTest.keyColorData.OpenColorR) ? "0" : modelTest.keyColorData.OpenColorR;
            keyColorDataResponseAllData.keyColorData.keyNum = keyNum;
            return keyColorDataResponseAllData;
        }

        /// <summary>
        /// Copies keyNum and the six open and close colour strings into the stored colour data, and
        /// the sixteen key flags from keyNumStatus into the stored KeyNum. It then records the
        /// passthrough pair in slot 0 and always reports status 0.
        /// </summary>
        public ResponseAllData SetPanelColorInfo(string deviceMac, int deviceEpoint, KeyColorData keyColorData, KeyNumStatus keyNumStatus, string receiveResult)
        {
            ModelPanelIndicatorLightInfo model = new ModelPanelIndicatorLightInfo();
            ModelPanelIndicatorLightInfo modelTest = (ModelPanelIndicatorLightInfo)GetDeviceModelDataClass(deviceMac, deviceEpoint, ModelDeviceSaveEnum.A面板指示灯, model);
            modelTest.keyColorData.keyNum = keyColorData.keyNum;
            modelTest.keyColorData.OpenColorB = keyColorData.OpenColorB;
            modelTest.keyColorData.OpenColorG = keyColorData.OpenColorG;
            modelTest.keyColorData.OpenColorR = keyColorData.OpenColorR;
            modelTest.keyColorData.CloseColorB = keyColorData.CloseColorB;
            modelTest.keyColorData.CloseColorG = keyColorData.CloseColorG;
            modelTest.keyColorData.CloseColorR = keyColorData.CloseColorR;

            modelTest.KeyNum.Key1 = keyNumStatus.Key1;
            modelTest.KeyNum.Key2 = keyNumStatus.Key2;
            modelTest.KeyNum.Key3 = keyNumStatus.Key3;
            modelTest.KeyNum.Key4 = keyNumStatus.Key4;
            modelTest.KeyNum.Key5 = keyNumStatus.Key5;
            modelTest.KeyNum.Key6 = keyNumStatus.Key6;
            modelTest.KeyNum.Key7 = keyNumStatus.Key7;
            modelTest.KeyNum.Key8 = keyNumStatus.Key8;
            modelTest.KeyNum.Key9 = keyNumStatus.Key9;
            modelTest.KeyNum.Key10 = keyNumStatus.Key10;
            modelTest.KeyNum.Key11 = keyNumStatus.Key11;
            modelTest.KeyNum.Key12 = keyNumStatus.Key12;
            modelTest.KeyNum.Key13 = keyNumStatus.Key13;
            modelTest.KeyNum.Key14 = keyNumStatus.Key14;
            modelTest.KeyNum.Key15 = keyNumStatus.Key15;
            modelTest.KeyNum.Key16 = keyNumStatus.Key16;

            modelTest.ListSendTopic[0] = "ClientDataPassthrough";
            modelTest.ListReceiveTopic[0] = "ZbDataPassthrough";
            modelTest.ListReceiveResult[0] = receiveResult;
            SaveDeviceMemmoryData(deviceMac, deviceEpoint);
            return new ResponseAllData { responseData = new ResponseData { status = 0 } };
        }

        /// <summary>
        /// Forwards to TemplateCommonLogic for the same address and endpoint; every method here
        /// that changes a model calls it afterwards.
        /// </summary>
        public void SaveDeviceMemmoryData(string deviceMac, int deviceEpoint)
        {
            TemplateCommonLogic.Current.SaveDeviceMemmoryData(deviceMac, deviceEpoint);
        }
        /// <summary>
        /// Gets the model for an address, endpoint and save enum through TemplateCommonLogic.
        /// Callers pass a new instance of the class they expect and cast the result to that class,
        /// so a returned object of another class throws InvalidCastException at the caller.
        /// </summary>
        private TemplateDeviceDataCommon GetDeviceModelDataClass(string deviceMac, int deviceEpoint, ModelDeviceSaveEnum saveEnum, TemplateDeviceDataCommon newClass)
        {
            return TemplateCommonLogic.Current.GetDeviceModelDataClass(deviceMac, deviceEpoint, saveEnum, newClass);
        }

        /// <summary>
        /// Wraps text in double quotes, for keys and string values in the hand-built JSON replies.
        /// </summary>
        private string SetDouMarks(string i_text)
        {
            return "\"" + i_text + "\"";
        }
    }
}
