/*
 * Maps failed server responses to localized user messages and logs each failure. A lazily created
 * shared instance builds a two-level table on first access: request path, then server state code,
 * then a string resource ID. GetMsgByRequestName writes a log entry with the request name, state
 * code, error info, active form and serialized request parameters. Before logging,
 * MaskSecretValues replaces password and token values with asterisks. The method then checks three
 * generic state codes and finally looks the pair up in the table. IgnoreError short-circuits all
 * of this and returns null without logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Shared.Common.ResponseEntity;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Callers normally go through Current. A directly constructed instance has a null table until
    /// InitAllMsg runs, and GetMsgByRequestName would then throw for any state code other than the
    /// three generic ones.
    /// </summary>
    public class IMessageCommon
    {
        /// <summary>
        /// Backing field for Current; it stays null until the first read of Current.
        /// </summary>
        static IMessageCommon m_Current;
        /// <summary>
        /// The first read creates the instance and fills its table; every later read returns that
        /// same object, so the table is built once unless InitAllMsg is called again.
        /// </summary>
        public static IMessageCommon Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new IMessageCommon();
                    // InitAllMsg must run before the instance is handed out, because
                    // GetMsgByRequestName dereferences dicMsg for every state code except the
                    // three generic ones.
                    m_Current.InitAllMsg();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// When true, GetMsgByRequestName returns null at once, skipping both the log write and the
        /// lookup. This is a public field on the shared instance, so setting it affects every
        /// caller until it is reset.
        /// </summary>
        public bool IgnoreError = false;
        /// <summary>
        /// The outer key is the request path exactly as passed to GetMsgByRequestName, for example
        /// "App/AddHome". The inner key is the response StateCode, and the value is the resource ID
        /// handed to Language.StringByID. Both levels use the default case-sensitive string
        /// comparer.
        /// </summary>
        Dictionary<string, Dictionary<string, int>> dicMsg;
        /// <summary>
        /// Replaces the whole table with a fresh one, so a second call rebuilds the same contents.
        /// Each block registers one request path and then fills its inner map. Indexer assignment
        /// overwrites, so a key set twice in one block keeps the last value.
        /// </summary>
        public void InitAllMsg()
        {

            dicMsg = new Dictionary<string, Dictionary<string, int>>();

            string requestName1 = "App/BindGatewayToHome";
            // Each block stores a new inner map under the path and reads it back into a local, so
            // the following assignments write straight into that table entry.
            dicMsg[requestName1] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1 = dicMsg[requestName1];
            // Entries under "ParameterOrEmpty", "NoLogin" and "Fail" stay in the table, but
            // GetMsgByRequestName answers those three codes before consulting it. Only
            // request-specific codes such as "BindGatewaysExists" are actually looked up here.
            dicRename1["ParameterOrEmpty"] = 18035;
            dicRename1["NoLogin"] = 18036;
            dicRename1["SubAccountNoOperator"] = 18009;
            // NoRecord maps to 18041 here, as in most blocks; EditShareData and DeleteShareData
            // use 18047 for it instead.
            dicRename1["NoRecord"] = 18041;
            dicRename1["BindGatewaysExists"] = 18004;

            string requestName1_SubAccount = "ZigbeeUsers/BindSubAccount";
            dicMsg[requestName1_SubAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_SubAccount = dicMsg[requestName1_SubAccount];
            dicRename1_SubAccount["NoExist"] = 18005;
            dicRename1_SubAccount["Exist"] = 18006;
            // Worked lookup: "ZigbeeUsers/BindSubAccount" with StateCode "SameAccount" finds 18050
            // below and returns Language.StringByID(18050).
            dicRename1_SubAccount["Fail"] = 15004;
            dicRename1_SubAccount["ParameterOrEmpty"] = 18035;
            dicRename1_SubAccount["BeRestrict"] = 18009;
            dicRename1_SubAccount["AccountNoExists"] = 18010;
            dicRename1_SubAccount["SameAccount"] = 18050;
            dicRename1_SubAccount["NoAddMainAccount"] = 18051;


            string requestName1_UpSubAccount = "ZigbeeUsers/UpSubAccount";
            dicMsg[requestName1_UpSubAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpSubAccount = dicMsg[requestName1_UpSubAccount];
            // The same state code maps to different IDs per request: "NoExist" gives 18005 for
            // BindSubAccount, 18011 here and 18012 for DeletedSubAccount. A code therefore has
            // meaning only together with its request path.
            dicRename1_UpSubAccount["NoExist"] = 18011;
            dicRename1_UpSubAccount["Fail"] = 15004;

            string requestName1_DeletedSubAccount = "ZigbeeUsers/DeletedSubAccount";
            dicMsg[requestName1_DeletedSubAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DeletedSubAccount = dicMsg[requestName1_DeletedSubAccount];
            dicRename1_DeletedSubAccount["NoExist"] = 18012;

            string requestName1_RegisterSendVerCode = "ZigbeeUsers/RegisterSendVerCode";
            dicMsg[requestName1_RegisterSendVerCode] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_RegisterSendVerCode = dicMsg[requestName1_RegisterSendVerCode];
            dicRename1_RegisterSendVerCode["SendFail"] = 18013;
            dicRename1_RegisterSendVerCode["ParameterOrEmpty"] = 18035;
            dicRename1_RegisterSendVerCode["Exist"] = 18015;

            string requestName1_ValidatorCode = "ZigbeeUsers/ValidatorCode";
            dicMsg[requestName1_ValidatorCode] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ValidatorCode = dicMsg[requestName1_ValidatorCode];
            dicRename1_ValidatorCode["ValidCodeAndPhoneNoEqual"] = 18016;
            dicRename1_ValidatorCode["NoRecord"] = 18017;

            string requestName1_BindAccount = "ZigbeeUsers/BindAccount";
            dicMsg[requestName1_BindAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_BindAccount = dicMsg[requestName1_BindAccount];
            dicRename1_BindAccount["AccountNoExists"] = 18018;
            dicRename1_BindAccount["Exist"] = 18019;
            dicRename1_BindAccount["Fail"] = 15004;
            dicRename1_BindAccount["ParameterOrEmpty"] = 18035;

            string requestName1_LoginSendVerCode = "ZigbeeUsers/LoginSendVerCode";
            dicMsg[requestName1_LoginSendVerCode] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_LoginSendVerCode = dicMsg[requestName1_LoginSendVerCode];
            // SendFail uses 18022 for LoginSendVerCode, while RegisterSendVerCode and
            // ForgetPassword share 18013.
            dicRename1_LoginSendVerCode["SendFail"] = 18022;
            dicRename1_LoginSendVerCode["ParameterOrEmpty"] = 18035;
            dicRename1_LoginSendVerCode["AccountNoExists"] = 18024;


            string requestName1_UpdatePassword = "ZigbeeUsers/UpdatePassword";
            dicMsg[requestName1_UpdatePassword] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpdatePassword = dicMsg[requestName1_UpdatePassword];
            dicRename1_UpdatePassword["NewPasswordAndOldPasswordEqual"] = 18025;
            dicRename1_UpdatePassword["OldPwdNoYes"] = 18026;
            dicRename1_UpdatePassword["Fail"] = 15004;
            // AccountNoExists maps to 18024 here, but to 18010 under BindSubAccount and 18018
            // under BindAccount.
            dicRename1_UpdatePassword["AccountNoExists"] = 18024;

            string requestName1_UpdateUserName = "ZigbeeUsers/UpdateUserName";
            dicMsg[requestName1_UpdateUserName] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpdateUserName = dicMsg[requestName1_UpdateUserName];
            dicRename1_UpdateUserName["AccountNoExists"] = 18024;

            string requestName1_GetHomeGatewayPagger = "App/GetSingleHomeGatewayPagger";
            dicMsg[requestName1_GetHomeGatewayPagger] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetHomeGatewayPagger = dicMsg[requestName1_GetHomeGatewayPagger];
            dicRename1_GetHomeGatewayPagger["ParameterOrEmpty"] = 18035;
            dicRename1_GetHomeGatewayPagger["NoLogin"] = 18036;
            dicRename1_GetHomeGatewayPagger["NoRecord"] = 18041;

            string requestName1_GetSubAccountInfo = "ZigbeeUsers/GetSubAccountInfo";
            dicMsg[requestName1_GetSubAccountInfo] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetSubAccountInfo = dicMsg[requestName1_GetSubAccountInfo];
            dicRename1_GetSubAccountInfo["AccountNoExists"] = 18024;

            string requestName1_GetSubAccountByDistributedMark = "ZigbeeUsers/GetSubAccountByDistributedMark";
            dicMsg[requestName1_GetSubAccountByDistributedMark] = new Dictionary<string, int>();
            // This request gets an empty inner map. The path check in GetMsgByRequestName
            // succeeds, but no state code is ever found, so it returns null for any code other
            // than the three generic ones.
            Dictionary<string, int> dicRename1_GetSubAccountByDistributedMark = dicMsg[requestName1_GetSubAccountByDistributedMark];


            string requestName1_GetAccountInfo = "ZigbeeUsers/GetAccountInfo";
            dicMsg[requestName1_GetAccountInfo] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetAccountInfo = dicMsg[requestName1_GetAccountInfo];
            dicRename1_GetAccountInfo["AccountNoExists"] = 18034;
            dicRename1_GetAccountInfo["ParameterOrEmpty"] = 18035;
            dicRename1_GetAccountInfo["NoLogin"] = 18036;


            string requestName1_GetBasicInfo = "App/GetHomePager";
            dicMsg[requestName1_GetBasicInfo] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetBasicInfo = dicMsg[requestName1_GetBasicInfo];
            dicRename1_GetBasicInfo["ParameterOrEmpty"] = 18035;
            dicRename1_GetBasicInfo["NoLogin"] = 18036;

            string requestName1_DelHome = "App/DelHome";
            dicMsg[requestName1_DelHome] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DelHome = dicMsg[requestName1_DelHome];
            dicRename1_DelHome["ParameterOrEmpty"] = 18035;
            dicRename1_DelHome["NoLogin"] = 18036;
            dicRename1_DelHome["SubAccountNoOperator"] = 18009;
            dicRename1_DelHome["NoRecord"] = 18041;
            dicRename1_DelHome["CurrentHomeExixtsGatewayBind"] = 18046;

            string requestName1_EditHome = "App/EditHome";
            dicMsg[requestName1_EditHome] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_EditHome = dicMsg[requestName1_EditHome];
            dicRename1_EditHome["ParameterOrEmpty"] = 18035;
            dicRename1_EditHome["NoLogin"] = 18036;
            dicRename1_EditHome["SubAccountNoOperator"] = 18009;
            dicRename1_EditHome["NoRecord"] = 18041;
            dicRename1_EditHome["Exist"] = 18039;

            string requestName1_AddHome = "App/AddHome";
            dicMsg[requestName1_AddHome] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_AddHome = dicMsg[requestName1_AddHome];
            dicRename1_AddHome["ParameterOrEmpty"] = 18035;
            dicRename1_AddHome["NoLogin"] = 18036;
            dicRename1_AddHome["SubAccountNoOperator"] = 18009;
            dicRename1_AddHome["Exist"] = 18040;

            string requestName1_GetHomeBackup = "App/GetHomeDataBackupPagger";
            dicMsg[requestName1_GetHomeBackup] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetHomeBackup = dicMsg[requestName1_GetHomeBackup];
            dicRename1_GetHomeBackup["ParameterOrEmpty"] = 18035;
            dicRename1_GetHomeBackup["NoLogin"] = 18036;
            dicRename1_GetHomeBackup["NoRecord"] = 18041;

            string requestName1_DownHomeBackup = "App/DownloadSomeDataBackup";
            dicMsg[requestName1_DownHomeBackup] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DownHomeBackup = dicMsg[requestName1_DownHomeBackup];
            dicRename1_DownHomeBackup["ParameterOrEmpty"] = 18035;
            dicRename1_DownHomeBackup["NoLogin"] = 18036;
            dicRename1_DownHomeBackup["SubAccountNoOperator"] = 18009;
            dicRename1_DownHomeBackup["NoRecord"] = 18041;
            // BackupClassIdNoIsYou appears in five backup-related blocks, each time with 18042.
            dicRename1_DownHomeBackup["BackupClassIdNoIsYou"] = 18042;

            string requestName1_UploadHomeAppGatewaySubFiles = "App/UploadHomeAppGatewaySubFiles";
            dicMsg[requestName1_UploadHomeAppGatewaySubFiles] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UploadHomeAppGatewaySubFiles = dicMsg[requestName1_UploadHomeAppGatewaySubFiles];
            dicRename1_UploadHomeAppGatewaySubFiles["ParameterOrEmpty"] = 18035;
            dicRename1_UploadHomeAppGatewaySubFiles["NoLogin"] = 18036;
            dicRename1_UploadHomeAppGatewaySubFiles["SubAccountNoOperator"] = 18009;
            dicRename1_UploadHomeAppGatewaySubFiles["NoRecord"] = 18041;
            dicRename1_UploadHomeAppGatewaySubFiles["BackupClassIdNoIsYou"] = 18042;

            string requestName1_AddHomeAppGateway = "App/AddHomeAppGatewayName";
            dicMsg[requestName1_AddHomeAppGateway] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_AddHomeAppGateway = dicMsg[requestName1_AddHomeAppGateway];
            dicRename1_AddHomeAppGateway["ParameterOrEmpty"] = 18035;
            dicRename1_AddHomeAppGateway["NoLogin"] = 18036;
            dicRename1_AddHomeAppGateway["SubAccountNoOperator"] = 18009;
            dicRename1_AddHomeAppGateway["NoRecord"] = 18041;
            dicRename1_AddHomeAppGateway["Exist"] = 18043;

            string requestName1_DelHomeAppGateway = "App/DelHomeAppGatewayName";
            dicMsg[requestName1_DelHomeAppGateway] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DelHomeAppGateway = dicMsg[requestName1_DelHomeAppGateway];
            dicRename1_DelHomeAppGateway["ParameterOrEmpty"] = 18035;
            dicRename1_DelHomeAppGateway["NoLogin"] = 18036;
            dicRename1_DelHomeAppGateway["SubAccountNoOperator"] = 18009;
            dicRename1_DelHomeAppGateway["NoRecord"] = 18041;
            dicRename1_DelHomeAppGateway["BackupClassIdNoIsYou"] = 18042;



            string requestName1_UpdateHomeAppGatewayName = "App/UpdateHomeAppGatewayName";
            dicMsg[requestName1_UpdateHomeAppGatewayName] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpdateHomeAppGatewayName = dicMsg[requestName1_UpdateHomeAppGatewayName];
            dicRename1_UpdateHomeAppGatewayName["ParameterOrEmpty"] = 18035;
            dicRename1_UpdateHomeAppGatewayName["NoLogin"] = 18036;
            dicRename1_UpdateHomeAppGatewayName["SubAccountNoOperator"] = 18009;
            dicRename1_UpdateHomeAppGatewayName["NoRecord"] = 18041;
            dicRename1_UpdateHomeAppGatewayName["BackupClassIdNoIsYou"] = 18042;
            // Two different state codes here share 18043, which is also the "Exist" ID under
            // AddHomeAppGatewayName.
            dicRename1_UpdateHomeAppGatewayName["ZbAppBackTypeEntityBackupNameExists"] = 18043;


            string requestName1_GetHomeAppGateway = "App/GetHomeDataBackupUploadListPagger";
            dicMsg[requestName1_GetHomeAppGateway] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetHomeAppGateway = dicMsg[requestName1_GetHomeAppGateway];
            dicRename1_GetHomeAppGateway["ParameterOrEmpty"] = 18035;
            dicRename1_GetHomeAppGateway["NoLogin"] = 18036;
            dicRename1_GetHomeAppGateway["NoRecord"] = 18041;
            dicRename1_GetHomeAppGateway["BackupClassIdNoIsYou"] = 18042;



            string requestName1_ReleaseGateway = "App/ReleaseGatewayToHome";
            dicMsg[requestName1_ReleaseGateway] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ReleaseGateway = dicMsg[requestName1_ReleaseGateway];
            dicRename1_ReleaseGateway["ParameterOrEmpty"] = 18035;
            dicRename1_ReleaseGateway["NoLogin"] = 18036;
            dicRename1_ReleaseGateway["SubAccountNoOperator"] = 18009;
            dicRename1_ReleaseGateway["NoRecord"] = 18041;
            dicRename1_ReleaseGateway["NoExist"] = 18044;
            dicRename1_ReleaseGateway["NoBind"] = 18045;

            string requestName1_UpgradeFirmwarePacket = "FirmwareMana/DetectionPlatformUploadFirmware";
            dicMsg[requestName1_UpgradeFirmwarePacket] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpgradeFirmwarePacket = dicMsg[requestName1_UpgradeFirmwarePacket];
            // Only ParameterOrEmpty is registered, and GetMsgByRequestName already answers that
            // code generically. Any other code from this request therefore yields null.
            dicRename1_UpgradeFirmwarePacket["ParameterOrEmpty"] = 18035;

            string requestName1_AddShareData = "ZigbeeDataShare/AddShareData";
            dicMsg[requestName1_AddShareData] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_AddShareData = dicMsg[requestName1_AddShareData];
            dicRename1_AddShareData["ParameterOrEmpty"] = 18035;
            dicRename1_AddShareData["NoRecord"] = 18041;
            // Fail and Exist share 15561 here. The "Fail" entry is stored, but GetMsgByRequestName
            // resolves "Fail" through its generic check first.
            dicRename1_AddShareData["Fail"] = 15561;
            dicRename1_AddShareData["Exist"] = 15561;
            // Assigning ParameterOrEmpty a second time overwrites the earlier entry with the same
            // value, leaving the map unchanged.
            dicRename1_AddShareData["ParameterOrEmpty"] = 18035;

            string requestName1_EditShareData = "ZigbeeDataShare/EditShareData";
            dicMsg[requestName1_EditShareData] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_EditShareData = dicMsg[requestName1_EditShareData];
            dicRename1_EditShareData["NoRecord"] = 18047;
            dicRename1_EditShareData["BeRestrict"] = 18009;
            dicRename1_EditShareData["Fail"] = 15561;
            dicRename1_EditShareData["ParameterOrEmpty"] = 18035;

            string requestName1_GetShareDataByHouseGuid = "ZigbeeDataShare/GetShareDataByHouseGuid";
            dicMsg[requestName1_GetShareDataByHouseGuid] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetShareDataByHouseGuid = dicMsg[requestName1_GetShareDataByHouseGuid];
            dicRename1_GetShareDataByHouseGuid["ParameterOrEmpty"] = 18035;
            // Here NoExist maps to 18041, the ID that other requests use for NoRecord.
            dicRename1_GetShareDataByHouseGuid["NoExist"] = 18041;

            string requestName1_GetOneShareData = "ZigbeeDataShare/GetOneShareData";
            dicMsg[requestName1_GetOneShareData] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetOneShareData = dicMsg[requestName1_GetOneShareData];
            dicRename1_GetOneShareData["ParameterOrEmpty"] = 18035;

            string requestName1_GetShareDataBySubAccount = "ZigbeeDataShare/GetShareDataBySubAccount";
            dicMsg[requestName1_GetShareDataBySubAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetShareDataBySubAccount = dicMsg[requestName1_GetShareDataBySubAccount];
            dicRename1_GetShareDataBySubAccount["ParameterOrEmpty"] = 18035;

            string requestName1_DeleteShareData = "ZigbeeDataShare/DeleteShareData";
            dicMsg[requestName1_DeleteShareData] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DeleteShareData = dicMsg[requestName1_DeleteShareData];
            dicRename1_DeleteShareData["ParameterOrEmpty"] = 18035;
            dicRename1_DeleteShareData["AccountNoExists"] = 18048;
            dicRename1_DeleteShareData["NoRecord"] = 18047;
            // AccountNoExists and NoExist share 18048 in this request, while NoRecord uses 18047
            // as in EditShareData.
            dicRename1_DeleteShareData["NoExist"] = 18048;
            dicRename1_DeleteShareData["Fail"] = 15004;


            string requestName1_GetSharedHomeApiControl = "App/GetSharedHomeApiControl";
            dicMsg[requestName1_GetSharedHomeApiControl] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetSharedHomeApiControl = dicMsg[requestName1_GetSharedHomeApiControl];
            dicRename1_GetSharedHomeApiControl["ParameterOrEmpty"] = 18035;
            dicRename1_GetSharedHomeApiControl["NoLogin"] = 18036;
            // NoPermission and InsufficientAuthority both resolve to 18009, the same ID that other
            // blocks use for SubAccountNoOperator and BeRestrict.
            dicRename1_GetSharedHomeApiControl["NoPermission"] = 18009;
            dicRename1_GetSharedHomeApiControl["InsufficientAuthority"] = 18009;
            dicRename1_GetSharedHomeApiControl["Fail"] = 15004;


            // App/GetDoorLockHistoryPager
            string requestName1_GetDoorLockHistoryPager = "App/GetDoorLockHistoryPager";
            dicMsg[requestName1_GetDoorLockHistoryPager] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetDoorLockHistoryPager = dicMsg[requestName1_GetDoorLockHistoryPager];
            dicRename1_GetDoorLockHistoryPager["ParameterOrEmpty"] = 18035;
            dicRename1_GetDoorLockHistoryPager["NoLogin"] = 18036;
            dicRename1_GetDoorLockHistoryPager["Fail"] = 15004;

            // App/ClearDoorLockHistory
            string requestName1_ClearDoorLockHistory = "App/ClearDoorLockHistory";
            dicMsg[requestName1_ClearDoorLockHistory] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ClearDoorLockHistory = dicMsg[requestName1_ClearDoorLockHistory];
            dicRename1_ClearDoorLockHistory["ParameterOrEmpty"] = 18035;
            dicRename1_ClearDoorLockHistory["NoLogin"] = 18036;
            dicRename1_ClearDoorLockHistory["Fail"] = 15004;




            string requestName1_ForgetPassword = "ZigbeeUsers/ForgetPassword";
            dicMsg[requestName1_ForgetPassword] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ForgetPassword = dicMsg[requestName1_ForgetPassword];
            dicRename1_ForgetPassword["ParameterOrEmpty"] = 18035;
            dicRename1_ForgetPassword["SendFail"] = 18013;
            dicRename1_ForgetPassword["Fail"] = 15004;
            dicRename1_ForgetPassword["AccountNoExists"] = 18024;



            string requestName1_ResetPassword = "ZigbeeUsers/ResetPassword";
            dicMsg[requestName1_ResetPassword] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ResetPassword = dicMsg[requestName1_ResetPassword];
            dicRename1_ResetPassword["ParameterOrEmpty"] = 18035;
            // PwdNoConfirm uses 15034, an ID that appears under no other request in this table.
            dicRename1_ResetPassword["PwdNoConfirm"] = 15034;
            dicRename1_ResetPassword["Fail"] = 15004;
            dicRename1_ResetPassword["AccountNoExists"] = 18024;
            dicRename1_ResetPassword["NewPasswordAndOldPasswordEqual"] = 18025;


            string requestName1_UpdateHeadImage = "ZigbeeUsers/UpdateHeadImage";
            dicMsg[requestName1_UpdateHeadImage] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpdateHeadImage = dicMsg[requestName1_UpdateHeadImage];
            dicRename1_UpdateHeadImage["ParameterOrEmpty"] = 18035;
            dicRename1_UpdateHeadImage["NoLogin"] = 18036;



            string requestName1_UpdatEexpandPwd= "ZigbeeUsers/UpdatEexpandPwd";
            dicMsg[requestName1_UpdatEexpandPwd] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UpdatEexpandPwd= dicMsg[requestName1_UpdatEexpandPwd];
            dicRename1_UpdatEexpandPwd["ParameterOrEmpty"] = 18035;
            dicRename1_UpdatEexpandPwd["NoLogin"] = 18036;



            string requestName1_AddOpinionFeedback = "App/AddOpinionFeedback";
            dicMsg[requestName1_AddOpinionFeedback] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_AddOpinionFeedback = dicMsg[requestName1_AddOpinionFeedback];
            dicRename1_AddOpinionFeedback["ParameterOrEmpty"] = 18035;
            dicRename1_AddOpinionFeedback["NoLogin"] = 18036;

            // From here the locals use a reqeName1_ prefix. Only the string value matters, since
            // the key stored in dicMsg is the path text itself.
            string reqeName1_GetUserAuthItem = "ZigbeeUsers/GetUserAuthItem";
            dicMsg[reqeName1_GetUserAuthItem] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetUserAuthItem = dicMsg[reqeName1_GetUserAuthItem];
            dicRename1_GetUserAuthItem["ParameterOrEmpty"] = 18035;
            dicRename1_GetUserAuthItem["NoLogin"] = 18036;

            string reqeName1_UnBindUserAuth = "ZigbeeUsers/UnBindUserAuth";
            dicMsg[reqeName1_UnBindUserAuth] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_UnBindUserAuth = dicMsg[reqeName1_UnBindUserAuth];
            dicRename1_UnBindUserAuth["ParameterOrEmpty"] = 18035;
            dicRename1_UnBindUserAuth["NoLogin"] = 18036;

            string reqeName1_InsertOrUpdateAuthUser = "ZigbeeUsers/InsertOrUpdateAuthUser";
            dicMsg[reqeName1_InsertOrUpdateAuthUser] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_InsertOrUpdateAuthUser = dicMsg[reqeName1_InsertOrUpdateAuthUser];
            dicRename1_InsertOrUpdateAuthUser["ParameterOrEmpty"] = 18035;
            dicRename1_InsertOrUpdateAuthUser["NoLogin"] = 18036;
            dicRename1_InsertOrUpdateAuthUser["AccountNoExists"] = 18024;

            string reqeName1_BindAuthUserToAccount = "ZigbeeUsers/BindAuthUserToAccount";
            dicMsg[reqeName1_BindAuthUserToAccount] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_BindAuthUserToAccount = dicMsg[reqeName1_BindAuthUserToAccount];
            dicRename1_BindAuthUserToAccount["ParameterOrEmpty"] = 18035;
            dicRename1_BindAuthUserToAccount["NoLogin"] = 18036;
            // NoExist maps to 15971 only for this request.
            dicRename1_BindAuthUserToAccount["NoExist"] = 15971;
            dicRename1_BindAuthUserToAccount["AccountNoExists"] = 18024;


            string reqeName1_ChangeSubAccountIsAllowRemoteCtrl = "ZigbeeUsers/ChangeSubAccountIsAllowRemoteCtrl";
            dicMsg[reqeName1_ChangeSubAccountIsAllowRemoteCtrl] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_ChangeSubAccountIsAllowRemoteCtrl = dicMsg[reqeName1_ChangeSubAccountIsAllowRemoteCtrl];
            dicRename1_ChangeSubAccountIsAllowRemoteCtrl["ParameterOrEmpty"] = 18035;
            dicRename1_ChangeSubAccountIsAllowRemoteCtrl["NoLogin"] = 18036;
            // HomeIdNoRecord and DistributedMarkNoRecord reuse 18041 and 18024, IDs that other
            // blocks attach to NoRecord and AccountNoExists.
            dicRename1_ChangeSubAccountIsAllowRemoteCtrl["HomeIdNoRecord"] = 18041;
            dicRename1_ChangeSubAccountIsAllowRemoteCtrl["DistributedMarkNoRecord"] = 18024;
            dicRename1_ChangeSubAccountIsAllowRemoteCtrl["BeRestrict"] = 18009;

            string reqeName1_GetMessageCenterPagger = "MessageCenter/GetMessageCenterPagger";
            dicMsg[reqeName1_GetMessageCenterPagger] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_GetMessageCenterPagger = dicMsg[reqeName1_GetMessageCenterPagger];
            // The four MessageCenter requests each register only NoRecord, all with 18041, so any
            // other request-specific code from them yields null.
            dicRename1_GetMessageCenterPagger["NoRecord"] = 18041;

            string reqeName1_TagMessageMessageCenterItem = "MessageCenter/TagMessageMessageCenterItem";
            dicMsg[reqeName1_TagMessageMessageCenterItem] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_TagMessageMessageCenterItem = dicMsg[reqeName1_TagMessageMessageCenterItem];
            dicRename1_TagMessageMessageCenterItem["NoRecord"] = 18041;

            string reqeName1_DelMessageCenterItem = "MessageCenter/DelMessageCenterItem";
            dicMsg[reqeName1_DelMessageCenterItem] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_DelMessageCenterItem = dicMsg[reqeName1_DelMessageCenterItem];
            dicRename1_DelMessageCenterItem["NoRecord"] = 18041;

            string reqeName1_TagAllOrClearMessageCenter = "MessageCenter/TagAllOrClearMessageCenter";
            dicMsg[reqeName1_TagAllOrClearMessageCenter] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_TagAllOrClearMessageCenter = dicMsg[reqeName1_TagAllOrClearMessageCenter];
            dicRename1_TagAllOrClearMessageCenter["NoRecord"] = 18041;

            string requestName1_SubAccountDelShareHome = "ZigbeeUsers/SubAccountDelShareHome";
            dicMsg[requestName1_SubAccountDelShareHome] = new Dictionary<string, int>();
            Dictionary<string, int> dicRename1_SubAccountDelShareHome = dicMsg[requestName1_SubAccountDelShareHome];
            dicRename1_SubAccountDelShareHome["NoRecord"] = 18041;


        }

        /// <summary>
        /// Returns a localized message for a failed response, or null when IgnoreError is set or no
        /// message is known. Any call that gets past IgnoreError writes a log entry first, even if
        /// it then returns null. revertObj is dereferenced without a check. pra may be null, in
        /// which case the parameter section is left out of the log.
        /// </summary>
        public string GetMsgByRequestName(string requestName, ResponsePack revertObj, object pra)
        {
            if (IgnoreError) return null;

            string stateCode = revertObj.StateCode;
            string info = revertObj.ErrorInfo == null ? string.Empty : revertObj.ErrorInfo;
            // The first log line holds the request path, state code and error info separated by
            // spaces. The second names the active form, read from
            // UserCenterResourse.NowActionFormID.
            string strLog = "接口访问失败：" + requestName + " " + stateCode + " " + info + "\r\n";
            strLog += "当前激活的界面：" + UserCenterResourse.NowActionFormID + "\r\n";
            if (pra != null)
            {
                try
                {
                    // Parameters are serialized with Newtonsoft.Json, so fields marked JsonIgnore
                    // on the parameter object never reach the log.
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(pra);
                    // Masking runs inside the try. A parse failure in MaskSecretValues is reported
                    // the same way as a serialization failure, and the unmasked JSON is not
                    // appended.
                    json = MaskSecretValues(json);
                    strLog += "参数：\r\n" + json;
                }
                catch
                {
                    // Any exception from serialization or masking is swallowed and replaced by a
                    // fixed marker text, so a bad parameter object never stops the log write or
                    // the message lookup.
                    strLog += "参数：序列化异常！";
                }
            }
            // The log is written before the lookup, so responses that end with a null message
            // still leave a record.
            RenvetoLogLogic.Current.WriteLog(-1, strLog + "\r\n");

            // These three codes get shared resource strings for every request path, before the
            // table is consulted. For example, "Fail" from "ZigbeeDataShare/AddShareData" returns
            // uOperationFailed, not the 15561 stored under that request.
            if (stateCode == "ParameterOrEmpty") return Language.StringByID(R.MyInternationalizationString.uParameterError);
            if (stateCode == "NoLogin") return Language.StringByID(R.MyInternationalizationString.uNoLogin);
            if (stateCode == "Fail") return Language.StringByID(R.MyInternationalizationString.uOperationFailed);

            // Both levels must match; an unknown path, or an unknown code for a known path, falls
            // through to null. Example: "App/AddHome" with "Exist" returns
            // Language.StringByID(18040), while "App/AddHome" with "NoRecord" returns null.
            if (dicMsg.ContainsKey(requestName) && dicMsg[requestName].ContainsKey(stateCode))
                return Language.StringByID(dicMsg[requestName][stateCode]);

            // Callers get null both when IgnoreError is set and when no message matches, so a null
            // result alone does not tell these cases apart.
            return null;
        }

        /// <summary>
        /// Replaces with "***" the value of every property, at any depth, whose lowercased name
        /// contains "pwd", "password" or "token". Example:
        /// {"LoginAccessToken":"x","Account":"a","StringPwd":"y"} becomes
        /// {"LoginAccessToken":"***","Account":"a","StringPwd":"***"}. Input that parses to a bare
        /// value rather than an object or array comes back unchanged. Invalid JSON makes
        /// JToken.Parse throw, and the caller catches that.
        /// </summary>
        private static string MaskSecretValues(string json)
        {
            var token = Newtonsoft.Json.Linq.JToken.Parse(json);
            var container = token as Newtonsoft.Json.Linq.JContainer;
            if (container == null) return json;
            // The property list is copied with ToList before any values are replaced, so the new
            // assignments do not alter the sequence being enumerated. DescendantsAndSelf also
            // reaches properties inside nested objects and arrays, such as the items of a list.
            foreach (var property in container.DescendantsAndSelf().OfType<Newtonsoft.Json.Linq.JProperty>().ToList())
            {
                // ToLower makes the match case-insensitive, so "GesturePwd" and "LoginAccessToken"
                // both match. "password" is listed separately because it does not contain "pwd".
                string name = property.Name.ToLower();
                if (name.Contains("pwd") || name.Contains("password") || name.Contains("token"))
                {
                    // Only the value is replaced and the property name stays, so the log still
                    // shows which fields were sent.
                    property.Value = "***";
                }
            }
            // The result is written without indentation, which keeps the masked parameters compact
            // in the log entry.
            return container.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
